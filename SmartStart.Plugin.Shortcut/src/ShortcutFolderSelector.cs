/*
 * Maintains a list box of shortcut folders that is exchanged with settings as a single
 * comma-separated string. LoadShortcutFolders parses that string into list entries, and the Add
 * and Remove buttons edit the list. GetCommaSplitFolders joins the entries back into one string.
 * The Remove button is enabled only while an entry is selected.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using Velvino.Util;

namespace SmartStart.Plugin.Shortcut
{
    /// <summary>
    /// A control contains Lable, ListBox (show Shortcut folders), and two button.
    /// </summary>
    public partial class ShortcutFolderSelector : UserControl
    {

        public ShortcutFolderSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entries are appended to what the list already holds. Folders that no longer exist on
        /// disk are dropped here, so saving afterwards also removes them from settings.
        /// </summary>
        public void LoadShortcutFolders(string shortcutFolders)
        {
            List<string> folders = ParseCommaSplitFolders(shortcutFolders);
            foreach (string folder in folders)
            {
                listBoxShortcutFolders.Items.Add(folder);
            }

            UpdateDeleteButtonState();
        }

        public string GetCommaSplitFolders()
        {
            // This guard is needed because, on an empty builder, the trailing-comma removal below
            // would call Remove with a negative index.
            if (listBoxShortcutFolders.Items.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            foreach (string folder in listBoxShortcutFolders.Items)
            {
                sb.AppendFormat("{0},", folder);
            }
            // Drops the trailing comma. For entries C:\A and D:\B the builder holds "C:\A,D:\B,"
            // and the result is "C:\A,D:\B".
            return sb.Remove(sb.Length - 1, 1).ToString();
        }

        /// <summary>
        /// Click on "Add" button. Browse a new folder to list box.
        /// </summary>
        private void btnNewShortcutFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (DialogResult.OK == dlg.ShowDialog())
                listBoxShortcutFolders.Items.Add(dlg.SelectedPath);
        }

        /// <summary>
        /// Click on "Remove" button. Remove the selected item.
        /// </summary>
        private void btnDeleteShortcutFolder_Click(object sender, EventArgs e)
        {
            int index = listBoxShortcutFolders.SelectedIndex;
            // A value of -1 means nothing is selected, and the check keeps RemoveAt from getting
            // an invalid index.
            if (index != -1)
                listBoxShortcutFolders.Items.RemoveAt(index);
        }

        /// <summary>
        /// SelectedIndex of ListBox changed. Update state of DeleteShortcutFolder button.
        /// </summary>
        private void listBoxShortcutFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDeleteButtonState();
        }

        private void UpdateDeleteButtonState()
        {
            btnDeleteShortcutFolder.Enabled = (listBoxShortcutFolders.SelectedIndex != -1);
        }

        private static List<string> ParseCommaSplitFolders(string folders)
        {
            List<string> list = new List<string>();
            string[] items = StringUtils.Split(folders, ",", true, true);

            foreach(var item in items)
            {
                if (Directory.Exists(item))
                    list.Add(item);
            }
            return list;
        }
    }
}
