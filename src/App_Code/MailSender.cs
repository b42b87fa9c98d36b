/*
 * Sends one HTML mail through the SMTP server set in the appSettings of App.config (SmtpHost,
 * SmtpPort, SmtpUser, SmtpPassword, SmtpSsl). Addresses may be lists separated by ',' or ';'.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace ZentaNor.App_Code
{
    public class MailSender
    {
        private string from, to, cc, bcc, subject, body;

        public MailSender(string from, string to, string cc, string bcc, string subject, string body)
        {
            this.from = from;
            this.to = to;
            this.cc = cc;
            this.bcc = bcc;
            this.subject = subject;
            this.body = body;
        }

        /// <summary>
        /// False, with the error logged, when the mail could not be sent.
        /// </summary>
        public bool SendMail()
        {
            try
            {
                // A missing or malformed SmtpPort or SmtpSsl makes int.Parse or bool.Parse throw,
                // and the catch below turns that into a false result.
                NameValueCollection settings = ConfigurationManager.AppSettings;
                using (MailMessage message = new MailMessage())
                using (SmtpClient client = new SmtpClient(settings["SmtpHost"], int.Parse(settings["SmtpPort"])))
                {
                    message.From = new MailAddress(from);
                    message.To.Add(to.Replace(';', ','));
                    // Blank cc or bcc is skipped, since adding an empty address list throws.
                    if (!string.IsNullOrWhiteSpace(cc))
                    {
                        message.CC.Add(cc.Replace(';', ','));
                    }
                    if (!string.IsNullOrWhiteSpace(bcc))
                    {
                        message.Bcc.Add(bcc.Replace(';', ','));
                    }
                    message.Subject = subject;
                    message.SubjectEncoding = Encoding.UTF8;
                    message.Body = body;
                    message.BodyEncoding = Encoding.UTF8;
                    message.IsBodyHtml = true;

                    client.EnableSsl = bool.Parse(settings["SmtpSsl"]);
                    // Without SmtpUser no credentials are set, and SmtpPassword is read only when
                    // a user is given.
                    if (!string.IsNullOrEmpty(settings["SmtpUser"]))
                    {
                        client.Credentials = new NetworkCredential(settings["SmtpUser"], settings["SmtpPassword"]);
                    }
                    client.Send(message);
                }
                // True only once Send returned without throwing, meaning the server accepted the
                // mail, not that it was delivered.
                return true;
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                return false;
            }
        }
    }
}
