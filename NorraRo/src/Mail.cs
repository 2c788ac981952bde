using System;
using System.Net;
using System.Net.Mail;
using System.Threading;

namespace NorraRo
{
    /// <summary>
    /// Sends order mails through the SMTP server named by the settings SmtpServer (empty: localhost),
    /// SmtpPort (0: 25), SmtpUser and SmtpPassword. The sender is the restaurant e-mail, or else the
    /// first recipient.
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// The mail goes out on its own thread, so a slow or missing server does not hold up the order
        /// screen; a failure is written to the warning log.
        /// </summary>
        public void send(string[] to, string subject, string htmlBody)
        {
            MailMessage msg = new MailMessage();
            foreach (string addr in to) msg.To.Add(addr.Trim());
            msg.From = new MailAddress((CNN.email ?? "").Trim().Length > 0 ? CNN.email.Trim() : to[0].Trim());
            msg.Subject = subject;
            msg.Body = htmlBody;
            msg.IsBodyHtml = true;
            SmtpClient smtp = new SmtpClient(CNN.config("SmtpServer").Length > 0 ? CNN.config("SmtpServer") : "localhost",
                CNN.intConfig("SmtpPort") > 0 ? CNN.intConfig("SmtpPort") : 25);
            if (CNN.config("SmtpUser").Length > 0)
                smtp.Credentials = new NetworkCredential(CNN.config("SmtpUser"), CNN.config("SmtpPassword"));
            new Thread(delegate()
            {
                try { smtp.Send(msg); }
                catch (Exception ex) { GlobalFunctions.WriteWarningLog("Mail: " + ex.Message); }
                finally { msg.Dispose(); }
            }).Start();
        }
    }
}
