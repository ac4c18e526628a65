using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Velvino.Util;

namespace SmartStart.Plugin.Rss
{
    public partial class OptionDialog : Form
    {
        public OptionDialog()
        {
            InitializeComponent();
        }

        private void OptionDialog_Load(object sender, EventArgs e)
        {
            foreach (RssFeedSettings settings in Settings.RssList)
                listViewFeeds.Items.Add(CreateItem(settings));
        }

        /// <summary>
        /// Shows the selected feed in the fields below the list.
        /// </summary>
        private void listViewFeeds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewFeeds.SelectedItems.Count == 0)
                return;
            RssFeedSettings settings = (RssFeedSettings)listViewFeeds.SelectedItems[0].Tag;
            textBoxName.Text = settings.Name;
            textBoxLocation.Text = settings.Location;
            numericUpDownTTL.Value = settings.TTL;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (HasFields())
                listViewFeeds.Items.Add(CreateItem(ReadFields()));
        }

        /// <summary>
        /// The selected feed is replaced by a new one, so Cancel leaves the saved feeds as they were.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (listViewFeeds.SelectedItems.Count == 0 || !HasFields())
                return;
            int index = listViewFeeds.SelectedIndices[0];
            listViewFeeds.Items.RemoveAt(index);
            listViewFeeds.Items.Insert(index, CreateItem(ReadFields()));
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listViewFeeds.SelectedItems.Count > 0)
                listViewFeeds.Items.Remove(listViewFeeds.SelectedItems[0]);
        }

        /// <summary>
        /// Fetches each feed's XML for the Init that follows, then saves the list. A failed fetch
        /// is shown and leaves the dialog open and the settings unsaved.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in listViewFeeds.Items)
                    Fetch(((RssFeedSettings)item.Tag).Location);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Fetching the feed failed. \r\n{0}", ex.Message));
                return;
            }
            Settings.RssList.Clear();
            foreach (ListViewItem item in listViewFeeds.Items)
            {
                RssFeedSettings settings = (RssFeedSettings)item.Tag;
                settings.LastUpdatedTime = DateTime.Now;
                Settings.RssList.Add(settings);
            }
            Settings.Save();
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A URL is downloaded, anything else is copied as a local path.
        /// </summary>
        private static void Fetch(string location)
        {
            string path = Consts.GetRssXmlFilePath(location);
            if (PathUtils.IsUrl(location))
            {
                using (WebClient client = new WebClient())
                    client.DownloadFile(location, path);
            }
            else
                File.Copy(location, path, true);
        }

        /// <summary>
        /// A feed needs a name and a location: the stored list drops empty values.
        /// </summary>
        private bool HasFields()
        {
            return textBoxName.Text.Trim().Length > 0 && textBoxLocation.Text.Trim().Length > 0;
        }

        private RssFeedSettings ReadFields()
        {
            RssFeedSettings settings = new RssFeedSettings();
            settings.Name = textBoxName.Text.Trim();
            settings.Location = textBoxLocation.Text.Trim();
            settings.TTL = (int)numericUpDownTTL.Value;
            return settings;
        }

        private static ListViewItem CreateItem(RssFeedSettings settings)
        {
            ListViewItem item = new ListViewItem(new string[] { settings.Name, settings.Location, settings.TTL.ToString() });
            item.Tag = settings;
            return item;
        }
    }
}
