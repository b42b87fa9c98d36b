/*
 * Tests for reporting: parsing the postings page into ReportItems, building the report body with
 * DMS figures per region, and the preview's handling of a delete while its worker loads. They also
 * cover saving report e-mails, thumbnail downloads, the warning log and the HTML form readers.
 * xUnit builds a new instance for each test, so the constructor prepares a fresh main form with a
 * profile from the fixture and registers it through PostingTests.SetMainForm. Dispose unregisters
 * that form and disposes it. Private members of the preview are reached by reflection, so renaming
 * them breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Xunit;
using ZentaNor.App_Code;

namespace ZentaNor.Tests
{
    /// <summary>
    /// The posting report (postings page, body with the DMS figures), report e-mails, thumbnails,
    /// the warning log and the form readers.
    /// </summary>
    public class ReportsTests : IClassFixture<DmsServerFixture>, IDisposable
    {
        readonly DmsServerFixture dms;
        readonly Form_Main main = new Form_Main();

        public ReportsTests(DmsServerFixture dms)
        {
            this.dms = dms;
            // Settings are initialized before any code under test reads application paths.
            ApplicationSettings.Init();
            main.formAuthorization = new Form_Authorization { mcProfile = dms.Profile() };
            PostingTests.SetMainForm(main);
        }

        public void Dispose()
        {
            // The registration is cleared before disposal, so later code never finds a disposed
            // main form.
            PostingTests.SetMainForm(null);
            main.formAuthorization.Dispose();
            main.Dispose();
        }

        string DmsUrl(string method)
        {
            // The domain serves both as the host and as a query parameter of the API call.
            return "http://" + dms.Domain + "/dms/exchange/api/craigslist/" + method + "/?domain=" + dms.Domain + "&login=dealer&pass=secret";
        }

        static string PostingRow(string status, string id, string title, string area, string type, string dates)
        {
            // The row mirrors the page markup: classed cells for status, title with link and
            // price, area and type, dates and ID. The price is written as an HTML entity, and a
            // renewal is appended to the dates after "renewed&nbsp;".
            return "<tr><td class='status Z'><small>" + status + "</small></td>" +
                "<td class='title Z'><a href='https://" + area + ".craigslist.org/ctd/d/" + id + ".html'>" + title + "</a> - &#x0024;16995</td>" +
                "<td class='areacat Z'><b>" + area + "</b> " + type + " <small>by dealer</small></td>" +
                "<td class='dates posteddate Z'>" + dates + "</td><td class='postingID Z'>ID: " + id + "</td></tr>";
        }

        [Fact]
        public void ParseDoc_TakesTheActiveRowsOfThePostingsPage()
        {
            var doc = new HtmlDocument();
            doc.LoadHtml("<html><body><table class='accthp_postings'><tr><th>status</th><th>title</th></tr>" +
                PostingRow("Active", "7888907958", "2019 Ford F-150 XLT", "sfbay", "cars and trucks", "05 Mar 2024 14:20, renewed&nbsp;07 Mar 2024 09:10") +
                PostingRow("Deleted", "7752132294", "2019 Ford F-150", "sfbay", "cars and trucks", "01 Feb 2024 10:00") +
                PostingRow("Active", "7855030985", "2018 Honda Accord", "losangeles", "cars", "03 Mar 2024 08:05") +
                "</table></body></html>");
            // The item already in the list shows that ParseDoc appends to the list instead of
            // replacing it.
            var items = new List<ReportItem> { new ReportItem { post_id = "kept" } };
            ReportsHelper.ParseDoc(doc, items);
            // The header row and the Deleted row give no items; only the two Active rows follow
            // "kept", in page order.
            Assert.Equal(new[] { "kept", "7888907958", "7855030985" }, items.Select(x => x.post_id));
            ReportItem first = items[1];
            // The dates cell is split at "renewed" into post_date and renew_date, and the price
            // entity is decoded to "$".
            Assert.Equal(new[] { "Active", "2019 Ford F-150 XLT", "https://sfbay.craigslist.org/ctd/d/7888907958.html", "$16995", "sfbay", "cars and trucks", "05 Mar 2024 14:20", "07 Mar 2024 09:10" },
                new[] { first.status, first.title, first.link, first.price, first.region_abb, first.post_type, first.post_date, first.renew_date });
            // A row without a renewal gets an empty renew_date, not null.
            Assert.Equal("", items[2].renew_date);
        }

        static ReportItem Item(string postId, string region, string title)
        {
            return new ReportItem { status = "Active", post_id = postId, region_abb = region, title = title, post_type = "cars and trucks",
                link = "https://" + region + ".craigslist.org/ctd/d/" + postId + ".html" };
        }

        static List<string[]> Rows(string body)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(body);
            // Only tables whose style contains 800px are read, and each row becomes its cells'
            // decoded inner texts.
            return doc.DocumentNode.SelectNodes("//table[contains(@style, '800px')]//tr")
                .Select(tr => tr.SelectNodes("td").Select(td => System.Net.WebUtility.HtmlDecode(td.InnerText)).ToArray()).ToList();
        }

        [Fact]
        public void ReportBody_HasATablePerRegionWithTheDmsFiguresOfEachPost()
        {
            // The regions are needed to turn each item's abbreviation into the full name shown
            // above its table.
            Assert.True(main.postingRegions.LoadRegions(DmsUrl("regions")));
            // Posts held by the DMS stand-in (data/posts.txt) with their clicks, leads and bounce rate.
            var items = new List<ReportItem>
            {
                Item("7888907958", "sfbay", "2019 Ford F-150 bad credit OK"),
                Item("7855030985", "losangeles", "2018 Honda Accord"),
                Item("7752132294", "sfbay", "2019 Ford F-150")
            };
            using (var preview = new Form_Reports_Preview(new PostingAccount(), "sales@bayviewmotors.example", "reports@bayviewmotors.example", "", "",
                "Report", "Bayview Motors", new DateTime(2024, 3, 5), items, false, true, true, true, true, ""))
            {
                preview.RefreshBodyMessage();
                MethodInfo getBody = typeof(Form_Reports_Preview).GetMethod("GetMessageBody", BindingFlags.NonPublic | BindingFlags.Instance);
                List<string[]> rows = Rows((string)getBody.Invoke(preview, null));
                // Items are grouped by region in order of first appearance. The two sfbay posts
                // fill rows 0–4 (name, column headers, posts, total) and losangeles starts at row
                // 5, although it sat between them in the list.
                Assert.Equal(new[] { "SF bay area - san francisco" }, rows[0]);
                Assert.Equal(new[] { "Status", "Title of add", "Clicks", "LG", "CR", "BR", "Type of post" }, rows[1]);
                // "bad credit" is removed from the title, leaving the two spaces around it.
                Assert.Equal(new[] { "Active", "2019 Ford F-150  OK", "106", "3", "2.8", "55", "cars and trucks" }, rows[2]);
                Assert.Equal(new[] { "Active", "2019 Ford F-150", "41", "0", "0", "48", "cars and trucks" }, rows[3]);
                Assert.Equal(new[] { "Total : 2" }, rows[4]);
                Assert.Equal(new[] { "los angeles - westside-southbay" }, rows[5]);
                Assert.Equal(new[] { "Active", "2018 Honda Accord", "112", "0", "0", "52", "cars and trucks" }, rows[7]);
                Assert.Equal(new[] { "Total : 1" }, rows[8]);

                // Clearing the three flags removes the LG, CR and BR columns from both the header
                // and the post rows.
                preview.isBR = preview.isLG = preview.isCR = false;
                rows = Rows((string)getBody.Invoke(preview, null));
                Assert.Equal(new[] { "Status", "Title of add", "Clicks", "Type of post" }, rows[1]);
                Assert.Equal(new[] { "Active", "2019 Ford F-150  OK", "106", "cars and trucks" }, rows[2]);
            }
        }

        [Fact]
        public void ReportPreview_DeleteWhileTheLinksLoad_DeletesNothingAndAsksToWait()
        {
            Assert.True(main.postingRegions.LoadRegions(DmsUrl("regions")));
            // Without a link the worker looks for one on the site, which can't be reached here: about five seconds.
            var items = new List<ReportItem> { Item("7888907958", "sfbay", "2019 Ford F-150") };
            items[0].link = "";
            using (var preview = new Form_Reports_Preview(new PostingAccount(), "", "", "", "", "Report", "Bayview Motors", DateTime.Now, items,
                true, false, false, false, false, ""))
            {
                preview.Show();
                var worker = PostingTests.Field<System.ComponentModel.BackgroundWorker>(preview, "backgroundWorkerLoadBody");
                // Pump keeps processing messages until the worker has started.
                PostingTests.Pump(() => worker.IsBusy);
                Assert.True(worker.IsBusy);
                PostingTests.Field<System.Windows.Forms.DataGridView>(preview, "dataGridView1").Rows[0].Selected = true;
                // The delete handler is invoked directly while the worker is busy and must show
                // only the wait message.
                Assert.Equal("Please, wait for a while.", SchedulerTests.messageShownBy(() =>
                    typeof(Form_Reports_Preview).GetMethod("buttonDelete_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(preview, new object[] { null, EventArgs.Empty })));
                // The item is still present, so nothing was deleted.
                Assert.Single(items);
                // Waits for the worker to finish so the form is not disposed while it runs.
                PostingTests.Pump(() => !worker.IsBusy);
            }
        }

        [Fact]
        public void ReportEmails_AreSavedSorted_AndAnAddressIsFoundOnlyAsWritten()
        {
            // Removing the saved file means Restore can only see what this test saves.
            File.Delete(ApplicationSettings.ApplicationPath_Emails);
            var emails = new ReportEmails { "zed@bayviewmotors.example", "amy@bayviewmotors.example" };
            Assert.True(emails.isExistEmail("amy@bayviewmotors.example"));
            // Lookup is case-sensitive: a different capital letter does not match.
            Assert.False(emails.isExistEmail("Amy@bayviewmotors.example"));
            Assert.True(emails.Save());
            // Save writes the addresses sorted, whatever order they were added in.
            Assert.Equal(new[] { "amy@bayviewmotors.example", "zed@bayviewmotors.example" }, new ReportEmails().Restore());
        }

        [Fact]
        public void Thumbnail_IsLoadedFromTheDms_AndAFailureNeitherRaisesNorHoldsASlot()
        {
            Vehicle vehicle = new VehiclesList(new WebClientEx().DownloadString(DmsUrl("vehiclelist"))).First(v => v.id == "1002");
            // The same thumbnail URL with another vehicle_id, which the DMS does not serve.
            var missing = new Vehicle { thumbnail = vehicle.thumbnail.Replace("vehicle_id=1002", "vehicle_id=0") };
            var loaded = new List<VehicleThumbnailDownloadedEventArgs>();
            // OnLoaded is static, so it is reset in finally to keep other tests from receiving
            // events.
            ThumbnailsDownloader.OnLoaded = (s, e) => loaded.Add(e);
            try
            {
                // Four downloads run at once at most: five failures must give their slots back.
                Task run = Task.Run(() =>
                {
                    for (int i = 0; i < 5; i++)
                        ThumbnailsDownloader.DownloadThumbnail(missing);
                    ThumbnailsDownloader.DownloadThumbnail(vehicle);
                });
                Assert.True(run.Wait(20000));
                // Failed downloads raise no event; only the last call reports, with the vehicle
                // passed in.
                Assert.Same(vehicle, loaded.Single().Vehicle);
                Assert.Equal(120, loaded[0].Bitmap.Width);
            }
            finally
            {
                ThumbnailsDownloader.OnLoaded = null;
            }
        }

        [Fact]
        public void WarningController_AppendsDatedMessagesToTheWarningLog()
        {
            string path = ApplicationSettings.ApplicationWarningPath;
            // The log may already hold lines, so only those after the current count are checked.
            int before = File.Exists(path) ? File.ReadAllLines(path).Length : 0;
            WarningController.AddMessage("Monthly limit almost reached");
            WarningController.AddMessage(new InvalidOperationException("Region list is empty"));
            string[] added = File.ReadAllLines(path).Skip(before).ToArray();
            // Each line starts with the long date and has two tabs before the message.
            Assert.EndsWith("\t\tMonthly limit almost reached", added[0]);
            Assert.StartsWith(DateTime.Now.ToLongDateString(), added[0]);
            // For an exception the log holds its message.
            Assert.Contains("\t\tRegion list is empty", added[1]);
        }

        /// <summary>
        /// The page mixes double, single and unquoted attributes, an entity in a value, a fake
        /// input inside a script string, a commented-out input, two textareas, a select, an image
        /// input and a button.
        /// </summary>
        const string PostingForm = "<html><head><script>var t = \"<input type='hidden' name='fake' value='1'>\";</script></head><body>" +
            "<form action=\"https://post.craigslist.org/k/AbC/xyz?s=edit\" method=\"post\">" +
            "<input type=\"hidden\" name=\"cryptedStepCheck\" value=\"U2Fs&amp;X1\">" +
            "<input type='hidden' name='recaptcha_response_field' value='r'>" +
            "<input type=hidden name=go value=add>" +
            "<!-- <input type=\"hidden\" name=\"old\" value=\"x\"> -->" +
            "<input type=\"text\" name=\"PostingTitle\" maxlength=\"70\" value=\"\">" +
            "<input type=\"text\" name=\"price\" maxlength=\"11\">" +
            "<input type=\"image\" name=\"imgbutton\" value=\"1\">" +
            "<textarea class=\"req\" name=\"PostingBody\" rows=\"10\">old body</textarea>" +
            "<textarea class=\"err\" name=\"Remarks\">second</textarea>" +
            "<select name=\"auto_transmission\"><option value=\"1\">manual</option></select>" +
            "<button type=\"submit\" name=\"go\" value=\"continue\">continue</button>" +
            "</form></body></html>";

        [Fact]
        public void McHtmlPage_ReadsTheFormFieldsOfASavedPage()
        {
            var page = new McHtmlPage(PostingForm);
            page.GetAllHiddens();
            // Only the double-quoted hidden is returned, with &amp; decoded. The script,
            // commented, single-quoted and unquoted hiddens are left out.
            Assert.Equal(new[] { "cryptedStepCheck=U2Fs&X1" }, page.mcHtmlNVC.Select(x => x.Show));
            Assert.Equal("https://post.craigslist.org/k/AbC/xyz?s=edit", page.GetFormAction());
            // Values are decoded and then URL-encoded: a space becomes +, & becomes %26 and =
            // becomes %3D.
            Assert.Equal("go=add&q=2+door%26ac%3Dyes", page.GetAllInputs("<input name='go' value='add'><input name='q' value='2 door&amp;ac=yes'>"));
            // Missing markers give an empty string.
            Assert.Equal("", page.GetTextFromData("<b>price</b>", "<i>", "</i>"));

            // A new page is needed because mcHtmlNVC already holds the hiddens read above.
            page = new McHtmlPage(PostingForm);
            page.GetAllParams();
            Assert.Equal(new[] { "old body", "second" }, page.mcHtmlNVC.Where(x => x.sTagName == "textarea").Select(x => x.value));
            page.SetValueByMaxLen(70, "2017 Toyota Tacoma");
            // Every textarea gets the new text, Remarks as well as PostingBody.
            page.SetValueForTextArea("new body");
            page.SetValueForField("price", "16995");
            // Fields without maxlength get -1. The image input, the commented input and the
            // script's fake input are absent, and the select comes after the button.
            Assert.Equal(new[] { "input cryptedStepCheck=U2Fs&X1 -1", "input recaptcha_response_field=r -1", "input go=add -1", "input PostingTitle=2017 Toyota Tacoma 70",
                    "input price=16995 11", "textarea PostingBody=new body -1", "textarea Remarks=new body -1", "button go=continue -1", "select auto_transmission= -1" },
                page.mcHtmlNVC.Select(x => x.sTagName + " " + x.Show + " " + x.iMaxlen));
        }

        [Fact]
        public void KeyValueCollection_AddsAPairOnce_AndFindsTheFirstOfAKey()
        {
            var list = new KeyValueCollection();
            Assert.True(list.Add("ctd", "cars & trucks - by dealer"));
            // Add refuses only an identical key and value; the same key with another value is
            // added.
            Assert.False(list.Add("ctd", "cars & trucks - by dealer"));
            Assert.True(list.Add("ctd", "cars - by dealer"));
            Assert.True(list.Add("mcd", "motorcycles"));
            // GetItemByKey returns the first pair with that key, or null when there is none.
            Assert.Equal("cars & trucks - by dealer", list.GetItemByKey("ctd").value);
            Assert.Null(list.GetItemByKey("bod"));
            // Pairs are joined with = and & in insertion order, and values are not encoded.
            Assert.Equal("ctd=cars & trucks - by dealer&ctd=cars - by dealer&mcd=motorcycles", list.ShowParametrs());
        }
    }
}
