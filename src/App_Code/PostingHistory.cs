/*
 * Holds the details of one posted ad, reports them to a remote endpoint on the dealer's domain,
 * and fetches per-vehicle statistics back from that endpoint. RegisterPost turns the public fields
 * into query parameters on a GET URL. sendRegistration sends it and reads a JSON reply into a
 * PostRegistrationResult, and the outcome and URL are then written to the post history log.
 * GetStatistics builds its own request from a profile and report items, and turns each vehicle
 * element of the XML reply into a PostingHistory whose statistic fields it sets directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace ZentaNor.App_Code
{
    public class PostingHistory
    {
        public string clAdTitle;
        public string profileName;
        public string clAccountId;
        public string vehicleID;
        public string clAccountInfo;
        public string regionID;
        public string regionName;
        public string templateName;
        public string ipAddress;
        public string categoryName;
        /// <summary>
        /// clPostID, clManageUrl and clViewUrl are not constructor arguments; the full constructor
        /// copies them from the PostingInfo.
        /// </summary>
        public string clPostID;
        public string clPaymentId;
        public string clManageUrl;
        public string clViewUrl;
        public string clEmailUrl;

        /// <summary>
        /// The statistics are kept as raw text from the XML reply and have only getters, so only
        /// GetStatistics inside this class fills them.
        /// </summary>
        private string bounce_rate;
        private string conversion_ratio;
        private string clicks;
        private string leads_generated;

        /// <summary>
        /// Kept so RegisterPost can hand it to the post history log; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private PostingInfo postingInfo;

        public string Bounce_rate
        {
            get { return bounce_rate; }
        }

        public string Conversion_ratio
        {
            get { return conversion_ratio; }
        }

        public string Clicks
        {
            get { return clicks; }
        }

        public string Leads_generated
        {
            get { return leads_generated; }
        }

        /// <summary>
        /// GetStatistics uses this and fills only vehicleID, clPostID and the four statistic
        /// fields, so every other field stays null.
        /// </summary>
        public PostingHistory()
        {

        }

        /// <summary>
        /// postingInfo must not be null, because its postingID, manageURL and viewURL are read
        /// here.
        /// </summary>
        public PostingHistory(string clAdTitle, string profileName, string clAccountId, string vehicleID, string clAccountInfo, string regionID, string regionName, string templateName, string ipAddress, string categoryName, string clPaymentId, string clEmailUrl, PostingInfo postingInfo)
        {
            this.clAdTitle = clAdTitle;
            this.profileName = profileName;
            this.clAccountId = clAccountId;
            this.vehicleID = vehicleID;
            this.clAccountInfo = clAccountInfo;
            this.regionID = regionID;
            this.regionName = regionName;
            this.templateName = templateName;
            this.ipAddress = ipAddress;
            this.categoryName = categoryName;
            this.clPostID = postingInfo.postingID;
            this.clPaymentId = clPaymentId;
            this.clManageUrl = postingInfo.manageURL;
            this.clViewUrl = postingInfo.viewURL;
            this.clEmailUrl = clEmailUrl;
            this.postingInfo = postingInfo;
        }

        public PostRegistrationResult RegisterPost(string domain, string login, string pass)
        {
            // ParseQueryString on an empty string yields an empty, writable NameValueCollection,
            // which keeps keys in the order they are first set below.
            System.Collections.Specialized.NameValueCollection postData = System.Web.HttpUtility.ParseQueryString(string.Empty);

            postData["cl_ad_title"] = this.clAdTitle;
            postData["profile_name"] = this.profileName;
            postData["cl_account_id"] = this.clAccountId;

            postData["vehicle_id"] = this.vehicleID;
            postData["cl_account_info"] = this.clAccountInfo;
            postData["region_id"] = this.regionID;

            postData["region_name"] = this.regionName;
            postData["template_name"] = this.templateName;

            postData["category_name"] = this.categoryName;
            postData["ip_address"] = this.ipAddress;

            postData["cl_post_id"] = this.clPostID;
            postData["cl_payment_id"] = this.clPaymentId;
            postData["cl_manage_url"] = this.clManageUrl;
            postData["cl_view_url"] = this.clViewUrl;
            postData["cl_email_url"] = this.clEmailUrl;

            // domain goes unencoded into both the host and the domain parameter, while login and
            // pass are URL-encoded; a login of "a b" is sent as login=a+b.
            StringBuilder builder = new StringBuilder("http://").Append(domain)
                .Append("/dms/exchange/api/craigslist/registerpost/?domain=").Append(domain)
                .Append("&login=").Append(System.Web.HttpUtility.UrlEncode(login)).Append("&pass=").Append(System.Web.HttpUtility.UrlEncode(pass));

            // Each value is URL-encoded. A null field encodes to null, which StringBuilder appends
            // as nothing, so that parameter is sent as just "key=".
            foreach (var key in postData.Keys)
            {
                string param = key.ToString();
                builder.Append("&").Append(param).Append("=").Append(System.Web.HttpUtility.UrlEncode(postData[param]));
            }

            var requestUrl = builder.ToString();

 
            // The history entry is written whatever the outcome, with the success flag and the
            // full request URL.
            PostRegistrationResult result = sendRegistration(requestUrl);
            LogController.AddPostHistory(result.Result, this.vehicleID, this.clPaymentId, this.postingInfo, requestUrl);

            return result;
        }

        /// <summary>
        /// Result stays false and Error stays empty unless the reply is JSON carrying a true
        /// isComplete. A WebException is logged and swallowed, so a network failure returns a
        /// failed result instead of throwing. Other exceptions, such as one from a reply with no
        /// isComplete key, reach the caller.
        /// </summary>
        private PostRegistrationResult sendRegistration(string requestUrl)
        {
            PostRegistrationResult result = new PostRegistrationResult();

            var response = string.Empty;
            string resultText = string.Empty;
            try
            {
                WebClientEx wb = new WebClientEx();
                response = wb.DownloadString(requestUrl);
                

                // Only a content type containing text/json is parsed; any other reply leaves the
                // result at its defaults.
                if (wb.ResponseHeaders["content-type"].IndexOf("text/json") > -1)
                {
                    //parse json
                    var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                    var data = (Dictionary<string, object>)ser.DeserializeObject(response);
                    Console.WriteLine(data);

                    bool isComplete = false;
                    // A JSON true deserializes to a bool whose text is "True"; lowercased, it
                    // parses as true. Anything that does not parse leaves isComplete false.
                    bool.TryParse(data["isComplete"].ToString().ToLower(), out isComplete);

                    try
                    {
                        // errorMessage is optional and is returned even when isComplete is true. A
                        // null value makes ToString throw, and the catch turns that into an empty
                        // error text.
                        if(data.ContainsKey("errorMessage"))
                        {
                            resultText = data["errorMessage"].ToString();
                        }
                    }
                    catch (System.Exception)
                    {
                        resultText = string.Empty;
                    }

                    if (isComplete)
                    {
                        result.Result = true;
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                LogController.AddError(ex);
            }

            result.Error = resultText;
            return result;
        }

        /// <summary>
        /// Result is true only for a completed registration; Error carries the server's
        /// errorMessage, or is empty.
        /// </summary>
        public class PostRegistrationResult
        {
            public bool Result { get; set; }
            public string Error { get; set; }
        }

        /// <summary>
        /// Each report item's post_id is joined with commas, so ids 11, 12 and 13 give
        /// &amp;post_ids=11,12,13. Any exception, including a vehicle lacking one of the child
        /// elements, is logged, and the items built before it are still returned.
        /// </summary>
        public static List<PostingHistory> GetStatistics(PostingProfile profile, List<ReportItem> reportItems)
        {
            string requestURL = DomainPostingInfo.DmsUrl("getstatistic", profile);
            requestURL += "&post_ids=" + string.Join(",", reportItems.Select(item => item.post_id).ToArray());
 
            List<PostingHistory> resultList = new List<PostingHistory>();
            try
            {
          
                WebClientEx wb = new WebClientEx();
                string response = wb.DownloadString(requestURL);
                XmlDocument xml = new XmlDocument();

                if (response != "ConnectFailure")
                {
                    
                    xml.LoadXml(response);

                    if (response != "" && response != "Authorization failure")
                    {
                        // Each vehicle element under the _vehiclesList root becomes one item, and
                        // its id child fills vehicleID.
                        foreach (XmlNode node in xml.SelectNodes("_vehiclesList/vehicle"))
                        {
                            PostingHistory item = new PostingHistory();
                            item.vehicleID = node.SelectSingleNode("id").InnerText;
                            item.clPostID = node.SelectSingleNode("cl_post_id").InnerText;
                            item.bounce_rate = node.SelectSingleNode("bounce_rate").InnerText;
                            item.conversion_ratio = node.SelectSingleNode("conversion_ratio").InnerText;
                            item.clicks = node.SelectSingleNode("clicks").InnerText;
                            item.leads_generated = node.SelectSingleNode("leads_generated").InnerText;
                            resultList.Add(item);
                        }
                    }
                }
                
           }
            catch (Exception ex)
            {
                LogController.AddError(ex);
            }

            return resultList;
        }
    }

}
