/*
 * Loads the stored settings into the controls when the dialog opens and writes them back on OK.
 * btnOk_Click copies every control into Settings and saves, then applies the auto-run choice and
 * TopMost to the running bar before closing with OK. Cancel closes without touching Settings.
 */
using System;
using System.Windows.Forms;
using Velvino.Util;

namespace SmartStart.UI.Forms
{
    /// <summary>
    /// Edits the bar's settings; OK saves them and returns DialogResult.OK, Cancel changes nothing.
    /// </summary>
    public class SettingsForm : Form
    {
        private CheckBox chkTopMost;
        private CheckBox chkAutoRun;
        private CheckBox chkEnableLogging;
        private NumericUpDown numShowResultCount;
        private NumericUpDown numOpacity;
        private NumericUpDown numDelay;
        private TextBox txtHotkey;
        private Button btnOk;
        private Button btnCancel;

        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bar that the saved TopMost applies to at once.
        /// </summary>
        public MainForm MainForm { get; set; }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            chkTopMost.Checked = Settings.TopMost;
            chkAutoRun.Checked = Settings.AutoRun;
            chkEnableLogging.Checked = Settings.EnableLogging;
            // A stored value outside a control's Minimum to Maximum range (1 to 50 here, 0 to 100
            // for opacity, 0 to 5 for delay) makes the NumericUpDown Value setter throw.
            numShowResultCount.Value = Settings.ShowResultCount;
            numOpacity.Value = Settings.Opacity;
            numDelay.Value = Settings.Delay;
            txtHotkey.Text = Settings.Hotkey;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Settings.TopMost = chkTopMost.Checked;
            Settings.AutoRun = chkAutoRun.Checked;
            Settings.EnableLogging = chkEnableLogging.Checked;
            Settings.ShowResultCount = (int)numShowResultCount.Value;
            Settings.Opacity = (int)numOpacity.Value;
            Settings.Delay = (int)numDelay.Value;
            Settings.Hotkey = txtHotkey.Text.Trim();
            Settings.Save();

            AutoRunManagement.Manage(Consts.AppName, Settings.AutoRun);
            // MainForm may be left unset by the caller, so the bar is updated at once only when it
            // was set.
            if (MainForm != null)
            {
                MainForm.TopMost = Settings.TopMost;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            chkTopMost = new CheckBox { Text = "Always on &top", Location = new System.Drawing.Point(12, 12), AutoSize = true };
            chkAutoRun = new CheckBox { Text = "Start with the &computer", Location = new System.Drawing.Point(12, 36), AutoSize = true };
            chkEnableLogging = new CheckBox { Text = "&Log errors and send them on exit", Location = new System.Drawing.Point(12, 60), AutoSize = true };
            numShowResultCount = new NumericUpDown { Location = new System.Drawing.Point(200, 88), Width = 60, Minimum = 1, Maximum = 50 };
            numOpacity = new NumericUpDown { Location = new System.Drawing.Point(200, 116), Width = 60, Minimum = 0, Maximum = 100 };
            numDelay = new NumericUpDown { Location = new System.Drawing.Point(200, 144), Width = 60, Minimum = 0, Maximum = 5 };
            txtHotkey = new TextBox { Location = new System.Drawing.Point(200, 172), Width = 100 };
            btnOk = new Button { Text = "&OK", Location = new System.Drawing.Point(144, 210) };
            btnCancel = new Button { Text = "&Cancel", Location = new System.Drawing.Point(225, 210), DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);

            Controls.AddRange(new Control[]
            {
                chkTopMost, chkAutoRun, chkEnableLogging,
                new Label { Text = "Results per page:", Location = new System.Drawing.Point(12, 90), AutoSize = true },
                numShowResultCount,
                new Label { Text = "Transparency when inactive (%):", Location = new System.Drawing.Point(12, 118), AutoSize = true },
                numOpacity,
                new Label { Text = "Delay before the list shows (s):", Location = new System.Drawing.Point(12, 146), AutoSize = true },
                numDelay,
                new Label { Text = "Hotkey (Modifier+Key):", Location = new System.Drawing.Point(12, 174), AutoSize = true },
                txtHotkey, btnOk, btnCancel
            });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(312, 245);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SmartStart Settings";
            Load += new EventHandler(SettingsForm_Load);
        }
    }
}
