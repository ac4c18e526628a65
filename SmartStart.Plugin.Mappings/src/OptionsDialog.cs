using System;
using System.Windows.Forms;

namespace SmartStart.Plugin.Mappings {
    /// <summary>
    /// Lists the mappings in a MappingSelector; only OK stores them, Cancel drops every edit.
    /// </summary>
    public class OptionsDialog : Form {

        private MappingSelector mappingSelector;
        private Button buttonOK;
        private Button buttonCancel;
        public OptionsDialog() {
            InitializeComponent();
        }

        private void OptionsDialog_Load(object sender, EventArgs e) {
            mappingSelector.LoadMappings(Settings.Mappings);
        }
        private void buttonOK_Click(object sender, EventArgs e) {
            Settings.Mappings = mappingSelector.GetCommaSplitMappings();
            Settings.Save();
            Close();
        }
        private void buttonCancel_Click(object sender, EventArgs e) {
            Close();
        }
        private void InitializeComponent() {
            this.mappingSelector = new SmartStart.Plugin.Mappings.MappingSelector();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mappingSelector
            // 
            this.mappingSelector.Location = new System.Drawing.Point(12, 12);
            this.mappingSelector.Name = "mappingSelector";
            this.mappingSelector.Size = new System.Drawing.Size(332, 251);
            this.mappingSelector.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(188, 269);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(269, 269);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // OptionsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(354, 301);
            this.Controls.Add(this.mappingSelector);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OptionsDialog";
            this.Load += new System.EventHandler(this.OptionsDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
