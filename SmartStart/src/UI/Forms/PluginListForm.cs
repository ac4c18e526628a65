using System;
using System.IO;
using System.Windows.Forms;
using SmartStart.Plugin.Interface;
using Velvino.Plugin;

namespace SmartStart.UI.Forms
{
    /// <summary>
    /// Lists the plugins found under the plugins directory with their metadata; the checked ones
    /// are Settings.Plugins. OK saves them and returns DialogResult.OK.
    /// </summary>
    public class PluginListForm : Form
    {
        private ListView listViewPlugins;
        private Button btnOptions;
        private Button btnOk;
        private Button btnCancel;

        public PluginListForm()
        {
            InitializeComponent();
        }

        private void PluginListForm_Load(object sender, EventArgs e)
        {
            PluginManager.LoadFromFolders<IPlugin>(Directory.GetDirectories(Consts.PluginsDirectory), "*.dll", false, false, false);
            foreach (IPlugin plugin in PluginManager.GetPlugins<IPlugin>(false))
            {
                PluginMetadata metadata = plugin.Metadata;
                ListViewItem item = new ListViewItem(new string[] { metadata.Name, metadata.Version, metadata.Author, metadata.Description });
                item.Tag = plugin;
                item.Checked = Settings.Plugins.Contains(metadata.Name);
                listViewPlugins.Items.Add(item);
            }
            UpdateOptionsButton();
        }

        private void PluginListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            PluginManager.UnloadAll<IPlugin>();
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            ((IPlugin)listViewPlugins.SelectedItems[0].Tag).ShowOptionDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Settings.Plugins.Clear();
            foreach (ListViewItem item in listViewPlugins.CheckedItems)
            {
                Settings.Plugins.Add(item.Text);
            }
            Settings.Save();
            DialogResult = DialogResult.OK;
        }

        private void UpdateOptionsButton()
        {
            btnOptions.Enabled = listViewPlugins.SelectedItems.Count == 1 &&
                                 ((IPlugin)listViewPlugins.SelectedItems[0].Tag).HasOptionDialog;
        }

        private void InitializeComponent()
        {
            listViewPlugins = new ListView { CheckBoxes = true, FullRowSelect = true, MultiSelect = false, View = View.Details, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(520, 220) };
            listViewPlugins.Columns.Add("Name", 180);
            listViewPlugins.Columns.Add("Version", 60);
            listViewPlugins.Columns.Add("Author", 100);
            listViewPlugins.Columns.Add("Description", 170);
            btnOptions = new Button { Text = "O&ptions...", Location = new System.Drawing.Point(12, 242) };
            btnOk = new Button { Text = "&OK", Location = new System.Drawing.Point(376, 242) };
            btnCancel = new Button { Text = "&Cancel", Location = new System.Drawing.Point(457, 242), DialogResult = DialogResult.Cancel };
            listViewPlugins.SelectedIndexChanged += delegate { UpdateOptionsButton(); };
            btnOptions.Click += new EventHandler(btnOptions_Click);
            btnOk.Click += new EventHandler(btnOk_Click);

            Controls.AddRange(new Control[] { listViewPlugins, btnOptions, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(544, 277);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SmartStart Plugins";
            Load += new EventHandler(PluginListForm_Load);
            FormClosed += new FormClosedEventHandler(PluginListForm_FormClosed);
        }
    }
}
