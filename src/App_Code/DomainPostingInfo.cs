/*
 * The dealer domain's posting settings kept by the DMS. getdomaininfo answers
 * <domaininfo><notification_email>a@b.c</notification_email><monthly_limit>300</monthly_limit></domaininfo>,
 * and <error>Authorization failure</error> for a wrong login; setdomaininfo takes the same two values
 * as query parameters notification_email and monthly_limit and answers the same way.
 */
using System.Web;
using System.Xml;

namespace ZentaNor.App_Code
{
    class DomainPostingInfo
    {
        public string NotificationEmail;
        public int MounthlyLimit;

        /// <summary>
        /// The address of a DMS call for the dealer of the profile.
        /// </summary>
        internal static string DmsUrl(string name, PostingProfile profile)
        {
            return @"http://" + profile.sDomen + @"/dms/exchange/api/craigslist/" + name + @"/?domain=" + profile.sDomen +
                @"&login=" + HttpUtility.UrlEncode(profile.sUser) + @"&pass=" + HttpUtility.UrlEncode(profile.sPass);
        }

        /// <summary>
        /// Null when the DMS refuses the login.
        /// </summary>
        public static DomainPostingInfo LoadDomainPostingInfo(PostingProfile profile)
        {
            XmlNode node = Request(DmsUrl("getdomaininfo", profile));
            if (node == null)
            {
                return null;
            }
            DomainPostingInfo info = new DomainPostingInfo();
            info.NotificationEmail = node.SelectSingleNode("notification_email").InnerText;
            info.MounthlyLimit = int.Parse(node.SelectSingleNode("monthly_limit").InnerText);
            return info;
        }

        public static void SendDomainPostingInfo(PostingProfile profile)
        {
            string url = DmsUrl("setdomaininfo", profile) + @"&notification_email=" + HttpUtility.UrlEncode(profile.Email) +
                @"&monthly_limit=" + profile.MonthlyLimit;
            if (Request(url) == null)
            {
                LogController.AddError("Domain posting info was not saved for " + profile.sUser + " on " + profile.sDomen);
            }
        }

        /// <summary>
        /// The domaininfo node of the answer, null for a refusal.
        /// </summary>
        static XmlNode Request(string url)
        {
            WebClientEx wc = new WebClientEx();
            string data = wc.DownloadString(url);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(data);
            return doc.SelectSingleNode("/domaininfo");
        }
    }
}
