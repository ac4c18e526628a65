namespace SmartStart.Plugin.Shortcut
{
    partial class ShortcutFolderSelector
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnDeleteShortcutFolder = new System.Windows.Forms.Button();
            this.btnNewShortcutFolder = new System.Windows.Forms.Button();
            this.listBoxShortcutFolders = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDeleteShortcutFolder
            // 
            this.btnDeleteShortcutFolder.Enabled = false;
            this.btnDeleteShortcutFolder.Location = new System.Drawing.Point(255, 104);
            this.btnDeleteShortcutFolder.Name = "btnDeleteShortcutFolder";
            this.btnDeleteShortcutFolder.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteShortcutFolder.TabIndex = 25;
            this.btnDeleteShortcutFolder.Text = "Re&move";
            this.btnDeleteShortcutFolder.UseVisualStyleBackColor = true;
            this.btnDeleteShortcutFolder.Click += new System.EventHandler(this.btnDeleteShortcutFolder_Click);
            // 
            // btnNewShortcutFolder
            // 
            this.btnNewShortcutFolder.Location = new System.Drawing.Point(174, 104);
            this.btnNewShortcutFolder.Name = "btnNewShortcutFolder";
            this.btnNewShortcutFolder.Size = new System.Drawing.Size(75, 23);
            this.btnNewShortcutFolder.TabIndex = 24;
            this.btnNewShortcutFolder.Text = "&Add";
            this.btnNewShortcutFolder.UseVisualStyleBackColor = true;
            this.btnNewShortcutFolder.Click += new System.EventHandler(this.btnNewShortcutFolder_Click);
            // 
            // listBoxShortcutFolders
            // 
            this.listBoxShortcutFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxShortcutFolders.Location = new System.Drawing.Point(0, 18);
            this.listBoxShortcutFolders.Name = "listBoxShortcutFolders";
            this.listBoxShortcutFolders.Size = new System.Drawing.Size(330, 82);
            this.listBoxShortcutFolders.TabIndex = 23;
            this.listBoxShortcutFolders.SelectedIndexChanged += new System.EventHandler(this.listBoxShortcutFolders_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(-3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(254, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Registered &folder where shortcut files will be seeked:";
            // 
            // ShortcutFolderSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDeleteShortcutFolder);
            this.Controls.Add(this.btnNewShortcutFolder);
            this.Controls.Add(this.listBoxShortcutFolders);
            this.Controls.Add(this.label7);
            this.Name = "ShortcutFolderSelector";
            this.Size = new System.Drawing.Size(332, 129);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnDeleteShortcutFolder;
        private System.Windows.Forms.Button btnNewShortcutFolder;
        private System.Windows.Forms.ListBox listBoxShortcutFolders;
        private System.Windows.Forms.Label label7;
    }
}
