/*
 * Mails the body to a fixed local recipient under the subject "SmartStart " plus the enum's name,
 * e.g. "SmartStart Feedback". SmtpClient errors reach the caller, and the message and client are
 * disposed either way.
 */
using System.Net.Mail;

namespace SmartStart.Util
{
    public enum MailSubjectType
    {
        Logging,
        Feedback
    }

    /// <summary>
    /// Sends mail through the server and sender set in SmartStart.exe.config (system.net/mailSettings).
    /// </summary>
    public static class MailUtils
    {
        private const string Recipient = "smartstart@localhost";

        public static void Send(MailSubjectType subject, string body)
        {
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient())
            {
                message.To.Add(Recipient);
                message.Subject = string.Format("SmartStart {0}", subject);
                message.Body = body;
                client.Send(message);
            }
        }
    }
}
