/*
 * Sends the given subject and message to one address through MailSender, using a fixed sender.
 */
namespace ZentaNor.App_Code
{
    public static class MessagesMaster
    {
        public static void SendToEmail(string mail,string subject, string message)
        {
            MailSender ms = new MailSender("cl_reports@mailer.example", mail, "", "", subject, message);
            ms.SendMail();
        }
    }
}
