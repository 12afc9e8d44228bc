// Stand-in for Obremex.CommonLib.UI.WinForm.UIHelper (maker's library, not available): combo-box binding and file dialogs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Obremex.CommonLib.Model;

namespace Obremex.CommonLib.UI.WinForm
{
    public static class UIHelper
    {
        public delegate void IndexChangeFunction(object sender, EventArgs e);

        public static void BindDictionaryComboBox(ComboBox cbx, List<Dictionary> items, IndexChangeFunction onChange, string selectedValue)
        {
            EventHandler handler = onChange == null ? null : (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), onChange.Target, onChange.Method);
            if (handler != null)
            {
                cbx.SelectedIndexChanged -= handler;
            }
            cbx.DataSource = null;
            cbx.DisplayMember = "Name";
            cbx.ValueMember = "Value";
            cbx.DataSource = items;
            if (selectedValue != null)
            {
                cbx.SelectedValue = selectedValue;
            }
            if (handler != null)
            {
                cbx.SelectedIndexChanged += handler;
            }
        }

        public static void BindFolder4ComboBox(ComboBox cbx, string folder, string searchPattern, IndexChangeFunction onChange, string selectedName)
        {
            List<Dictionary> items = new List<Dictionary>();
            if (Directory.Exists(folder))
            {
                string pattern = string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern;
                List<string> names = new List<string>();
                foreach (string d in Directory.GetDirectories(folder, pattern))
                {
                    names.Add(System.IO.Path.GetFileName(d));
                }
                foreach (string f in Directory.GetFiles(folder, pattern))
                {
                    names.Add(System.IO.Path.GetFileName(f));
                }
                names.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string name in names)
                {
                    items.Add(new Dictionary() { Name = name, Value = name });
                }
            }
            BindDictionaryComboBox(cbx, items, onChange, selectedName);
        }

        public static List<string> OpenFileDialog4Foloder(string fileName, string filter, string title, bool multiselect, string initialDirectory)
        {
            List<string> ret = new List<string>();
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileName = fileName;
                dlg.Filter = filter;
                dlg.Title = title;
                dlg.Multiselect = multiselect;
                dlg.InitialDirectory = initialDirectory;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ret.AddRange(dlg.FileNames);
                }
            }
            return ret;
        }
    }
}
