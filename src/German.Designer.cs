namespace RemapKeyboard {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class German {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal German() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RemapKeyboard.German", typeof(German).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string access_denied {
            get {
                return ResourceManager.GetString("access_denied", resourceCulture);
            }
        }
        
        internal static string add_new_mapping {
            get {
                return ResourceManager.GetString("add_new_mapping", resourceCulture);
            }
        }
        
        internal static string add_tooltip {
            get {
                return ResourceManager.GetString("add_tooltip", resourceCulture);
            }
        }
        
        internal static string current_key_mappings {
            get {
                return ResourceManager.GetString("current_key_mappings", resourceCulture);
            }
        }
        
        internal static string disable_key {
            get {
                return ResourceManager.GetString("disable_key", resourceCulture);
            }
        }
        
        internal static string effective {
            get {
                return ResourceManager.GetString("effective", resourceCulture);
            }
        }
        
        internal static string homepage {
            get {
                return ResourceManager.GetString("homepage", resourceCulture);
            }
        }
        
        internal static string key_application {
            get {
                return ResourceManager.GetString("key_application", resourceCulture);
            }
        }
        
        internal static string key_backspace {
            get {
                return ResourceManager.GetString("key_backspace", resourceCulture);
            }
        }
        
        internal static string key_calculator {
            get {
                return ResourceManager.GetString("key_calculator", resourceCulture);
            }
        }
        
        internal static string key_caps {
            get {
                return ResourceManager.GetString("key_caps", resourceCulture);
            }
        }
        
        internal static string key_close {
            get {
                return ResourceManager.GetString("key_close", resourceCulture);
            }
        }
        
        internal static string key_del {
            get {
                return ResourceManager.GetString("key_del", resourceCulture);
            }
        }
        
        internal static string key_down {
            get {
                return ResourceManager.GetString("key_down", resourceCulture);
            }
        }
        
        internal static string key_email {
            get {
                return ResourceManager.GetString("key_email", resourceCulture);
            }
        }
        
        internal static string key_end {
            get {
                return ResourceManager.GetString("key_end", resourceCulture);
            }
        }
        
        internal static string key_enter {
            get {
                return ResourceManager.GetString("key_enter", resourceCulture);
            }
        }
        
        internal static string key_esc {
            get {
                return ResourceManager.GetString("key_esc", resourceCulture);
            }
        }
        
        internal static string key_fwd {
            get {
                return ResourceManager.GetString("key_fwd", resourceCulture);
            }
        }
        
        internal static string key_help {
            get {
                return ResourceManager.GetString("key_help", resourceCulture);
            }
        }
        
        internal static string key_home {
            get {
                return ResourceManager.GetString("key_home", resourceCulture);
            }
        }
        
        internal static string key_ins {
            get {
                return ResourceManager.GetString("key_ins", resourceCulture);
            }
        }
        
        internal static string key_left {
            get {
                return ResourceManager.GetString("key_left", resourceCulture);
            }
        }
        
        internal static string key_left_alt {
            get {
                return ResourceManager.GetString("key_left_alt", resourceCulture);
            }
        }
        
        internal static string key_left_ctrl {
            get {
                return ResourceManager.GetString("key_left_ctrl", resourceCulture);
            }
        }
        
        internal static string key_left_shift {
            get {
                return ResourceManager.GetString("key_left_shift", resourceCulture);
            }
        }
        
        internal static string key_left_win {
            get {
                return ResourceManager.GetString("key_left_win", resourceCulture);
            }
        }
        
        internal static string key_logoff {
            get {
                return ResourceManager.GetString("key_logoff", resourceCulture);
            }
        }
        
        internal static string key_media_select {
            get {
                return ResourceManager.GetString("key_media_select", resourceCulture);
            }
        }
        
        internal static string key_messenger {
            get {
                return ResourceManager.GetString("key_messenger", resourceCulture);
            }
        }
        
        internal static string key_mute {
            get {
                return ResourceManager.GetString("key_mute", resourceCulture);
            }
        }
        
        internal static string key_my_computer {
            get {
                return ResourceManager.GetString("key_my_computer", resourceCulture);
            }
        }
        
        internal static string key_my_music {
            get {
                return ResourceManager.GetString("key_my_music", resourceCulture);
            }
        }
        
        internal static string key_my_pictures {
            get {
                return ResourceManager.GetString("key_my_pictures", resourceCulture);
            }
        }
        
        internal static string key_nat_messenger {
            get {
                return ResourceManager.GetString("key_nat_messenger", resourceCulture);
            }
        }
        
        internal static string key_new {
            get {
                return ResourceManager.GetString("key_new", resourceCulture);
            }
        }
        
        internal static string key_next_track {
            get {
                return ResourceManager.GetString("key_next_track", resourceCulture);
            }
        }
        
        internal static string key_num {
            get {
                return ResourceManager.GetString("key_num", resourceCulture);
            }
        }
        
        internal static string key_num_0 {
            get {
                return ResourceManager.GetString("key_num_0", resourceCulture);
            }
        }
        
        internal static string key_num_1 {
            get {
                return ResourceManager.GetString("key_num_1", resourceCulture);
            }
        }
        
        internal static string key_num_2 {
            get {
                return ResourceManager.GetString("key_num_2", resourceCulture);
            }
        }
        
        internal static string key_num_3 {
            get {
                return ResourceManager.GetString("key_num_3", resourceCulture);
            }
        }
        
        internal static string key_num_4 {
            get {
                return ResourceManager.GetString("key_num_4", resourceCulture);
            }
        }
        
        internal static string key_num_5 {
            get {
                return ResourceManager.GetString("key_num_5", resourceCulture);
            }
        }
        
        internal static string key_num_6 {
            get {
                return ResourceManager.GetString("key_num_6", resourceCulture);
            }
        }
        
        internal static string key_num_7 {
            get {
                return ResourceManager.GetString("key_num_7", resourceCulture);
            }
        }
        
        internal static string key_num_8 {
            get {
                return ResourceManager.GetString("key_num_8", resourceCulture);
            }
        }
        
        internal static string key_num_9 {
            get {
                return ResourceManager.GetString("key_num_9", resourceCulture);
            }
        }
        
        internal static string key_num_add {
            get {
                return ResourceManager.GetString("key_num_add", resourceCulture);
            }
        }
        
        internal static string key_num_dec {
            get {
                return ResourceManager.GetString("key_num_dec", resourceCulture);
            }
        }
        
        internal static string key_num_div {
            get {
                return ResourceManager.GetString("key_num_div", resourceCulture);
            }
        }
        
        internal static string key_num_enter {
            get {
                return ResourceManager.GetString("key_num_enter", resourceCulture);
            }
        }
        
        internal static string key_num_mult {
            get {
                return ResourceManager.GetString("key_num_mult", resourceCulture);
            }
        }
        
        internal static string key_num_sub {
            get {
                return ResourceManager.GetString("key_num_sub", resourceCulture);
            }
        }
        
        internal static string key_office_home {
            get {
                return ResourceManager.GetString("key_office_home", resourceCulture);
            }
        }
        
        internal static string key_open {
            get {
                return ResourceManager.GetString("key_open", resourceCulture);
            }
        }
        
        internal static string key_page_dn {
            get {
                return ResourceManager.GetString("key_page_dn", resourceCulture);
            }
        }
        
        internal static string key_page_up {
            get {
                return ResourceManager.GetString("key_page_up", resourceCulture);
            }
        }
        
        internal static string key_play_pause {
            get {
                return ResourceManager.GetString("key_play_pause", resourceCulture);
            }
        }
        
        internal static string key_power {
            get {
                return ResourceManager.GetString("key_power", resourceCulture);
            }
        }
        
        internal static string key_prev_track {
            get {
                return ResourceManager.GetString("key_prev_track", resourceCulture);
            }
        }
        
        internal static string key_print {
            get {
                return ResourceManager.GetString("key_print", resourceCulture);
            }
        }
        
        internal static string key_prt_sc {
            get {
                return ResourceManager.GetString("key_prt_sc", resourceCulture);
            }
        }
        
        internal static string key_redo {
            get {
                return ResourceManager.GetString("key_redo", resourceCulture);
            }
        }
        
        internal static string key_reply {
            get {
                return ResourceManager.GetString("key_reply", resourceCulture);
            }
        }
        
        internal static string key_right {
            get {
                return ResourceManager.GetString("key_right", resourceCulture);
            }
        }
        
        internal static string key_right_alt {
            get {
                return ResourceManager.GetString("key_right_alt", resourceCulture);
            }
        }
        
        internal static string key_right_ctrl {
            get {
                return ResourceManager.GetString("key_right_ctrl", resourceCulture);
            }
        }
        
        internal static string key_right_shift {
            get {
                return ResourceManager.GetString("key_right_shift", resourceCulture);
            }
        }
        
        internal static string key_right_win {
            get {
                return ResourceManager.GetString("key_right_win", resourceCulture);
            }
        }
        
        internal static string key_save {
            get {
                return ResourceManager.GetString("key_save", resourceCulture);
            }
        }
        
        internal static string key_scroll {
            get {
                return ResourceManager.GetString("key_scroll", resourceCulture);
            }
        }
        
        internal static string key_send {
            get {
                return ResourceManager.GetString("key_send", resourceCulture);
            }
        }
        
        internal static string key_sleep {
            get {
                return ResourceManager.GetString("key_sleep", resourceCulture);
            }
        }
        
        internal static string key_space {
            get {
                return ResourceManager.GetString("key_space", resourceCulture);
            }
        }
        
        internal static string key_spell {
            get {
                return ResourceManager.GetString("key_spell", resourceCulture);
            }
        }
        
        internal static string key_stop {
            get {
                return ResourceManager.GetString("key_stop", resourceCulture);
            }
        }
        
        internal static string key_tab {
            get {
                return ResourceManager.GetString("key_tab", resourceCulture);
            }
        }
        
        internal static string key_task_pane {
            get {
                return ResourceManager.GetString("key_task_pane", resourceCulture);
            }
        }
        
        internal static string key_undo {
            get {
                return ResourceManager.GetString("key_undo", resourceCulture);
            }
        }
        
        internal static string key_up {
            get {
                return ResourceManager.GetString("key_up", resourceCulture);
            }
        }
        
        internal static string key_vol_dn {
            get {
                return ResourceManager.GetString("key_vol_dn", resourceCulture);
            }
        }
        
        internal static string key_vol_up {
            get {
                return ResourceManager.GetString("key_vol_up", resourceCulture);
            }
        }
        
        internal static string key_wake {
            get {
                return ResourceManager.GetString("key_wake", resourceCulture);
            }
        }
        
        internal static string key_web_back {
            get {
                return ResourceManager.GetString("key_web_back", resourceCulture);
            }
        }
        
        internal static string key_web_favorites {
            get {
                return ResourceManager.GetString("key_web_favorites", resourceCulture);
            }
        }
        
        internal static string key_web_forward {
            get {
                return ResourceManager.GetString("key_web_forward", resourceCulture);
            }
        }
        
        internal static string key_web_home {
            get {
                return ResourceManager.GetString("key_web_home", resourceCulture);
            }
        }
        
        internal static string key_web_refresh {
            get {
                return ResourceManager.GetString("key_web_refresh", resourceCulture);
            }
        }
        
        internal static string key_web_search {
            get {
                return ResourceManager.GetString("key_web_search", resourceCulture);
            }
        }
        
        internal static string key_web_stop {
            get {
                return ResourceManager.GetString("key_web_stop", resourceCulture);
            }
        }
        
        internal static string keycat_application {
            get {
                return ResourceManager.GetString("keycat_application", resourceCulture);
            }
        }
        
        internal static string keycat_arrow {
            get {
                return ResourceManager.GetString("keycat_arrow", resourceCulture);
            }
        }
        
        internal static string keycat_f_lock {
            get {
                return ResourceManager.GetString("keycat_f_lock", resourceCulture);
            }
        }
        
        internal static string keycat_function {
            get {
                return ResourceManager.GetString("keycat_function", resourceCulture);
            }
        }
        
        internal static string keycat_media {
            get {
                return ResourceManager.GetString("keycat_media", resourceCulture);
            }
        }
        
        internal static string keycat_ms_natural {
            get {
                return ResourceManager.GetString("keycat_ms_natural", resourceCulture);
            }
        }
        
        internal static string keycat_number_pad {
            get {
                return ResourceManager.GetString("keycat_number_pad", resourceCulture);
            }
        }
        
        internal static string keycat_querty {
            get {
                return ResourceManager.GetString("keycat_querty", resourceCulture);
            }
        }
        
        internal static string keycat_special {
            get {
                return ResourceManager.GetString("keycat_special", resourceCulture);
            }
        }
        
        internal static string keycat_web {
            get {
                return ResourceManager.GetString("keycat_web", resourceCulture);
            }
        }
        
        internal static string map_this_physical_key {
            get {
                return ResourceManager.GetString("map_this_physical_key", resourceCulture);
            }
        }
        
        internal static string mapping_saved {
            get {
                return ResourceManager.GetString("mapping_saved", resourceCulture);
            }
        }
        
        internal static string physical {
            get {
                return ResourceManager.GetString("physical", resourceCulture);
            }
        }
        
        internal static string read_mapping_insuff_priv {
            get {
                return ResourceManager.GetString("read_mapping_insuff_priv", resourceCulture);
            }
        }
        
        internal static string remove_selected_mapping {
            get {
                return ResourceManager.GetString("remove_selected_mapping", resourceCulture);
            }
        }
        
        internal static string remove_tooltip {
            get {
                return ResourceManager.GetString("remove_tooltip", resourceCulture);
            }
        }
        
        internal static string save_all_mappings {
            get {
                return ResourceManager.GetString("save_all_mappings", resourceCulture);
            }
        }
        
        internal static string save_tooltip {
            get {
                return ResourceManager.GetString("save_tooltip", resourceCulture);
            }
        }
        
        internal static string system_mapping_set {
            get {
                return ResourceManager.GetString("system_mapping_set", resourceCulture);
            }
        }
        
        internal static string to_this_effective_function {
            get {
                return ResourceManager.GetString("to_this_effective_function", resourceCulture);
            }
        }
        
        internal static string unknown {
            get {
                return ResourceManager.GetString("unknown", resourceCulture);
            }
        }
        
        internal static string upd_mapping_insuff_priv {
            get {
                return ResourceManager.GetString("upd_mapping_insuff_priv", resourceCulture);
            }
        }
        
        internal static string update_selected_mapping {
            get {
                return ResourceManager.GetString("update_selected_mapping", resourceCulture);
            }
        }
        
        internal static string update_tooltip {
            get {
                return ResourceManager.GetString("update_tooltip", resourceCulture);
            }
        }
    }
}
