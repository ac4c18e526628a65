/*
 * A Windows Forms control for viewing, adding, editing and deleting name/target pairs in a
 * two-column list. A caller passes in a comma-separated "name=target" string through LoadMappings
 * and reads the edited set back through GetCommaSplitMappings, so the list view holds all of the
 * state. New and Edit open a MappingForm dialog and route its result through AddMapping2ListView
 * or UpdateMapping2ListView, and both refuse a name already in the list. Changes in selection
 * re-run UpdateButtonState.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using SmartStart.Plugin.Interface;
using System.Collections.Generic;
using System.Text;
using Velvino.Util;
using System.Collections.Specialized;


namespace SmartStart.Plugin.Mappings {
    /// <summary>
    /// Editor for name/target pairs; each list item's Name holds the mapping name, so names act as
    /// unique keys in the list.
    /// </summary>
    public class MappingSelector : UserControl {

        private Button btnModifyMapping;
        private Button btnDeleteMapping;
        private Button btnNewMapping;
        private ListView listViewMappings;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderTarget;
        private GroupBox groupBoxMappings;
        /// <summary>
        /// Stays null unless components are added to it; Dispose checks for null before disposing
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public MappingSelector() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once on load, so Delete and Edit start disabled while nothing is selected.
        /// </summary>
        private void MappingSelector_Load(object sender, EventArgs e) {
            UpdateButtonState();
        }
        private void btnNewMapping_Click(object sender, EventArgs e) {
            using (MappingForm f = new MappingForm()) {
                if (f.ShowDialog() == DialogResult.OK)
                    AddMapping2ListView(f.GetMapping());
            }
        }
        private void btnDeleteMapping_Click(object sender, EventArgs e) {
            // BeginUpdate and EndUpdate suppress repainting, so several removals redraw the list
            // once.
            listViewMappings.BeginUpdate();
            // Removing by key while iterating SelectedItems; each selected item is looked up by
            // its Name key rather than removed directly.
            foreach (ListViewItem item in listViewMappings.SelectedItems)
                listViewMappings.Items.RemoveByKey(item.Name);
            listViewMappings.EndUpdate();
        }
        private void btnModifyMapping_Click(object sender, EventArgs e) {
            // Edit needs a selection; without this check, SelectedItems[0] below would throw.
            if (listViewMappings.SelectedIndices.Count == 0)
                return;
            using (MappingForm f = new MappingForm()) {
                // Only the first selected item is edited; its old name is kept so the original
                // entry can be replaced.
                string[] mapping = ListViewItem2StringArray(listViewMappings.SelectedItems[0]);
                f.LoadMapping(mapping);
                if (f.ShowDialog() == DialogResult.OK)
                    UpdateMapping2ListView(f.GetMapping(), mapping[0]);
            }
        }
        private void listViewMappings_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateButtonState();
        }
        /// <summary>
        /// Expects "name=target" pairs separated by commas; each pair becomes one list row, and a
        /// name already present is rejected.
        /// </summary>
        public void LoadMappings(string mappings) {
            NameValueCollection nvc = StringUtils.CommaDelimitedEquation2NVCollection(mappings);
            foreach (string key in nvc) {
                AddMapping2ListView(new string[] { key, nvc[key] });
            }
        }
        /// <summary>
        /// Serializes rows back to "name=target,name=target"; an empty list yields an empty string,
        /// not "=".
        /// </summary>
        public string GetCommaSplitMappings() {
            if (listViewMappings.Items.Count == 0)
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in listViewMappings.Items) {
                string[] mapping = ListViewItem2StringArray(item);
                // Both parts come from the item's SubItems, where the first entry is the item text
                // (the name) and the second is the target.
                Debug.Assert(mapping.Length == 2, "equation must have two parts");
                // The string array fills the format arguments, so {0} takes the name and {1} the
                // target. Rows a→x and b→y build "a=x,b=y," before the last comma is trimmed.
                sb.AppendFormat("{0}={1},", mapping);
            }
            // Drops the trailing comma; safe because the list is non-empty here, so at least one
            // comma was appended.
            return sb.Remove(sb.Length - 1, 1).ToString();
        }
        /// <summary>
        /// Returns every subitem text in column order, the name first, so callers can index [0] for
        /// the name and [1] for the target.
        /// </summary>
        static string[] ListViewItem2StringArray(ListViewItem item) {
            ListViewItem.ListViewSubItemCollection list = item.SubItems;
            List<string> texts = new List<string>(list.Count);
            foreach (ListViewItem.ListViewSubItem subItem in list)
                texts.Add(subItem.Text);
            return texts.ToArray();
        }
        /// <summary>
        /// Remove before add, so keeping the same name does not trip the duplicate check; a new
        /// name that another row already has is rejected and the old row stays.
        /// </summary>
        void UpdateMapping2ListView(string[] mapping, string oriKey) {
            // Items[mapping[0]] is found by that same key, so this in effect rejects only a
            // changed name that is already taken. Renaming "a" to "b" while "b" exists shows the
            // message, but keeping "a" as "a" passes.
            if (listViewMappings.Items.ContainsKey(mapping[0]) && listViewMappings.Items[mapping[0]].Name != oriKey) {
                MessageBox.Show("Mapping already exists.");
                return;
            }
            listViewMappings.BeginUpdate();
            listViewMappings.Items.RemoveByKey(oriKey);
            AddMapping2ListView(mapping);
            listViewMappings.EndUpdate();
        }
        /// <summary>
        /// mapping[0] is the name and becomes the item key; mapping[1] is the target shown in the
        /// second column.
        /// </summary>
        void AddMapping2ListView(string[] mapping) {
            // The ListViewItem constructor uses mapping[0] as the item text and the remaining
            // strings as subitems.
            ListViewItem item = new ListViewItem(mapping);
            // Setting Name makes the mapping name the key used by ContainsKey, RemoveByKey and the
            // key indexer.
            item.Name = mapping[0];
            if (!listViewMappings.Items.ContainsKey(mapping[0]))
                listViewMappings.Items.Add(item);
            else
                MessageBox.Show("Mapping already exists.");
        }
        /// <summary>
        /// Delete and Edit need a selection; New is always enabled.
        /// </summary>
        void UpdateButtonState() {
            bool hasSelection = listViewMappings.SelectedIndices.Count != 0;
            btnDeleteMapping.Enabled = hasSelection;
            btnModifyMapping.Enabled = hasSelection;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets up the layout and wires every event handler. The buttons are anchored bottom-right
        /// and the list fills its group box, so resizing the control keeps this arrangement.
        /// </summary>
        private void InitializeComponent() {
            this.btnModifyMapping = new System.Windows.Forms.Button();
            this.btnDeleteMapping = new System.Windows.Forms.Button();
            this.btnNewMapping = new System.Windows.Forms.Button();
            this.listViewMappings = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTarget = new System.Windows.Forms.ColumnHeader();
            this.groupBoxMappings = new System.Windows.Forms.GroupBox();
            this.groupBoxMappings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnModifyMapping
            // 
            this.btnModifyMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifyMapping.Location = new System.Drawing.Point(257, 221);
            this.btnModifyMapping.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnModifyMapping.Name = "btnModifyMapping";
            this.btnModifyMapping.Size = new System.Drawing.Size(75, 22);
            this.btnModifyMapping.TabIndex = 4;
            this.btnModifyMapping.Text = "&Edit";
            this.btnModifyMapping.UseVisualStyleBackColor = true;
            this.btnModifyMapping.Click += new System.EventHandler(this.btnModifyMapping_Click);
            // 
            // btnDeleteMapping
            // 
            this.btnDeleteMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteMapping.Location = new System.Drawing.Point(174, 221);
            this.btnDeleteMapping.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDeleteMapping.Name = "btnDeleteMapping";
            this.btnDeleteMapping.Size = new System.Drawing.Size(75, 22);
            this.btnDeleteMapping.TabIndex = 3;
            this.btnDeleteMapping.Text = "&Delete";
            this.btnDeleteMapping.UseVisualStyleBackColor = true;
            this.btnDeleteMapping.Click += new System.EventHandler(this.btnDeleteMapping_Click);
            // 
            // btnNewMapping
            // 
            this.btnNewMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewMapping.Location = new System.Drawing.Point(93, 221);
            this.btnNewMapping.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNewMapping.Name = "btnNewMapping";
            this.btnNewMapping.Size = new System.Drawing.Size(75, 22);
            this.btnNewMapping.TabIndex = 2;
            this.btnNewMapping.Text = "Ne&w";
            this.btnNewMapping.UseVisualStyleBackColor = true;
            this.btnNewMapping.Click += new System.EventHandler(this.btnNewMapping_Click);
            // 
            // listViewMappings
            // 
            this.listViewMappings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderTarget});
            this.listViewMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMappings.FullRowSelect = true;
            this.listViewMappings.Location = new System.Drawing.Point(3, 16);
            this.listViewMappings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listViewMappings.Name = "listViewMappings";
            this.listViewMappings.Size = new System.Drawing.Size(323, 192);
            this.listViewMappings.TabIndex = 1;
            this.listViewMappings.UseCompatibleStateImageBehavior = false;
            this.listViewMappings.View = System.Windows.Forms.View.Details;
            this.listViewMappings.SelectedIndexChanged += new System.EventHandler(this.listViewMappings_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 47;
            // 
            // columnHeaderTarget
            // 
            this.columnHeaderTarget.Text = "Target";
            this.columnHeaderTarget.Width = 276;
            // 
            // groupBoxMappings
            // 
            this.groupBoxMappings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMappings.Controls.Add(this.listViewMappings);
            this.groupBoxMappings.Location = new System.Drawing.Point(0, 3);
            this.groupBoxMappings.Name = "groupBoxMappings";
            this.groupBoxMappings.Size = new System.Drawing.Size(329, 211);
            this.groupBoxMappings.TabIndex = 5;
            this.groupBoxMappings.TabStop = false;
            this.groupBoxMappings.Text = "Registered &mappings:";
            // 
            // MappingSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMappings);
            this.Controls.Add(this.btnModifyMapping);
            this.Controls.Add(this.btnDeleteMapping);
            this.Controls.Add(this.btnNewMapping);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MappingSelector";
            this.Size = new System.Drawing.Size(332, 251);
            this.Load += new System.EventHandler(this.MappingSelector_Load);
            this.groupBoxMappings.ResumeLayout(false);
            this.ResumeLayout(false);


        }
    }
}
