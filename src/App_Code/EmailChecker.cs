/*
 * Reads the posting account's mailbox over POP3 for the classifieds site's confirmation mail of a
 * vehicle: the newest message whose subject holds the vehicle's full title, and in its text the
 * link to the site's posting pages.
 */
using System;
using System.Text.RegularExpressions;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;

namespace ZentaNor.App_Code
{
    static class EmailChecker
    {
        static readonly Regex confirmLink = new Regex(@"https?://post\.craigslist\.org/[^\s""'<>]+", RegexOptions.IgnoreCase);

        /// <summary>
        /// The confirmation link, or null when no such mail is found or the mailbox can't be read.
        /// With deleteMessage the mail the link came from is deleted.
        /// </summary>
        public static string getConfirmUrlForVehicle(string pop3Server, string pop3Port, string email, string password, Vehicle vehicle, bool deleteMessage)
        {
            try
            {
                using (Pop3Client client = new Pop3Client())
                {
                    client.Connect(pop3Server, int.Parse(pop3Port), SecureSocketOptions.Auto);
                    client.Authenticate(email, password);
                    string link = null;
                    for (int i = client.Count - 1; i >= 0 && link == null; i--)
                    {
                        MimeMessage message = client.GetMessage(i);
                        if (message.Subject == null || message.Subject.IndexOf(vehicle.title_full, StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            continue;
                        }
                        Match match = confirmLink.Match((message.TextBody ?? "") + " " + (message.HtmlBody ?? ""));
                        if (match.Success)
                        {
                            link = System.Net.WebUtility.HtmlDecode(match.Value);
                            if (deleteMessage)
                            {
                                client.DeleteMessage(i);
                            }
                        }
                    }
                    client.Disconnect(true);
                    return link;
                }
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                return null;
            }
        }
    }
}
