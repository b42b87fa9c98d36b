/*
 * Reads classified-site HTML. For the account page, getTrCollection picks the posting rows,
 * getMaxDateTr finds the newest row whose title matches a vehicle, and the Get helpers read that
 * row's id and links. For confirmation pages, getInfo fills a PostingInfo from the free-ad link
 * list or the invoice table, and getPaymentId pulls the payment number. Failures are logged and
 * become MinValue, empty strings or a partly filled result instead of exceptions.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ZentaNor.App_Code;
using HtmlAgilityPack;

namespace ZentaNor
{
	public class PostIdDetectionHelper
	{
		public static HtmlNodeCollection getTrCollection(string html)
		{
			var doc = new HtmlDocument();
			doc.LoadHtml(html);
			// Keeps only rows of the postings table that have a td holding a small of class gc.
			// HtmlAgilityPack returns null, not an empty collection, when nothing matches.
			return doc.DocumentNode.SelectNodes("//table[contains(@class, 'accthp_postings')]//tr[td/small[@class='gc']]");
		}

		public static bool DidIdNotPresented(string id)
		{
			var vehicle = VehiclePostsCatalogue.Get(id);
			return vehicle == null;
		}

		public struct MaxDateTrWithDate
		{
			public DateTime DateTime { get; set; }
			public HtmlNode Node { get; set; }
			/// <summary>
			/// Check if DateTitle in +-1 day diap.
			/// </summary>
			public bool DateIsValid()
			{
				var now = DateTime.Now;
				var nowMinusDay = now.AddDays(-1);
				var nowPlusDay = now.AddDays(1);
				return DateTime >= nowMinusDay && DateTime <= nowPlusDay;
			}

		}

		/// <summary>
		/// Очистить от спец чаров.
		/// </summary>
		private static string clear(string str)
		{
			str = System.Net.WebUtility.HtmlDecode(str);

			// Keeps ASCII letters, digits, spaces and hyphens after decoding entities, so symbols
			// cannot block a title match.
			var r = new Regex("[^a-zA-Z0-9 -]");
			str = r.Replace(str, "");
			return str;
		}

		public static MaxDateTrWithDate getMaxDateTr(HtmlNodeCollection trEntries, string title)
		{
			DateTime maxDate = DateTime.MinValue;
			HtmlNode maxNode = null;
			foreach (var tr in trEntries)
			{
				var titleTd = getTitleFromTd(tr);
				titleTd = clear(titleTd);
				title = clear(title);
				// The given title is cut to the row title's length, so a row matches when its
				// cleaned title is a case-insensitive prefix: "2015 Ford Focus" matches "2015 Ford
				// Focus SE". A row title that cleans to "" matches any title.
				var n = Math.Min(titleTd.Length, title.Length);
				var localTitle = title.Substring(0, n);
				Console.WriteLine("--------");
				Console.WriteLine(titleTd);
				Console.WriteLine(localTitle);
				Console.WriteLine("--------");

				if (localTitle.Equals(titleTd, StringComparison.OrdinalIgnoreCase))
				{
					var date = getDateFromTd(tr);
					// The comparison is strictly greater, so an unparsed date (MinValue) is never
					// picked and the first of equal dates wins. If no row matches, Node stays
					// null.
					if (date > maxDate)
					{
						maxNode = tr;
						maxDate = date;
					}
				}
			}
			return new MaxDateTrWithDate { DateTime = maxDate, Node = maxNode };
		}

		private static DateTime getDateFromTd(HtmlNode trEntry)
		{
			try
			{
				var dateTd = GetDateTd(trEntry).InnerText;
				// The text before the first comma must match "dd MMM yyyy HH:mm" with English
				// month names. A missing cell or another format is logged and gives MinValue.
				var firstCommaPosition = dateTd.IndexOf(",");
				if (firstCommaPosition > -1)
				{
					dateTd = dateTd.Substring(0, firstCommaPosition);
				}
				dateTd = dateTd.Trim();

                string format = "dd MMM yyyy HH:mm";
                CultureInfo prov = new CultureInfo("en-US");
                return DateTime.ParseExact(dateTd, format, prov);
			}
			catch (Exception e)
			{
				LogController.AddError(e);
				return DateTime.MinValue;
			}
		}

		private static string getTitleFromTd(HtmlNode trEntry)
		{
			string titleTd = GetTitleTd(trEntry).InnerText;
			// The separator is searched as raw entity text, and the minus one also drops the space
			// before the hyphen: "2015 Ford Focus - &#x0024..." gives "2015 Ford Focus". When the
			// separator is absent, index is -2 and the text stays uncut.
			int index = titleTd.IndexOf("- &#x0024") - 1;
			if (index > -1)
				titleTd = titleTd.Substring(0, index);
			titleTd = titleTd.Trim();
			return titleTd;
		}

		public static HtmlNode GetDateTd(HtmlNode trEntry)
		{
			return trEntry.SelectSingleNode("./td[contains(@class,'dates posteddate')]");
		}

		public static HtmlNode GetTitleTd(HtmlNode trEntry)
		{
			return trEntry.SelectSingleNode("./td[contains(@class, 'title')]");
		}

		public static string GetPostId(HtmlNode tr)
		{
			var result = string.Empty;
			var td = tr.SelectSingleNode("./td[contains(@class, 'postingID')]");
			if (td != null)
				result = td.InnerText.Trim();
			return result;
		}

		public static string GetViewUrl(HtmlNode tr)
		{
			var result = string.Empty;
			var anchor = tr.SelectSingleNode("td[contains(@class,'title')]/a");
			if (anchor != null)
				result = anchor.Attributes["href"].Value.Trim();
			return result;
		}

		public static string GetManageUrl(HtmlNode tr)
		{
			var result = string.Empty;
			var form = tr.SelectSingleNode("td[@class='buttons Z']//form");
			if (form != null)
				result = form.Attributes["action"].Value.Trim();
			return result;
		}

		public static string getPaymentId(string bodyForSaveInHistory)
		{
			// "Payment Id: 1234567" yields "1234567", and no match yields "n/a".
			var pattern = "Payment Id: [0-9]{6,20}";
			var result = getByPattern(bodyForSaveInHistory, pattern);
			if (result == "")
				result = "n/a";
			return result;
		}

		static string getByPattern(string text, string pattern)
		{
			try
			{
				// Only the first match is used, with every non-digit removed. Null text is logged
				// and gives "".
				if (Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase))
				{
					var rx = new Regex(pattern, RegexOptions.IgnoreCase);
					foreach (Match match in rx.Matches(text))
					{
						Console.WriteLine(match.Groups[0].Value);
						return Regex.Replace(match.Groups[0].Value, "[^0-9]", "");
					}
				}
			}
			catch (Exception ex)
			{
				LogController.AddError(ex);
			}
			return "";
		}

		public static PostingInfo getInfo(string html)
		{
			var result = new PostingInfo();
			try
			{
				var doc = new HtmlDocument();
				doc.LoadHtml(html);

				// The invoice table is read only when the page has no list items in ul.ul.
				if (!detectInFreeAd(doc, result))
				{
					detectCardAd(doc, result);
				}
			}
			catch (Exception e)
			{
				LogController.AddError(e);
			}
			return result;
		}
		
		static void detectCardAd(HtmlDocument doc, PostingInfo postingInfo)
		{
			var table = doc.DocumentNode.SelectSingleNode("//table[@id='postingInvoice']");
			if (table != null)
			{
				var pattern = "PostingID [0-9]{6,20}:";
				var id = getByPattern(table.InnerText, pattern);
				postingInfo.postingID = id;
				postingInfo.manageURL = "https://post.craigslist.org/manage/" + postingInfo.postingID;
				postingInfo.viewURL = "";
			}
		}

		/// <summary>
		/// Parse id from "free ad" form
		/// </summary>
		static bool detectInFreeAd(HtmlDocument doc, PostingInfo postingInfo)
		{
			var lis = doc.DocumentNode
				.SelectNodes("//ul[@class='ul']//li");
			if (lis != null && lis.Any())
			{
				var viewHtml = lis.FirstOrDefault(x => x.InnerText.IndexOf("View your post at", StringComparison.OrdinalIgnoreCase) >
					   -1);
				if (viewHtml != null)
				{
					var anchorView = viewHtml.SelectSingleNode(".//a");
					if (anchorView != null)
						postingInfo.viewURL = anchorView.GetAttributeValue("href", "");
				}

				var manageHtml = lis.FirstOrDefault(x => x.InnerText.IndexOf("Manage your post", StringComparison.OrdinalIgnoreCase) > -1);
				if (manageHtml != null)
				{
					var manageAnchorNode = manageHtml.SelectSingleNode(".//a");
					if (manageAnchorNode != null)
						postingInfo.manageURL = manageAnchorNode.GetAttributeValue("href", "");
				}

				// The id is the first run of ten digits in the view link, so a link ending
				// "1234567890.html" gives "1234567890". The manage link read above is then
				// replaced by one built from that id.
				var r = new Regex(@"(\d{10})");
				var m = r.Match(postingInfo.viewURL);
				postingInfo.postingID = m.Value;
				postingInfo.manageURL = "https://post.craigslist.org/manage/" + postingInfo.postingID;
				return true;
			}
			return false;
		}
	}
}
