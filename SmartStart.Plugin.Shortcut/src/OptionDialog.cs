/*
 * Edits the plugin's shortcut options through the static Settings class. On load it fills the
 * check boxes, the extension text and the folder list from Settings. OK writes the control values
 * back and persists them with Settings.Save, while Cancel closes without saving.
 */
using System;
using System.Windows.Forms;

namespace SmartStart.Plugin.Shortcut
{
    public partial class OptionDialog : Form
    {
        public OptionDialog()
        {
            InitializeComponent();
        }

        private void OptionDialog_Load(object sender, EventArgs e)
        {
            //use settings
            checkBoxIncludeFavorites.Checked = Settings.IncludeIEFavorites;
            checkBoxIncludeQuickLaunch.Checked = Settings.IncludeQuickLaunch;
            checkBoxIncludeStartMenu.Checked = Settings.IncludeStartMenu;
            checkBoxIncludeDesktop.Checked = Settings.IncludeDesktop;

            textBoxExtensions.Text = Settings.Extensions;

            //shortcut folders
            shortcutFolderSelector.LoadShortcutFolders(Settings.SortcutFolders);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            //save settings
            Settings.IncludeIEFavorites = checkBoxIncludeFavorites.Checked;
            Settings.IncludeQuickLaunch = checkBoxIncludeQuickLaunch.Checked;
            Settings.IncludeStartMenu = checkBoxIncludeStartMenu.Checked;
            Settings.IncludeDesktop = checkBoxIncludeDesktop.Checked;

            Settings.Extensions = textBoxExtensions.Text;

            // The folder list is stored as one comma-joined string, the same format that
            // LoadShortcutFolders parses and EntityProvider splits.
            Settings.SortcutFolders = shortcutFolderSelector.GetCommaSplitFolders();

            Settings.Save();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back here, so edits made in the dialog are discarded.
            Close();
        }
    }
}
