/*
 * Downloads card and contact details for a vehicle from the given domain's exchange API and parses
 * the ccinfo XML element into the fields.
 */
using System.Xml;

namespace ZentaNor.App_Code
{
    class PostingCCInfo
    {        
            public string cardNumber;
            public string cvNumber;
            public string expMonth;
            public string expYear;
            public string cardFirstName;
            public string cardLastName;
            public string cardAddress;
            public string cardCity;
            public string cardState;
            public string cardPostal;
            public string cardCountry;
            public string contactName;
            public string contactPhone;
            public string contactEmail;
        public static PostingCCInfo LoadCCInfo(string domain, string userName, string pass, string vehicleID)
        {
            PostingCCInfo pcci = new PostingCCInfo();

            // userName and pass are URL-encoded; domain and vehicleID are inserted as given, and
            // the request uses plain http.
            string url = @"http://" + domain + @"/dms/exchange/api/craigslist/ccinfo/?domain=" + domain +
                        @"&login=" + System.Web.HttpUtility.UrlEncode(userName) + @"&pass=" + System.Web.HttpUtility.UrlEncode(pass) + @"&vehicle_id=" + vehicleID;

            WebClientEx wc = new WebClientEx();
            // Download errors are not caught here and reach the caller.
            string data = wc.DownloadString(url);

            // A blank response returns an object whose fields are all null. A response that fails
            // to parse or lacks any listed element returns null instead.
            if(!string.IsNullOrWhiteSpace(data) && !string.IsNullOrEmpty(data))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(data);
                    XmlNode xc = doc.SelectSingleNode("/ccinfo");

                    pcci.cardNumber = xc.SelectSingleNode("cardNumber").InnerText;
                    pcci.cvNumber = xc.SelectSingleNode("cvNumber").InnerText;
                    pcci.expMonth = xc.SelectSingleNode("expMonth").InnerText;
                    pcci.expYear = xc.SelectSingleNode("expYear").InnerText;
                    // Apostrophes are stripped from the name, city, state, country and contact
                    // fields, but not from the number, expiry, address or postal fields.
                    pcci.cardFirstName = xc.SelectSingleNode("cardFirstName").InnerText.Replace("'", "");
                    pcci.cardLastName = xc.SelectSingleNode("cardLastName").InnerText.Replace("'", "");
                    pcci.cardAddress = xc.SelectSingleNode("cardAddress").InnerText;
                    pcci.cardCity = xc.SelectSingleNode("cardCity").InnerText.Replace("'", "");
                    pcci.cardState = xc.SelectSingleNode("cardState").InnerText.Replace("'", "");
                    pcci.cardPostal = xc.SelectSingleNode("cardPostal").InnerText;
                    pcci.cardCountry = xc.SelectSingleNode("cardCountry").InnerText.Replace("'", "");
                    pcci.contactName = xc.SelectSingleNode("contactName").InnerText.Replace("'", "");
                    pcci.contactPhone = xc.SelectSingleNode("contactPhone").InnerText.Replace("'", "");
                    pcci.contactEmail = xc.SelectSingleNode("contactEmail").InnerText.Replace("'", "");
                }
                catch (System.Exception) { pcci = null; }
            }
            return pcci;
        }
    }
}
