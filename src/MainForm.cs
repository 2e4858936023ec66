/*
 * Edits the Windows keyboard scancode remapping stored as the binary "Scancode Map" value under
 * HKLM\SYSTEM\CurrentControlSet\Control\Keyboard Layout. The constructor localizes the UI and
 * fills two trees with the same key catalogue: physical keys and effective functions. It turns
 * each leaf's hex text tag into an integer scancode, then decodes the registry value into list
 * rows. Each row holds the physical code on the item and the effective code on its second subitem.
 * Toolbar handlers add, update or remove rows from the two tree selections, and saving encodes the
 * rows back into the registry value. A modified flag drives the save prompt on closing, and a
 * reentrancy flag suppresses list events while the code itself changes the list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Unclassified;

namespace RemapKeyboard
{
    /// <summary>
    /// Main window: the mapping list on the left and the physical and effective key trees on the
    /// right. All registry reading and writing happens in this class.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Set while the code itself resizes columns or adds a row, so the Resize and
        /// SelectedIndexChanged handlers ignore the events those changes raise.
        /// </summary>
        private bool updatingMappingList;
        /// <summary>
        /// True after any add, update or remove that is not yet saved; cleared on load and after a
        /// successful save, and checked when the form closes.
        /// </summary>
        private bool modified;

        private IContainer components;
        private ListView MappingList;
        private TreeView PhysKeysTree;
        private ColumnHeader columnHeader1;
        private Label label1;
        private ColumnHeader columnHeader2;
        private Label label2;
        private SplitContainer splitContainer1;
        private TreeView EffKeysTree;
        private Label label3;
        private SplitContainer splitContainer2;
        private ToolStrip toolStrip1;
        private ToolStripButton SaveList;
        private ToolStripButton RemoveMapping;
        private ToolStripButton AddMapping;
        private ToolStripButton SaveMapping;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label4;
        private LinkLabel HomepageLink;

        /// <summary>
        /// Source of every tr() lookup; the constructor swaps in the German resources for a German
        /// UI culture, otherwise English is used.
        /// </summary>
        private ResourceManager res = English.ResourceManager;

        public MainForm()
        {
            // Must run first, since every statement below touches controls it creates.
            InitializeComponent();

            // Takes the form's icon from the icon the shell reports for the running executable, so
            // window and file show the same image.
            WinApi.SHFILEINFO fi;
            WinApi.SHGetFileInfo(Application.ExecutablePath, 0,
                out fi, (uint)Marshal.SizeOf(typeof(WinApi.SHFILEINFO)), WinApi.SHGFI.Icon);
            this.Icon = Icon.FromHandle(fi.hIcon);

            // Replaces the Tahoma font set in InitializeComponent with the system message-box
            // font.
            this.Font = SystemFonts.MessageBoxFont;

            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "de")
            {
                res = German.ResourceManager;
            }

            // Overwrites the designer's English captions with translated ones from the chosen
            // resource set.
            SaveList.Text = tr("save_all_mappings");
            SaveList.ToolTipText = tr("save_tooltip");
            RemoveMapping.Text = tr("remove_selected_mapping");
            RemoveMapping.ToolTipText = tr("remove_tooltip");
            AddMapping.Text = tr("add_new_mapping");
            AddMapping.ToolTipText = tr("add_tooltip");
            SaveMapping.Text = tr("update_selected_mapping");
            SaveMapping.ToolTipText = tr("update_tooltip");

            label1.Text = tr("current_key_mappings");
            columnHeader1.Text = tr("physical");
            columnHeader2.Text = tr("effective");
            label2.Text = tr("map_this_physical_key");
            label3.Text = tr("to_this_effective_function");
            HomepageLink.Text = tr("homepage");

            // Both trees get the same catalogue, but FillKeysTree adds the extra "disable" entry
            // only to the effective tree.
            FillKeysTree(PhysKeysTree);
            FillKeysTree(EffKeysTree);

            // Converts the "LL HH" text tags to integers. Every later lookup unboxes Tag as int,
            // so this must finish before UpdateMappingList or any tree selection handler runs.
            ConvertKeysTree(PhysKeysTree.Nodes);
            ConvertKeysTree(EffKeysTree.Nodes);

            // Loads the current registry mapping only after the trees hold integer tags, because
            // rows are labelled by looking their codes up in the tree.
            UpdateMappingList();
            UpdateEnableControls();
        }

        /// <summary>
        /// Returns the string for the key from the active resource set.
        /// </summary>
        private string tr(string key)
        {
            return res.GetString(key);
        }

        /// <summary>
        /// Stretches the columns proportionally to fill the list's width, leaving room for a
        /// vertical scroll bar. Example: columns 80 and 80 (sum 160), client width 209 and a 17
        /// pixel scroll bar give each column 80 * 192 / 160 = 96.
        /// </summary>
        private void MappingList_Resize(object sender, EventArgs e)
        {
            // Setting column widths can raise Resize again; the flag stops that from recursing.
            if (updatingMappingList)
                return;

            updatingMappingList = true;
            int width = 0;
            foreach (ColumnHeader col in MappingList.Columns)
            {
                width += col.Width;
            }
            foreach (ColumnHeader col in MappingList.Columns)
            {
                col.Width = (int) (col.Width * (double) (MappingList.ClientSize.Width - SystemInformation.VerticalScrollBarWidth) / width);
            }
            // Turning Scrollable off and on again makes the list re-evaluate its scroll bars after
            // the widths change.
            MappingList.Scrollable = false;
            MappingList.Scrollable = true;
            updatingMappingList = false;
        }

        /// <summary>
        /// Builds a leaf whose Tag is the scancode as text, low byte first and then high byte, e.g.
        /// "5D E0".
        /// </summary>
        private TreeNode MakeNode(string text, string scancode)
        {
            return new TreeNode(text) { Tag = scancode };
        }

        /// <summary>
        /// Rebuilds a tree from scratch: one top-level category node per region, with no Tag, and
        /// leaves tagged with scancode text. Category nodes keep a null Tag, and the search and
        /// enable logic relies on that to skip them. A high byte of E0 marks an extended key, so
        /// "1D 00" and "1D E0" are the left and right Ctrl keys.
        /// </summary>
        private void FillKeysTree(TreeView tree)
        {
            tree.Nodes.Clear();
            TreeNode node;

            #region QWERTY

            node = tree.Nodes.Add(tr("keycat_querty"));
            node.Nodes.Add(MakeNode(@"' """,            "28 00"));
            node.Nodes.Add(MakeNode(@"- _",             "0C 00"));
            node.Nodes.Add(MakeNode(@", <",             "33 00"));
            node.Nodes.Add(MakeNode(@". >",             "34 00"));
            node.Nodes.Add(MakeNode(@"/ ?",             "35 00"));
            node.Nodes.Add(MakeNode(@"; :",             "27 00"));
            node.Nodes.Add(MakeNode(@"[ {",             "1A 00"));
            node.Nodes.Add(MakeNode(@"\ |",             "2B 00"));
            node.Nodes.Add(MakeNode(@"] }",             "1B 00"));
            node.Nodes.Add(MakeNode(@"` ~",             "29 00"));
            node.Nodes.Add(MakeNode(@"= +",             "0D 00"));
            node.Nodes.Add(MakeNode(@"0 )",             "0B 00"));
            node.Nodes.Add(MakeNode(@"1 !",             "02 00"));
            node.Nodes.Add(MakeNode(@"2 @",             "03 00"));
            node.Nodes.Add(MakeNode(@"3 #",             "04 00"));
            node.Nodes.Add(MakeNode(@"4 $",             "05 00"));
            node.Nodes.Add(MakeNode(@"5 %",             "06 00"));
            node.Nodes.Add(MakeNode(@"6 ^",             "07 00"));
            node.Nodes.Add(MakeNode(@"7 &",             "08 00"));
            node.Nodes.Add(MakeNode(@"8 *",             "09 00"));
            node.Nodes.Add(MakeNode(@"9 (",             "0A 00"));
            node.Nodes.Add(MakeNode("A",                "1E 00"));
            node.Nodes.Add(MakeNode("B",                "30 00"));
            node.Nodes.Add(MakeNode("C",                "2E 00"));
            node.Nodes.Add(MakeNode("D",                "20 00"));
            node.Nodes.Add(MakeNode("E",                "12 00"));
            node.Nodes.Add(MakeNode("F",                "21 00"));
            node.Nodes.Add(MakeNode("G",                "22 00"));
            node.Nodes.Add(MakeNode("H",                "23 00"));
            node.Nodes.Add(MakeNode("I",                "17 00"));
            node.Nodes.Add(MakeNode("J",                "24 00"));
            node.Nodes.Add(MakeNode("K",                "25 00"));
            node.Nodes.Add(MakeNode("L",                "26 00"));
            node.Nodes.Add(MakeNode("M",                "32 00"));
            node.Nodes.Add(MakeNode("N",                "31 00"));
            node.Nodes.Add(MakeNode("O",                "18 00"));
            node.Nodes.Add(MakeNode("P",                "19 00"));
            node.Nodes.Add(MakeNode("Q",                "10 00"));
            node.Nodes.Add(MakeNode("R",                "13 00"));
            node.Nodes.Add(MakeNode("S",                "1F 00"));
            node.Nodes.Add(MakeNode("T",                "14 00"));
            node.Nodes.Add(MakeNode("U",                "16 00"));
            node.Nodes.Add(MakeNode("V",                "2F 00"));
            node.Nodes.Add(MakeNode("W",                "11 00"));
            node.Nodes.Add(MakeNode("X",                "2D 00"));
            node.Nodes.Add(MakeNode("Y",                "15 00"));
            node.Nodes.Add(MakeNode("Z",                "2C 00"));

            #endregion

            #region Speciality keys

            node = tree.Nodes.Add(tr("keycat_special"));
            node.Nodes.Add(MakeNode(tr("key_application"), "5D E0"));
            node.Nodes.Add(MakeNode(tr("key_backspace"), "0E 00"));
            node.Nodes.Add(MakeNode(tr("key_caps"), "3A 00"));
            node.Nodes.Add(MakeNode(tr("key_del"), "53 E0"));
            node.Nodes.Add(MakeNode(tr("key_end"), "4F E0"));
            node.Nodes.Add(MakeNode(tr("key_enter"), "1C 00"));
            node.Nodes.Add(MakeNode(tr("key_esc"), "01 00"));
            node.Nodes.Add(MakeNode(tr("key_home"), "47 E0"));
            node.Nodes.Add(MakeNode(tr("key_ins"), "52 E0"));
            node.Nodes.Add(MakeNode(tr("key_left_alt"), "38 00"));
            node.Nodes.Add(MakeNode(tr("key_left_ctrl"), "1D 00"));
            node.Nodes.Add(MakeNode(tr("key_left_shift"), "2A 00"));
            node.Nodes.Add(MakeNode(tr("key_left_win"), "5B E0"));
            node.Nodes.Add(MakeNode(tr("key_num"), "45 00"));
            node.Nodes.Add(MakeNode(tr("key_page_dn"), "51 E0"));
            node.Nodes.Add(MakeNode(tr("key_page_up"), "49 E0"));
            node.Nodes.Add(MakeNode(tr("key_power"), "5E E0"));
            node.Nodes.Add(MakeNode(tr("key_prt_sc"), "37 E0"));
            node.Nodes.Add(MakeNode(tr("key_right_alt"), "38 E0"));
            node.Nodes.Add(MakeNode(tr("key_right_ctrl"), "1D E0"));
            node.Nodes.Add(MakeNode(tr("key_right_shift"), "36 00"));
            node.Nodes.Add(MakeNode(tr("key_right_win"), "5C E0"));
            node.Nodes.Add(MakeNode(tr("key_scroll"), "46 00"));
            node.Nodes.Add(MakeNode(tr("key_sleep"), "5F E0"));
            node.Nodes.Add(MakeNode(tr("key_space"), "39 00"));
            node.Nodes.Add(MakeNode(tr("key_tab"), "0F 00"));
            node.Nodes.Add(MakeNode(tr("key_wake"), "63 E0"));

            #endregion

            #region Numpad

            node = tree.Nodes.Add(tr("keycat_number_pad"));
            node.Nodes.Add(MakeNode(tr("key_num_0"), "52 00"));
            node.Nodes.Add(MakeNode(tr("key_num_1"), "4F 00"));
            node.Nodes.Add(MakeNode(tr("key_num_2"), "50 00"));
            node.Nodes.Add(MakeNode(tr("key_num_3"), "51 00"));
            node.Nodes.Add(MakeNode(tr("key_num_4"), "4B 00"));
            node.Nodes.Add(MakeNode(tr("key_num_5"), "4C 00"));
            node.Nodes.Add(MakeNode(tr("key_num_6"), "4D 00"));
            node.Nodes.Add(MakeNode(tr("key_num_7"), "47 00"));
            node.Nodes.Add(MakeNode(tr("key_num_8"), "48 00"));
            node.Nodes.Add(MakeNode(tr("key_num_9"), "49 00"));
            node.Nodes.Add(MakeNode(tr("key_num_sub"), "4A 00"));
            node.Nodes.Add(MakeNode(tr("key_num_mult"), "37 00"));
            node.Nodes.Add(MakeNode(tr("key_num_dec"), "53 00"));
            node.Nodes.Add(MakeNode(tr("key_num_div"), "35 E0"));
            node.Nodes.Add(MakeNode(tr("key_num_add"), "4E 00"));
            node.Nodes.Add(MakeNode(tr("key_num_enter"), "1C E0"));

            #endregion

            #region Arrows

            node = tree.Nodes.Add(tr("keycat_arrow"));
            node.Nodes.Add(MakeNode(tr("key_down"), "50 E0"));
            node.Nodes.Add(MakeNode(tr("key_left"), "4B E0"));
            node.Nodes.Add(MakeNode(tr("key_right"), "4D E0"));
            node.Nodes.Add(MakeNode(tr("key_up"), "48 E0"));

            #endregion

            #region Function lock

            node = tree.Nodes.Add(tr("keycat_f_lock"));
            node.Nodes.Add(MakeNode(tr("key_close"), "40 E0"));
            node.Nodes.Add(MakeNode(tr("key_fwd"), "42 E0"));
            node.Nodes.Add(MakeNode(tr("key_help"), "3B E0"));
            node.Nodes.Add(MakeNode(tr("key_new"), "3E E0"));
            node.Nodes.Add(MakeNode(tr("key_office_home"), "3C E0"));
            node.Nodes.Add(MakeNode(tr("key_open"), "3F E0"));
            node.Nodes.Add(MakeNode(tr("key_print"), "58 E0"));
            node.Nodes.Add(MakeNode(tr("key_redo"), "07 E0"));
            node.Nodes.Add(MakeNode(tr("key_reply"), "41 E0"));
            node.Nodes.Add(MakeNode(tr("key_save"), "57 E0"));
            node.Nodes.Add(MakeNode(tr("key_send"), "43 E0"));
            node.Nodes.Add(MakeNode(tr("key_spell"), "23 E0"));
            node.Nodes.Add(MakeNode(tr("key_task_pane"), "3D E0"));
            node.Nodes.Add(MakeNode(tr("key_undo"), "08 E0"));

            #endregion

            #region Media controle

            node = tree.Nodes.Add(tr("keycat_media"));
            node.Nodes.Add(MakeNode(tr("key_mute"), "20 E0"));
            node.Nodes.Add(MakeNode(tr("key_next_track"), "19 E0"));
            node.Nodes.Add(MakeNode(tr("key_play_pause"), "22 E0"));
            node.Nodes.Add(MakeNode(tr("key_prev_track"), "10 E0"));
            node.Nodes.Add(MakeNode(tr("key_stop"), "24 E0"));
            node.Nodes.Add(MakeNode(tr("key_vol_dn"), "2E E0"));
            node.Nodes.Add(MakeNode(tr("key_vol_up"), "30 E0"));

            #endregion

            #region Web controle

            node = tree.Nodes.Add(tr("keycat_web"));
            node.Nodes.Add(MakeNode(tr("key_web_back"), "6A E0"));
            node.Nodes.Add(MakeNode(tr("key_web_favorites"), "66 E0"));
            node.Nodes.Add(MakeNode(tr("key_web_forward"), "69 E0"));
            node.Nodes.Add(MakeNode(tr("key_web_home"), "32 E0"));
            node.Nodes.Add(MakeNode(tr("key_web_refresh"), "67 E0"));
            node.Nodes.Add(MakeNode(tr("key_web_search"), "65 E0"));
            node.Nodes.Add(MakeNode(tr("key_web_stop"), "68 E0"));

            #endregion

            #region Function keys

            node = tree.Nodes.Add(tr("keycat_function"));
            node.Nodes.Add(MakeNode("F1", "3B 00"));
            node.Nodes.Add(MakeNode("F2", "3C 00"));
            node.Nodes.Add(MakeNode("F3", "3D 00"));
            node.Nodes.Add(MakeNode("F4", "3E 00"));
            node.Nodes.Add(MakeNode("F5", "3F 00"));
            node.Nodes.Add(MakeNode("F6", "40 00"));
            node.Nodes.Add(MakeNode("F7", "41 00"));
            node.Nodes.Add(MakeNode("F8", "42 00"));
            node.Nodes.Add(MakeNode("F9", "43 00"));
            node.Nodes.Add(MakeNode("F10", "44 00"));
            node.Nodes.Add(MakeNode("F11", "57 00"));
            node.Nodes.Add(MakeNode("F12", "58 00"));
            node.Nodes.Add(MakeNode("F13", "64 00"));
            node.Nodes.Add(MakeNode("F14", "65 00"));
            node.Nodes.Add(MakeNode("F15", "66 00"));
            node.Nodes.Add(MakeNode("F16", "67 00"));
            node.Nodes.Add(MakeNode("F17", "68 00"));
            node.Nodes.Add(MakeNode("F18", "69 00"));
            node.Nodes.Add(MakeNode("F19", "6A 00"));
            node.Nodes.Add(MakeNode("F20", "6B 00"));
            node.Nodes.Add(MakeNode("F21", "6C 00"));
            node.Nodes.Add(MakeNode("F22", "6D 00"));
            node.Nodes.Add(MakeNode("F23", "6E 00"));
            node.Nodes.Add(MakeNode("F24", "76 00"));

            #endregion

            #region Application keys

            node = tree.Nodes.Add(tr("keycat_application"));
            node.Nodes.Add(MakeNode(tr("key_calculator"), "21 E0"));
            node.Nodes.Add(MakeNode(tr("key_email"), "6C E0"));
            node.Nodes.Add(MakeNode(tr("key_media_select"), "6D E0"));
            node.Nodes.Add(MakeNode(tr("key_messenger"), "11 E0"));
            node.Nodes.Add(MakeNode(tr("key_my_computer"), "6B E0"));

            #endregion

            #region Microsoft Natural Keyboard (TM)

            node = tree.Nodes.Add(tr("keycat_ms_natural"));
            node.Nodes.Add(MakeNode(tr("key_my_pictures"), "64 E0"));
            node.Nodes.Add(MakeNode(tr("key_my_music"), "3C E0"));
            node.Nodes.Add(MakeNode(tr("key_nat_messenger"), "05 E0"));
            node.Nodes.Add(MakeNode(tr("key_logoff"), "16 E0"));

            #endregion

            #region Non-English (US) Keys

            node = tree.Nodes.Add("Non-English (US) Keys");
            node.Nodes.Add(MakeNode("¥ -", "7D 00"));
            node.Nodes.Add(MakeNode("€", "45 E0"));

            #endregion

            #region International Keyboard

            node = tree.Nodes.Add("International Keyboard");
            node.Nodes.Add(MakeNode("Next to Enter ", "2B E0"));
            node.Nodes.Add(MakeNode("Next to L-Shift ", "56 E0"));

            #endregion

            #region Brazilian Keyboard

            node = tree.Nodes.Add("Brazilian Keyboard");
            node.Nodes.Add(MakeNode("Next to R-Shift", "73 E0"));

            #endregion

            #region Far East Keyboard

            node = tree.Nodes.Add("Far East Keyboard");
            node.Nodes.Add(MakeNode("DBE_KATAKANA", "70 E0"));
            node.Nodes.Add(MakeNode("DBE_SBCSCHAR", "77 E0"));
            node.Nodes.Add(MakeNode("CONVERT", "79 E0"));
            node.Nodes.Add(MakeNode("NONCONVERT", "7B E0"));

            #endregion

            // Only the effective tree gets the "disable" entry with code 0, since mapping a
            // physical key to scancode 0 switches it off. The physical tree never offers 0 as a
            // source.
            if (tree != PhysKeysTree)
            {
                tree.Nodes.Add(MakeNode(tr("disable_key"), "00 00"));
            }
        } // FillKeysTree

        /// <summary>
        /// Walks the whole tree depth-first and replaces each non-empty string tag with its integer
        /// scancode. Example: "5D E0" gives lb 0x5D and hb 0xE0, and 0x5D + (0xE0 &lt;&lt; 8) =
        /// 0xE05D. Nodes whose Tag is null or already an int are left alone, so a second pass
        /// changes nothing.
        /// </summary>
        private void ConvertKeysTree(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    ConvertKeysTree(node.Nodes);
                }
                if ((node.Tag is string) && node.Tag.ToString() != "")
                {
                    String scancode = node.Tag.ToString();
                    // Expects exactly two hex digits, one separator character, then two hex
                    // digits; any other shape makes int.Parse or Substring throw.
                    int lb = int.Parse(scancode.Substring(0, 2), NumberStyles.HexNumber);
                    int hb = int.Parse(scancode.Substring(3, 2), NumberStyles.HexNumber);
                    node.Tag = lb + (hb << 8);
                }
            }
        } // ConvertKeysTree

        /// <summary>
        /// Returns the display text for a scancode. A null collection means a top-level search of
        /// the effective tree, which also holds the physical keys and the disable entry with code
        /// 0. Recursive calls return "" for not found, so only the top-level call turns a miss into
        /// the "unknown" text. The search is depth-first in tree order, so a code listed twice,
        /// such as "3C E0" under function lock and under the natural keyboard, always resolves to
        /// its first label.
        /// </summary>
        private String FindNameByScancode(int scancode, TreeNodeCollection nodes)
        {
            bool topLevel = false;
            if (nodes == null)
            {
                nodes = EffKeysTree.Nodes;
                topLevel = true;
            }

            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    var n = FindNameByScancode(scancode, node.Nodes);
                    // An empty result from a subtree means no match there, so the search moves on
                    // to the next sibling.
                    if (n != "")
                    {
                        return n;
                    }
                }
                // The null check skips category nodes; any other Tag must already be an int, or
                // the unbox throws.
                if ((node.Tag != null) && ((int) node.Tag == scancode))
                {
                    return node.Text;
                }
            }
            if (!topLevel)
            {
                return "";
            }
            return tr("unknown");
        } // FindNameByScancode

        /// <summary>
        /// Same depth-first search as FindNameByScancode but returns the node itself, searching the
        /// given tree when nodes is null. It returns null when no node matches, and the first node
        /// in tree order when a code occurs more than once.
        /// </summary>
        private TreeNode FindNodeByScancode(int scancode, TreeNodeCollection nodes, TreeView tree)
        {
            if (nodes == null)
            {
                nodes = tree.Nodes;
            }

            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    var n = FindNodeByScancode(scancode, node.Nodes, tree);
                    if (n != null)
                    {
                        return n;
                    }
                }
                if ((node.Tag != null) && ((int) node.Tag == scancode))
                {
                    return node;
                }
            }
            return null;
        } // FindNodeByScancode

        /// <summary>
        /// Rebuilds the list from the registry value. The value has an 8-byte header that must be
        /// all zero, then a little-endian 32-bit entry count that includes a terminating zero
        /// entry, then 4-byte entries. Each entry holds the effective code (low, high) followed by
        /// the physical code (low, high). A missing, non-binary or non-zero-header value leaves the
        /// list empty.
        /// </summary>
        private void UpdateMappingList()
        {
            MappingList.Items.Clear();
            modified = false;

            object scancodeMap = null;
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Keyboard Layout"))
                {
                    scancodeMap = key.GetValue("Scancode Map");
                }
            }
            catch (System.Security.SecurityException)
            {
                MessageBox.Show(tr("read_mapping_insuff_priv"), tr("access_denied"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (scancodeMap == null)
            {
                return;
            }
            if (!(scancodeMap is byte[]))
            {
                return;
            }
            var map = scancodeMap as byte[];

            for (int i = 0; i <= 7; i++)
            {
                if (map[i] != 0)
                {
                    return;
                }
            }

            // Example: count bytes 02 00 00 00 give 2, and after dropping the terminator one entry
            // is read. Entry bytes 1D 00 3A 00 give effective 0x1D (left Ctrl) and physical 0x3A
            // (Caps Lock).
            int count = map[8] + (map[9] << 8) + (map[10] << 16) + (map[11] << 24);
            count--;
            for (int i = 0; i < count; i++)
            {
                int effective = map[12 + i * 4] + (map[(12 + i * 4) + 1] << 8);
                int physical = map[(12 + i * 4) + 2] + (map[(12 + i * 4) + 3] << 8);
                // Each row keeps its codes in Tags: the item holds the physical code and subitem 1
                // the effective one. SaveList_Click and UpdateTreeSelection read them back from
                // there.
                var li = MappingList.Items.Add(FindNameByScancode(physical, null));
                li.Tag = physical;
                li.SubItems.Add(FindNameByScancode(effective, null));
                li.SubItems[1].Tag = effective;
            }

            // Adding rows does not touch the flag, so a freshly loaded list counts as unmodified.
            modified = false;
        } // UpdateMappingList

        /// <summary>
        /// Ignores selection changes raised while AddMapping_Click is swapping the selection, then
        /// refreshes the buttons and mirrors the chosen row in both trees.
        /// </summary>
        private void MappingList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingMappingList)
            {
                return;
            }

            UpdateEnableControls();
            UpdateTreeSelection();
        }

        private void PhysicalKey_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTreeSelection();
        }

        private void EffectiveKey_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTreeSelection();
        }

        /// <summary>
        /// Update needs exactly one selected row. Both Update and Add need a real key leaf in each
        /// tree: the Tag must be non-null, which excludes category nodes, and the physical code
        /// must be non-zero. The effective side may be 0, which disables the key. Remove needs any
        /// selected row.
        /// </summary>
        private void UpdateEnableControls()
        {
            SaveMapping.Enabled = (MappingList.SelectedItems.Count == 1) &&
                          (PhysKeysTree.SelectedNode != null) && (PhysKeysTree.SelectedNode.Tag != null) && ((int) PhysKeysTree.SelectedNode.Tag != 0) &&
                          (EffKeysTree.SelectedNode != null) && (EffKeysTree.SelectedNode.Tag != null);

            AddMapping.Enabled = (PhysKeysTree.SelectedNode != null) && (PhysKeysTree.SelectedNode.Tag != null) && ((int) PhysKeysTree.SelectedNode.Tag != 0) &&
                         (EffKeysTree.SelectedNode != null) && (EffKeysTree.SelectedNode.Tag != null);

            RemoveMapping.Enabled = (MappingList.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Selects the focused row's physical and effective keys in the two trees. A tree is
        /// collapsed first unless the new node shares a parent with the node already selected, so
        /// moving between categories leaves only the new branch open. A code not found in a tree
        /// gives a null node, which clears that tree's selection.
        /// </summary>
        private void UpdateTreeSelection()
        {
            if (MappingList.FocusedItem == null)
            {
                return;
            }

            int scancode = (int) MappingList.FocusedItem.Tag;
            var node = FindNodeByScancode(scancode, null, PhysKeysTree);
            if ((node == null) || (PhysKeysTree.SelectedNode == null) ||
                (node.Parent != PhysKeysTree.SelectedNode.Parent))
            {
                PhysKeysTree.CollapseAll();
            }
            PhysKeysTree.SelectedNode = node;

            scancode = (int) MappingList.FocusedItem.SubItems[1].Tag;
            node = FindNodeByScancode(scancode, null, EffKeysTree);
            if ((node == null) || (EffKeysTree.SelectedNode == null) ||
                (node.Parent != EffKeysTree.SelectedNode.Parent))
            {
                EffKeysTree.CollapseAll();
            }
            EffKeysTree.SelectedNode = node;
        }

        /// <summary>
        /// Writes the list to the registry, or deletes the value when the list is empty so no
        /// remapping remains. Size is 12 header bytes, 4 per row and 4 for the terminator. Example:
        /// 2 rows give 24 bytes, the stored count 3 at byte 8, entries at 12 to 19 and zeros at 20
        /// to 23.
        /// </summary>
        private void SaveList_Click(object sender, EventArgs e)
        {
            int count = MappingList.Items.Count;
            if (count > 0)
            {
                int dataLength = 12 + ((count) * 4) + 4;
                byte[] data = new byte[dataLength];
                for (int i = 0; i <= 7; i++)
                {
                    data[i] = 0;
                }
                // The stored count includes the terminating zero entry, matching the decrement in
                // UpdateMappingList.
                count++;
                data[8] = (byte)(count & 0xff);
                data[9] = (byte)((count & 0xff00) >> 8);
                data[10] = (byte)((count & 0xff0000) >> 16);
                data[11] = (byte)((count & 0xff000000) >> 24);

                for (int i = 0; i < count - 1; i++)
                {
                    // Entry layout is effective code first, then physical code, each low byte
                    // first, as UpdateMappingList decodes it.
                    int eff = (int)MappingList.Items[i].SubItems[1].Tag;
                    int phys = (int)MappingList.Items[i].Tag;
                    data[12 + i * 4 + 0] = (byte)(eff & 0xff);
                    data[12 + i * 4 + 1] = (byte)((eff & 0xff00) >> 8);
                    data[12 + i * 4 + 2] = (byte)(phys & 0xff);
                    data[12 + i * 4 + 3] = (byte)((phys & 0xff00) >> 8);
                }
                for (int i = 12 + (count - 1) * 4; i < dataLength; i++)
                {
                    data[i] = 0;
                }

                try
                {
                    // Opened writable; writing under HKLM needs elevated rights, and a refusal
                    // shows the message and leaves the modified flag set.
                    using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Keyboard Layout", true))
                    {
                        key.SetValue("Scancode Map", data, RegistryValueKind.Binary);
                    }
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show(tr("upd_mapping_insuff_priv"), tr("access_denied"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else // empty list
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Keyboard Layout", true))
                    {
                        // The false argument makes deleting an absent value a no-op instead of an
                        // error.
                        key.DeleteValue("Scancode Map", false);
                    }
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show(tr("upd_mapping_insuff_priv"), tr("access_denied"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Reached only after a successful write or delete, so a refused save keeps the close
            // prompt active.
            modified = false;

            MessageBox.Show(tr("system_mapping_set"), tr("mapping_saved"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        } // SaveList_Click

        /// <summary>
        /// Overwrites the focused row with the keys selected in both trees. The effective tree's
        /// selection is not checked here; the button is enabled only when UpdateEnableControls
        /// finds valid nodes in both trees.
        /// </summary>
        private void SaveMapping_Click(object sender, EventArgs e)
        {
            if (MappingList.FocusedItem == null)
            {
                return;
            }
            if (PhysKeysTree.SelectedNode == null)
            {
                return;
            }

            MappingList.FocusedItem.Tag = (int) PhysKeysTree.SelectedNode.Tag;
            MappingList.FocusedItem.Text = PhysKeysTree.SelectedNode.Text;
            MappingList.FocusedItem.SubItems[1].Tag = (int) EffKeysTree.SelectedNode.Tag;
            MappingList.FocusedItem.SubItems[1].Text = EffKeysTree.SelectedNode.Text;
            modified = true;

            UpdateEnableControls();
        }

        /// <summary>
        /// Appends a row from the two tree selections and makes it the single selected, focused
        /// row. Like Update, it relies on the button's enabled state for a valid effective node.
        /// Duplicate physical keys are not rejected.
        /// </summary>
        private void AddMapping_Click(object sender, EventArgs e)
        {
            if (PhysKeysTree.SelectedNode == null)
            {
                return;
            }

            // The flag keeps MappingList_SelectedIndexChanged from reacting to the intermediate
            // Clear and select steps; UpdateEnableControls is called once afterwards instead.
            updatingMappingList = true;
            ListViewItem li = MappingList.Items.Add(PhysKeysTree.SelectedNode.Text);
            li.Tag = (int) PhysKeysTree.SelectedNode.Tag;
            li.SubItems.Add(EffKeysTree.SelectedNode.Text);
            li.SubItems[1].Tag = (int) EffKeysTree.SelectedNode.Tag;
            MappingList.SelectedItems.Clear();
            li.Selected = true;
            li.Focused = true;
            updatingMappingList = false;

            modified = true;
            UpdateEnableControls();
        }

        /// <summary>
        /// Shared by both trees: any key selection can change which toolbar buttons are valid.
        /// </summary>
        private void KeysTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateEnableControls();
        }

        /// <summary>
        /// MultiSelect is off, so the first selected row is the only one.
        /// </summary>
        private void RemoveMapping_Click(object sender, EventArgs e)
        {
            if (MappingList.SelectedItems.Count > 0)
            {
                MappingList.SelectedItems[0].Remove();
                modified = true;
            }
            UpdateEnableControls();
        }

        /// <summary>
        /// With unsaved edits, offers to save: Cancel keeps the form open, Yes runs the normal save
        /// and No closes without writing. A save that is refused shows its error and the form still
        /// closes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (modified)
            {
                var answer = MessageBox.Show(
                    "Do you wish to save your changes?",
                    "Save changes",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question
                );
                if (answer == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (answer == DialogResult.Yes)
                {
                    SaveList_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Opens the program's homepage with the system's default handler for web addresses.
        /// </summary>
        private void HomepageLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://software.example/apps/remapkeyboard");
        }

        /// <summary>
        /// Standard designer disposal of the component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: creates the controls, places the list and the two trees in
        /// nested split containers, and wires all event handlers used above. The English captions
        /// and Tahoma font set here are replaced by the constructor's translated texts and system
        /// font.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.MappingList = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.PhysKeysTree = new TreeView();
            this.label1 = new Label();
            this.label2 = new Label();
            this.splitContainer1 = new SplitContainer();
            this.EffKeysTree = new TreeView();
            this.label3 = new Label();
            this.splitContainer2 = new SplitContainer();
            this.toolStrip1 = new ToolStrip();
            this.SaveList = new ToolStripButton();
            this.RemoveMapping = new ToolStripButton();
            this.AddMapping = new ToolStripButton();
            this.SaveMapping = new ToolStripButton();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.label4 = new Label();
            this.HomepageLink = new LinkLabel();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MappingList
            // 
            this.MappingList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MappingList.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.MappingList.FullRowSelect = true;
            this.MappingList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.MappingList.HideSelection = false;
            this.MappingList.Location = new Point(0, 16);
            this.MappingList.Margin = new Padding(0, 3, 0, 0);
            this.MappingList.MultiSelect = false;
            this.MappingList.Name = "MappingList";
            this.MappingList.Size = new Size(209, 334);
            this.MappingList.TabIndex = 1;
            this.MappingList.UseCompatibleStateImageBehavior = false;
            this.MappingList.View = View.Details;
            this.MappingList.SelectedIndexChanged += new EventHandler(this.MappingList_SelectedIndexChanged);
            this.MappingList.Resize += new EventHandler(this.MappingList_Resize);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Physical";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Effective";
            this.columnHeader2.Width = 80;
            // 
            // PhysKeysTree
            // 
            this.PhysKeysTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PhysKeysTree.HideSelection = false;
            this.PhysKeysTree.Location = new Point(0, 16);
            this.PhysKeysTree.Margin = new Padding(0, 3, 0, 0);
            this.PhysKeysTree.Name = "PhysKeysTree";
            this.PhysKeysTree.ShowLines = false;
            this.PhysKeysTree.Size = new Size(241, 334);
            this.PhysKeysTree.TabIndex = 1;
            this.PhysKeysTree.AfterSelect += new TreeViewEventHandler(this.KeysTree_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current key mappings:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(120, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Map this physical key...";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Margin = new Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.PhysKeysTree);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.EffKeysTree);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Size = new Size(486, 350);
            this.splitContainer1.SplitterDistance = 241;
            this.splitContainer1.TabIndex = 0;
            // 
            // EffKeysTree
            // 
            this.EffKeysTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.EffKeysTree.HideSelection = false;
            this.EffKeysTree.Location = new Point(0, 16);
            this.EffKeysTree.Margin = new Padding(0, 3, 0, 0);
            this.EffKeysTree.Name = "EffKeysTree";
            this.EffKeysTree.ShowLines = false;
            this.EffKeysTree.Size = new Size(241, 334);
            this.EffKeysTree.TabIndex = 1;
            this.EffKeysTree.AfterSelect += new TreeViewEventHandler(this.KeysTree_AfterSelect);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(144, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "... to this effective function:";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer2.Location = new Point(0, 25);
            this.splitContainer2.Margin = new Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.MappingList);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new Size(699, 350);
            this.splitContainer2.SplitterDistance = 209;
            this.splitContainer2.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.SaveList, this.RemoveMapping, this.AddMapping, this.SaveMapping });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(699, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // SaveList
            // 
            this.SaveList.AutoToolTip = false;
            this.SaveList.Image = (Image)resources.GetObject("SaveList.Image");
            this.SaveList.ImageTransparentColor = Color.Magenta;
            this.SaveList.Name = "SaveList";
            this.SaveList.Size = new Size(122, 22);
            this.SaveList.Text = "Save all mappings";
            this.SaveList.ToolTipText = "Write all key mappings to the registry";
            this.SaveList.Click += new EventHandler(this.SaveList_Click);
            // 
            // RemoveMapping
            // 
            this.RemoveMapping.AutoToolTip = false;
            this.RemoveMapping.Image = (Image)resources.GetObject("RemoveMapping.Image");
            this.RemoveMapping.ImageTransparentColor = Color.Magenta;
            this.RemoveMapping.Name = "RemoveMapping";
            this.RemoveMapping.Size = new Size(116, 22);
            this.RemoveMapping.Text = "Remove selected";
            this.RemoveMapping.ToolTipText = "Remove the selected mapping from the list";
            this.RemoveMapping.Click += new EventHandler(this.RemoveMapping_Click);
            // 
            // AddMapping
            // 
            this.AddMapping.AutoToolTip = false;
            this.AddMapping.Image = (Image)resources.GetObject("AddMapping.Image");
            this.AddMapping.ImageTransparentColor = Color.Magenta;
            this.AddMapping.Name = "AddMapping";
            this.AddMapping.Size = new Size(125, 22);
            this.AddMapping.Text = "Add new mapping";
            this.AddMapping.ToolTipText = "Add a new mapping from the selected keys in both trees";
            this.AddMapping.Click += new EventHandler(this.AddMapping_Click);
            // 
            // SaveMapping
            // 
            this.SaveMapping.AutoToolTip = false;
            this.SaveMapping.Image = (Image)resources.GetObject("SaveMapping.Image");
            this.SaveMapping.ImageTransparentColor = Color.Magenta;
            this.SaveMapping.Name = "SaveMapping";
            this.SaveMapping.Size = new Size(111, 22);
            this.SaveMapping.Text = "Update selected";
            this.SaveMapping.ToolTipText = "Update the selected mapping in the list from the selected keys in both trees";
            this.SaveMapping.Click += new EventHandler(this.SaveMapping_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Controls.Add(this.HomepageLink);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.BottomUp;
            this.flowLayoutPanel1.Location = new Point(0, 375);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(0, 0, 0, 3);
            this.flowLayoutPanel1.Size = new Size(669, 18);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(3, 2);
            this.label4.Name = "label4";
            this.label4.Size = new Size(142, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "© 2006-2015 Jordan Sample";
            // 
            // HomepageLink
            // 
            this.HomepageLink.AutoSize = true;
            this.HomepageLink.Location = new Point(151, 2);
            this.HomepageLink.Name = "HomepageLink";
            this.HomepageLink.Size = new Size(46, 13);
            this.HomepageLink.TabIndex = 1;
            this.HomepageLink.TabStop = true;
            this.HomepageLink.Text = "Website";
            this.HomepageLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HomepageLink_LinkClicked);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(699, 393);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.splitContainer2);
            this.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new Size(540, 170);
            this.Name = "MainForm";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "RemapKeyboard";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
