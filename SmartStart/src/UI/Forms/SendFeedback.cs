/*
 * A fixed dialog that mails the typed text as feedback. Send closes it with OK only when mailing
 * succeeds; a failure shows the error and leaves the dialog open with the text kept.
 */
using System;
using System.Windows.Forms;
using SmartStart.Util;

namespace SmartStart.UI.Forms
{
    /// <summary>
    /// Sends the typed text as feedback mail.
    /// </summary>
    public class SendFeedback : Form
    {
        private TextBox txtFeedback;
        private Button btnSend;
        private Button btnCancel;

        public SendFeedback()
        {
            InitializeComponent();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                MailUtils.Send(MailSubjectType.Feedback, txtFeedback.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Sending feedback failed. \r\n{0}", ex.Message));
            }
        }

        private void InitializeComponent()
        {
            txtFeedback = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 180) };
            btnSend = new Button { Text = "&Send", Location = new System.Drawing.Point(216, 202) };
            btnCancel = new Button { Text = "&Cancel", Location = new System.Drawing.Point(297, 202), DialogResult = DialogResult.Cancel };
            btnSend.Click += new EventHandler(btnSend_Click);

            Controls.AddRange(new Control[] { txtFeedback, btnSend, btnCancel });
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(384, 237);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Send feedback";
        }
    }
}
