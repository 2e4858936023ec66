using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RemapKeyboard.Tests
{
    // Opens the real MainForm against Mono's file registry in a folder of its own.
    public static class FormDriver
    {
        public const string LayoutKey = @"SYSTEM\CurrentControlSet\Control\Keyboard Layout";

        static FormDriver()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH",
                Path.Combine(Path.GetTempPath(), "remapkeyboard-tests-" + Guid.NewGuid().ToString("N")));
        }

        public static void SetScancodeMap(object value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(LayoutKey))
            {
                if (value == null)
                    key.DeleteValue("Scancode Map", false);
                else
                    key.SetValue("Scancode Map", value, value is byte[] ? RegistryValueKind.Binary : RegistryValueKind.String);
            }
        }

        public static object GetScancodeMap()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(LayoutKey))
                return key.GetValue("Scancode Map");
        }

        // The Windows format: 8 zero bytes, count of entries + 1, each entry effective then physical, 4 zero bytes.
        public static byte[] Map(params int[] effectiveThenPhysical)
        {
            var data = new List<byte> { 0, 0, 0, 0, 0, 0, 0, 0 };
            data.AddRange(BitConverter.GetBytes(effectiveThenPhysical.Length / 2 + 1));
            foreach (int scancode in effectiveThenPhysical)
                data.AddRange(BitConverter.GetBytes((ushort)scancode));
            data.AddRange(new byte[4]);
            return data.ToArray();
        }

        public static MainForm Open()
        {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static ToolStripItem Button(Form form, string name)
        {
            return Find<ToolStrip>(form, "toolStrip1").Items[name];
        }

        public static string[][] Rows(Form form)
        {
            return Find<ListView>(form, "MappingList").Items.Cast<ListViewItem>()
                .Select(item => new[] { item.Text, item.SubItems[1].Text }).ToArray();
        }

        public static TreeNode Node(Form form, string tree, string category, string key)
        {
            var parent = Find<TreeView>(form, tree).Nodes.Cast<TreeNode>().Single(n => n.Text == category);
            return key == null ? parent : parent.Nodes.Cast<TreeNode>().Single(n => n.Text == key);
        }

        public static void Choose(Form form, string tree, string category, string key)
        {
            Find<TreeView>(form, tree).SelectedNode = Node(form, tree, category, key);
        }

        public static void SelectRow(Form form, int index)
        {
            var item = Find<ListView>(form, "MappingList").Items[index];
            item.Focused = true;
            item.Selected = true;
        }

        // Runs the action and answers every message box it opens; returns their captions.
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
                    {
                        captions.Add(box.Text);
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }
    }
}
