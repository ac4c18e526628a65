/*
 * About dialog that, on Load, scales the application icon to 48×48 and lists each assembly loaded
 * in the app domain with its version, sorted by text. Clicking the link label opens the project's
 * web page. Layout and texts come from the form's resources through ApplyResources. btnOk is both
 * the accept and the cancel button and returns DialogResult.Cancel, so both Enter and Escape close
 * the dialog.
 */
using System;
using System.Windows.Forms;
using SmartStart.Resources;
using System.Reflection;
using System.Threading;
using SmartStart.Plugin.Interface;

namespace SmartStart.UI.Forms
{
    public class AboutBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button btnOk;
        private ListBox listBoxDlls;
        private LinkLabel linkLabelUrl;
        private PictureBox pictureBoxLogo;
        private Label label1;
        private Label lblAssembly;
        private TextBox textBox1;

        public AboutBox()
        {
            InitializeComponent();
        }

        private void AboutBox_Load(object sender, EventArgs e)
        {
            pictureBoxLogo.Image = new System.Drawing.Bitmap(Resource.Start.ToBitmap(), 48, 48);

            PopulateListBox();
        }

        private void PopulateListBox()
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName asmName = asm.GetName();

                // Cultures whose name starts with "zh" get a Chinese version label; every other
                // culture gets the English one.
                listBoxDlls.Items.Add(string.Format(Thread.CurrentThread.CurrentUICulture.Name.StartsWith(@"zh") ?
                    @"{0}, 版本号:{1}" :
                    @"{0}, Version:{1}", asmName.Name, asmName.Version));
            }

            // Setting Sorted after the items are added still sorts the existing items
            // alphabetically.
            listBoxDlls.Sorted = true;
        }

        private void linkLabelUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            StartProcessUtils.Start(@"http://project.example/ss");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's text, position and size are loaded from resources rather than set here,
        /// so the layout can differ by culture.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.btnOk = new Button();
            this.listBoxDlls = new ListBox();
            this.linkLabelUrl = new LinkLabel();
            this.pictureBoxLogo = new PictureBox();
            this.label1 = new Label();
            this.lblAssembly = new Label();
            this.textBox1 = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = DialogResult.Cancel;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // listBoxDlls
            // 
            resources.ApplyResources(this.listBoxDlls, "listBoxDlls");
            this.listBoxDlls.FormattingEnabled = true;
            this.listBoxDlls.Name = "listBoxDlls";
            // 
            // linkLabelUrl
            // 
            resources.ApplyResources(this.linkLabelUrl, "linkLabelUrl");
            this.linkLabelUrl.Name = "linkLabelUrl";
            this.linkLabelUrl.TabStop = true;
            this.linkLabelUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelUrl_LinkClicked);
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblAssembly
            // 
            resources.ApplyResources(this.lblAssembly, "lblAssembly");
            this.lblAssembly.Name = "lblAssembly";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblAssembly);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.linkLabelUrl);
            this.Controls.Add(this.listBoxDlls);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.AboutBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
