/*
 * Holds one row of the listing report as public fields. Text fields cover the post's link,
 * identifiers, status, dates, price and traffic figures, and four boolean flags are named edit,
 * delete, renew and repost.
 */
namespace ZentaNor.App_Code
{
    public class ReportItem
    {
        /// <summary>
        /// All text fields start as empty strings rather than null, so consumers can read or
        /// compare them without null checks.
        /// </summary>
        public string link = string.Empty;
        public string car_id = string.Empty;
        public string status = string.Empty;
        public string title = string.Empty;
        public string region_abb = string.Empty;
        public string post_date = string.Empty;
        public string renew_date = string.Empty;
        public string post_id = string.Empty;
        public string post_type = string.Empty;
        public string can_renew = string.Empty;
        public string price = string.Empty;
        public string ahref = string.Empty;
        public string click_through_ratio = string.Empty;
        public string leads_generate = string.Empty;
        public string bounce_rate = string.Empty;
        public string clicks = string.Empty;
        public string views = string.Empty;
        public string conversion_ratio = string.Empty;

        /// <summary>
        /// The four flags start false and are plain public fields that any caller may set.
        /// </summary>
        public bool edit = false;
        public bool delete = false;
        public bool renew = false;
        public bool repost = false;

        /// <summary>
        /// Reassigns the same defaults the field initializers already set, so a new item always has
        /// empty text and all four flags false.
        /// </summary>
        public ReportItem()
        {
            this.link = string.Empty;
            this.car_id = string.Empty;
            this.status = string.Empty;
            this.title = string.Empty;
            this.region_abb = string.Empty;
            this.post_date = string.Empty;
            this.renew_date = string.Empty;
            this.post_id = string.Empty;
            this.post_type = string.Empty;
            this.can_renew = string.Empty;
            this.price = string.Empty;
            this.ahref = string.Empty;
            this.click_through_ratio = string.Empty;
            this.leads_generate = string.Empty;
            this.bounce_rate = string.Empty;
            this.clicks = string.Empty;
            this.views = string.Empty;
            this.conversion_ratio = string.Empty;

            this.edit = false;
            this.delete = false;
            this.renew = false;
            this.repost = false;
        }
    }
}
