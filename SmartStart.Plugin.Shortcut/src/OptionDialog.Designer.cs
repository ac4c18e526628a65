namespace SmartStart.Plugin.Shortcut
{
    partial class OptionDialog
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
            this.groupBoxShortcuts = new System.Windows.Forms.GroupBox();
            this.textBoxExtensions = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxIncludeDesktop = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeFavorites = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeStartMenu = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeQuickLaunch = new System.Windows.Forms.CheckBox();
            this.shortcutFolderSelector = new SmartStart.Plugin.Shortcut.ShortcutFolderSelector();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxShortcuts.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxShortcuts
            // 
            this.groupBoxShortcuts.Controls.Add(this.textBoxExtensions);
            this.groupBoxShortcuts.Controls.Add(this.label2);
            this.groupBoxShortcuts.Controls.Add(this.checkBoxIncludeDesktop);
            this.groupBoxShortcuts.Controls.Add(this.checkBoxIncludeFavorites);
            this.groupBoxShortcuts.Controls.Add(this.checkBoxIncludeStartMenu);
            this.groupBoxShortcuts.Controls.Add(this.checkBoxIncludeQuickLaunch);
            this.groupBoxShortcuts.Location = new System.Drawing.Point(14, 157);
            this.groupBoxShortcuts.Name = "groupBoxShortcuts";
            this.groupBoxShortcuts.Size = new System.Drawing.Size(330, 183);
            this.groupBoxShortcuts.TabIndex = 2;
            this.groupBoxShortcuts.TabStop = false;
            this.groupBoxShortcuts.Text = "Shortcuts";
            // 
            // textBoxExtensions
            // 
            this.textBoxExtensions.Location = new System.Drawing.Point(21, 141);
            this.textBoxExtensions.Name = "textBoxExtensions";
            this.textBoxExtensions.Size = new System.Drawing.Size(288, 20);
            this.textBoxExtensions.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 125);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Valid target application file-extentions:";
            // 
            // checkBoxIncludeDesktop
            // 
            this.checkBoxIncludeDesktop.AutoSize = true;
            this.checkBoxIncludeDesktop.Checked = true;
            this.checkBoxIncludeDesktop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeDesktop.Location = new System.Drawing.Point(21, 65);
            this.checkBoxIncludeDesktop.Name = "checkBoxIncludeDesktop";
            this.checkBoxIncludeDesktop.Size = new System.Drawing.Size(108, 17);
            this.checkBoxIncludeDesktop.TabIndex = 2;
            this.checkBoxIncludeDesktop.Text = "Include 'Desktop'";
            this.checkBoxIncludeDesktop.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludeFavorites
            // 
            this.checkBoxIncludeFavorites.AutoSize = true;
            this.checkBoxIncludeFavorites.Checked = true;
            this.checkBoxIncludeFavorites.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeFavorites.Location = new System.Drawing.Point(21, 88);
            this.checkBoxIncludeFavorites.Name = "checkBoxIncludeFavorites";
            this.checkBoxIncludeFavorites.Size = new System.Drawing.Size(114, 17);
            this.checkBoxIncludeFavorites.TabIndex = 3;
            this.checkBoxIncludeFavorites.Text = "Include IE Favority";
            this.checkBoxIncludeFavorites.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludeStartMenu
            // 
            this.checkBoxIncludeStartMenu.AutoSize = true;
            this.checkBoxIncludeStartMenu.Checked = true;
            this.checkBoxIncludeStartMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeStartMenu.Location = new System.Drawing.Point(21, 19);
            this.checkBoxIncludeStartMenu.Name = "checkBoxIncludeStartMenu";
            this.checkBoxIncludeStartMenu.Size = new System.Drawing.Size(129, 17);
            this.checkBoxIncludeStartMenu.TabIndex = 0;
            this.checkBoxIncludeStartMenu.Text = "Include 'All Programs' ";
            this.checkBoxIncludeStartMenu.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludeQuickLaunch
            // 
            this.checkBoxIncludeQuickLaunch.AutoSize = true;
            this.checkBoxIncludeQuickLaunch.Checked = true;
            this.checkBoxIncludeQuickLaunch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeQuickLaunch.Location = new System.Drawing.Point(21, 42);
            this.checkBoxIncludeQuickLaunch.Name = "checkBoxIncludeQuickLaunch";
            this.checkBoxIncludeQuickLaunch.Size = new System.Drawing.Size(135, 17);
            this.checkBoxIncludeQuickLaunch.TabIndex = 1;
            this.checkBoxIncludeQuickLaunch.Text = "Include 'Quick Launch'";
            this.checkBoxIncludeQuickLaunch.UseVisualStyleBackColor = true;
            // 
            // shortcutFolderSelector
            // 
            this.shortcutFolderSelector.Location = new System.Drawing.Point(12, 12);
            this.shortcutFolderSelector.Name = "shortcutFolderSelector";
            this.shortcutFolderSelector.Size = new System.Drawing.Size(332, 129);
            this.shortcutFolderSelector.TabIndex = 3;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(188, 346);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(269, 346);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // OptionDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(354, 378);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxShortcuts);
            this.Controls.Add(this.shortcutFolderSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OptionDialog";
            this.Load += new System.EventHandler(this.OptionDialog_Load);
            this.groupBoxShortcuts.ResumeLayout(false);
            this.groupBoxShortcuts.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxShortcuts;
        private System.Windows.Forms.TextBox textBoxExtensions;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxIncludeDesktop;
        private System.Windows.Forms.CheckBox checkBoxIncludeFavorites;
        private System.Windows.Forms.CheckBox checkBoxIncludeStartMenu;
        private System.Windows.Forms.CheckBox checkBoxIncludeQuickLaunch;
        private ShortcutFolderSelector shortcutFolderSelector;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
