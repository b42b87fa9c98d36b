/*
 * Holds an ad's posting id with its view and manage links.
 */
namespace ZentaNor
{
	public class PostingInfo
	{
		private string _manageUrl;
		public string viewURL { get; set; }
		public string manageURL
		{
			get
			{
				// A null or empty stored link falls back to a link built from postingID.
				if (!string.IsNullOrEmpty(_manageUrl)) return _manageUrl;
				return "https://post.craigslist.org/manage/" + postingID;
			}
			set
			{
				_manageUrl = value;
			}
		}
		public string postingID { get; set; }

		/// <summary>
		/// Checks manageURL after its fallback.
		/// </summary>
		public bool IsEmpty()
		{
			return string.IsNullOrEmpty(postingID) || string.IsNullOrEmpty(manageURL) ||
				   string.IsNullOrEmpty(viewURL);
		}
	}
}
