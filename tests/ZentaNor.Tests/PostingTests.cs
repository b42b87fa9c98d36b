/*
 * Tests of posting support: posting options saved from Form_PostingOptions, proxies, posting
 * accounts and regions, the price updater and its parser, server calls that register posts or
 * fetch accounts, card data and image packs, the posting history log, and post id detection in
 * page HTML. PostingTests builds a Form_Main that is never shown, gives it a profile for the
 * fixture's server and stores it in Program's private static formMain field; Dispose clears that
 * field and disposes the form. Pump and Ui.WaitFor keep the message loop running while a form,
 * worker or task finishes. PostQueueTests instead open the full main window with Ui.OpenMain and
 * run posting as the user would, closing the window in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZentaNor.App_Code;
using ZentaNor.Scheduler;

namespace ZentaNor.Tests
{
    /// <summary>
    /// Posting options, proxies, posting accounts and a post's bookkeeping, against the DMS stand-in.
    /// </summary>
    public class PostingTests : IClassFixture<DmsServerFixture>, IDisposable
    {
        readonly DmsServerFixture dms;
        /// <summary>
        /// Never shown. It carries the profile set in the constructor and the posting accounts that
        /// some tests add.
        /// </summary>
        readonly Form_Main main = new Form_Main();

        public PostingTests(DmsServerFixture dms)
        {
            this.dms = dms;
            ApplicationSettings.Init();
            // Each test starts with the fixture's default profile; some tests replace it or set it
            // to null.
            main.formAuthorization = new Form_Authorization { mcProfile = dms.Profile() };
            SetMainForm(main);
        }

        public void Dispose()
        {
            // RegisterPost uses System.Web, which under Mono leaves the appSettings empty here.
            MailTests.UseTestAppConfig();
            SetMainForm(null);
            main.formAuthorization.Dispose();
            main.Dispose();
        }

        internal static void SetMainForm(Form_Main form)
        {
            typeof(Program).GetField("formMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, form);
        }

        /// <summary>
        /// Reads a private instance field declared on the owner's own type. Unlike Ui.Get, it does
        /// not find public or static fields.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Pumps messages until done returns true or ten seconds pass. Unlike Ui.WaitFor it neither
        /// sleeps nor reports a time-out, so callers assert the outcome afterwards.
        /// </summary>
        internal static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
            }
        }

        string DmsUrl(string method, string password = DmsServerFixture.Password)
        {
            // The login is fixed to "dealer"; only the password can change per call.
            return "http://" + dms.Domain + "/dms/exchange/api/craigslist/" + method + "/?domain=" + dms.Domain + "&login=dealer&pass=" + password;
        }

        [Fact]
        public void PostingOptions_ChosenInTheForm_AreRestoredWithTheDmsTypeAndCategory()
        {
            // With no saved options, the form starts from the lists it gets from the server.
            File.Delete(ApplicationSettings.ApplicationPath_PostingOptions);
            using (var form = new Form_PostingOptions())
            {
                form.Show();
                var types = Field<ComboBox>(form, "comboBoxType");
                var categories = Field<ComboBox>(form, "comboBoxCategory");
                // The categories arrive from the server after Show, so the test waits until the
                // combo box has items.
                Pump(() => categories.Items.Count > 0);
                Assert.Equal(new[] { "for sale by dealer", "for sale by owner" }, types.Items.Cast<object>().Select(x => x.ToString()));
                // Index 1 is "for sale by owner", which is stored below as the type "fso".
                types.SelectedIndex = 1;
                // The categories are key/value items; the key "mcd" is stored, and its display
                // name is saved beside it as categoryName.
                categories.SelectedItem = categories.Items.Cast<KeyValueCollectionItem>().Single(x => x.key == "mcd");
                Field<NumericUpDown>(form, "numericUpDownInterval").Value = 7;
                Field<CheckBox>(form, "checkBoxShowMap").Checked = true;
                Field<Button>(form, "buttonSave").PerformClick();
            }
            // A fresh PostingOptions read back from the file that the form saved.
            var options = new PostingOptions();
            options.InitFromRestore();
            Assert.Equal(new object[] { "fso", "mcd", "motorcycles/scooters - by dealer", 7, true },
                new object[] { options.type, options.category, options.categoryName, options.interval, options.showMap });
            // A second form must show the saved type, category and interval again once its lists
            // load.
            using (var form = new Form_PostingOptions())
            {
                form.Show();
                var categories = Field<ComboBox>(form, "comboBoxCategory");
                Pump(() => categories.Items.Count > 0);
                Assert.Equal("for sale by owner", Field<ComboBox>(form, "comboBoxType").Text);
                Assert.Equal("motorcycles/scooters - by dealer", categories.Text);
                Assert.Equal(7, Field<NumericUpDown>(form, "numericUpDownInterval").Value);
            }
        }

        [Fact]
        public void PostingOptions_SavedWithoutTheDmsLists_KeepTheSavedTypeAndCategory()
        {
            // A type and category are saved first, then the profile is removed, so the form cannot
            // fetch the server lists.
            new PostingOptions { type = "fsd", category = "ctd", categoryName = "cars & trucks - by dealer" }.Save();
            main.formAuthorization.mcProfile = null;
            using (var form = new Form_PostingOptions())
            {
                form.Show();
                // Waits until the form has set a status text, which ends its loading step.
                Pump(() => Field<Label>(form, "labelStatus").Text != "");
                Field<NumericUpDown>(form, "numericUpDownInterval").Value = 3;
                Field<Button>(form, "buttonSave").PerformClick();
            }
            // Saving with only the interval changed must keep the type, category and name from the
            // earlier file.
            PostingOptions options = new PostingOptions().Restore();
            Assert.Equal(new object[] { "fsd", "ctd", "cars & trucks - by dealer", 3 },
                new object[] { options.type, options.category, options.categoryName, options.interval });
        }

        [Fact]
        public void Proxies_RefuseADuplicate_AndNoticeChangesSinceTheCopy()
        {
            // SetTmp keeps a copy of the list that CheckUpdates compares against.
            var proxies = new McProxies { new McProxy(true, "127.0.0.1", 3128, "user", "pw", "") };
            proxies.SetTmp();
            // CheckOnExist is true for a proxy equal in every field to one in the list. It is
            // false when only the port differs.
            Assert.True(proxies.CheckOnExist(new McProxy(true, "127.0.0.1", 3128, "user", "pw", "")));
            Assert.False(proxies.CheckOnExist(new McProxy(true, "127.0.0.1", 3129, "user", "pw", "")));
            Assert.False(proxies.CheckUpdates());
            // Unchecking a proxy counts as a change since the copy.
            proxies[0].isChecked = false;
            Assert.True(proxies.CheckUpdates());
            proxies.SetTmp();
            // Adding a proxy after a fresh copy also counts as a change.
            proxies.Add(new McProxy(true, "127.0.0.1", 3129, "", "", ""));
            Assert.True(proxies.CheckUpdates());
        }

        [Fact]
        public void Proxies_SavedAndRestored_GiveOnlyTheCheckedOnesForPosting()
        {
            // The first proxy is unchecked and has no login, while the second is checked and has
            // credentials.
            var proxies = new McProxies { new McProxy(false, "127.0.0.1", 3128, "", "", ""), new McProxy(true, "127.0.0.1", 8080, "user", "pw", "ok") };
            Assert.True(proxies.SaveInXML());
            McProxies restored = new McProxies().RestoreFromXML();
            // An empty login and password leave two trailing spaces after the address in the
            // compared string.
            Assert.Equal(new[] { "False 127.0.0.1:3128  ", "True 127.0.0.1:8080 user pw" },
                restored.Select(p => p.isChecked + " " + p.ip_address + ":" + p.port + " " + p.login + " " + p.passwd));
            // Of the two restored proxies, only the checked one on port 8080 is given for posting.
            Assert.Equal(8080, restored.GetAllCheckedItem().Single().port);
        }

        [Fact]
        public void Accounts_LoadedFromTheDms_AreSavedBesideTheRegions()
        {
            // Both files are removed, so the saves below start from nothing.
            File.Delete(ApplicationSettings.ApplicationPath_Accounts);
            File.Delete(ApplicationSettings.ApplicationPath_Regions);
            var accounts = new PostingAccounts();
            // The accounts come from the server through the profile set in the constructor.
            accounts.LoadAccounts();
            Assert.Equal(new[] { "ads1@bayviewmotors.example", "bayview.trucks" }, accounts.Select(a => a.cl_login));
            var regions = new PostingRegions();
            Assert.True(regions.LoadRegions(DmsUrl("regions")));
            // Saving the regions after the accounts, and the accounts after the regions, must keep both.
            Assert.True(regions.Save());
            Assert.True(accounts.Save());
            Assert.True(regions.Save());
            // The restored accounts must match the saved ones by email and status, in the same
            // order.
            Assert.Equal(accounts.Select(a => a.email + " " + a.status), new PostingAccounts().Restore().Select(a => a.email + " " + a.status));
            Assert.Equal(regions.Select(r => r.full_name), new PostingRegions().Restore().Select(r => r.full_name));
        }

        /// <summary>
        /// Tools → Price updater, Start: the parser runs on the window's worker; the browser stand-in loads no page,
        /// so it ends with no posts read, its counters and the two end lists.
        /// </summary>
        [Fact]
        public void PriceUpdaterStart_RunsTheParserAndEndsWithItsCountersAndLists()
        {
            // The updater needs a posting account to sign in with; the account's string form is
            // the name in the first log line.
            main.postingAccounts.Add(new PostingAccount { cl_login = "poster@bayviewmotors.example", cl_pass = "pass" });
            // The handler returns with the updater still open, so the updater is found among the
            // open forms.
            Ui.Call(main, "priceUpdaterMenuItem_Click", null, EventArgs.Empty);
            Form_PriceUpdater updater = Application.OpenForms.OfType<Form_PriceUpdater>().Single();
            try
            {
                Button start = Field<Button>(updater, "buttonStart");
                start.PerformClick();
                // Start is disabled while the worker runs and is enabled again when it ends; the
                // wait allows 60 seconds.
                Assert.False(start.Enabled);
                Assert.True(Ui.WaitFor(() => start.Enabled, 60000));
                Assert.Equal("Post 0 of 0, opened 0, fixed 0", Field<Label>(updater, "labelStats").Text);
                // Drops each line's text up to and including its first space. An empty last line
                // has no space, so IndexOf gives -1, Substring(0) keeps the empty string, and it
                // matches the trailing "" below.
                string[] log = Field<TextBox>(updater, "textBoxLog").Lines.Select(x => x.Substring(x.IndexOf(' ') + 1)).ToArray();
                Assert.Equal(new[] { "Signing in as " + main.postingAccounts[0] + ".", "No postings could be read from the site.", "Fixed posts: 0",
                    "Posts not found in the catalogue: 0", "" }, log);
            }
            finally
            {
                updater.Dispose();
            }
        }

        /// <summary>
        /// One row of an account page: an active status, a title ending in a price, the post id,
        /// and a cell that may hold a form.
        /// </summary>
        static string PricingRow(string id, string form)
        {
            return "<tr><td class='status Z'><small class='gc'>Active</small></td><td class='title Z'>2017 Toyota Tacoma - &#x0024;9500</td>" +
                "<td class='postingID Z'>" + id + "</td><td>" + form + "</td></tr>";
        }

        /// <summary>
        /// The parser takes the account's posts one by one: a post that can't be fixed (no link, no form, an edit page
        /// that never opens) releases the next one.
        /// </summary>
        [Fact]
        public void PriceParser_APostThatCantBeFixed_ReleasesTheNext()
        {
            // Posts 1 and 3 are in the catalogue with vehicles; post 2 is not.
            VehiclePostsCatalogue.Add("7100000001", new Vehicle { id = "1001" });
            VehiclePostsCatalogue.Add("7100000003", new Vehicle { id = "1002" });
            var log = new List<string>();
            using (var form = new Form())
            {
                var browser = new Awesomium.Windows.Forms.WebControl();
                form.Controls.Add(browser);
                form.Show();
                // The parser gets an empty account, a callback that does nothing, the log list's
                // Add for its messages, no vehicles and the shown browser.
                var parser = new PostsPricingParser(new PostingAccount(), (a, b, c, d) => { }, log.Add, new List<Vehicle>(), browser);
                var doc = new HtmlAgilityPack.HtmlDocument();
                // Row 1 has a form without an action, row 2 has no form, and row 3 has a form
                // whose action points at a port with no server, so none of the three can be fixed.
                doc.LoadHtml("<table class='accthp_postings'>" + PricingRow("7100000001", "<form method='get'></form>") + PricingRow("7100000002", "") +
                    PricingRow("7100000003", "<form action='http://127.0.0.1:1/manage/7100000003'></form>") + "</table>");
                // parceAds runs off the UI thread while Pump keeps the window's messages moving,
                // so the browser can answer.
                var run = System.Threading.Tasks.Task.Run(() => parser.parceAds(doc));
                Pump(() => run.IsCompleted);
                Assert.True(run.IsCompleted);
                // CurrentPost 3 shows that the parser got through all three rows; each failure
                // released the next post.
                Assert.Equal(3, parser.CurrentPost);
                Assert.Contains("Unable to fix problem: 7100000003 cuz The edit page did not open", log);
            }
        }

        [Theory]
        [InlineData(DmsServerFixture.Password, true)]
        [InlineData("wrong", false)]
        public void GetAccount_ForAVehicle_IsADmsAccountOrEmptyWhenRefused(string password, bool found)
        {
            // The vehicle's account is requested with the given password. A refused call gives an
            // account with an empty id, not null.
            main.formAuthorization.mcProfile = dms.Profile(password);
            PostingAccount account = PostingAccount.GetAccount("1001");
            Assert.Equal(found, account.id != "");
            if (found)
            {
                // The server's account for a vehicle carries an email and a password built from
                // its id; for id 1 these are ads1@… and clpass1.
                Assert.Equal("ads" + account.id + "@bayviewmotors.example", account.email);
                Assert.Equal("clpass" + account.id, account.cl_pass);
            }
        }

        static PostingHistory History(string vehicleId, string postId)
        {
            var info = new PostingInfo { postingID = postId, viewURL = "https://sfbay.craigslist.org/ctd/d/" + postId + ".html" };
            return new PostingHistory("2017 Toyota Tacoma SR5", "Bayview Motors", "1", vehicleId, "ads1@bayviewmotors.example", "sfbay",
                "SF bay area - san francisco", "Standard", "127.0.0.1", "cars & trucks - by dealer", "n/a", "", info);
        }

        [Fact]
        public void RegisterPost_IsKeptByTheDms_AndFoundByGetStatistics()
        {
            // A post id that differs per run: "79" plus the last eight digits of the tick count,
            // padded with zeros. For example, ticks ending in 00012345 give 7900012345.
            string postId = "79" + (DateTime.Now.Ticks % 100000000).ToString("00000000");
            // Registered with the plain login and password, which need no encoding.
            Assert.True(History("1001", postId).RegisterPost(dms.Domain, "dealer", "secret").Result);
            PostingHistory stat = PostingHistory.GetStatistics(dms.Profile(), new List<ReportItem> { new ReportItem { post_id = postId } }).Single();
            Assert.Equal("1001", stat.vehicleID);
            Assert.Equal(postId, stat.clPostID);
            // A post that was just registered has no clicks yet.
            Assert.Equal("0", stat.Clicks);
        }

        /// <summary>
        /// A login and password with characters that a query reserves reach the DMS as typed, from every call that
        /// sends them; a local listener stands for the DMS and keeps what it gets.
        /// </summary>
        [Fact]
        public void DmsCalls_SendTheLoginAndPasswordAsTyped()
        {
            // Port 0 lets the system pick a free port. It is read and then released, so
            // HttpListener can take it.
            var port = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string domain = "127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + domain + "/");
            listener.Start();
            var received = new List<System.Collections.Specialized.NameValueCollection>();
            System.Threading.Tasks.Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    lock (received) { received.Add(context.Request.QueryString); }
                    // The registerpost call expects JSON; every other call gets a short XML answer
                    // with no data in it.
                    bool json = context.Request.Url.AbsolutePath.Contains("registerpost");
                    context.Response.ContentType = json ? "text/json" : "text/xml";
                    byte[] answer = System.Text.Encoding.UTF8.GetBytes(json ? "{\"isComplete\":false}" : "<none/>");
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            });
            try
            {
                // The login and password hold +, &, =, # and a space and %, each of which changes
                // meaning in a query if sent unencoded.
                PostingProfile profile = main.formAuthorization.mcProfile = new PostingProfile("dealer+1", "p&ss=1#x %", domain, true);
                History("1001", "7912345678").RegisterPost(domain, profile.sUser, profile.sPass);
                PostingHistory.GetStatistics(profile, new List<ReportItem> { new ReportItem { post_id = "7912345678" } });
                PostingCCInfo.LoadCCInfo(domain, profile.sUser, profile.sPass, "1001");
                PostingAccount.GetAccount("1001");
                new PostingAccounts().LoadAccounts();
                lock (received)
                {
                    // Five calls above make exactly five requests, and each one's query must
                    // decode back to the typed login and password.
                    Assert.Equal(5, received.Count);
                    Assert.All(received, q => Assert.Equal(new[] { "dealer+1", "p&ss=1#x %" }, new[] { q["login"], q["pass"] }));
                }
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// Entries of the posting history log are written later, on NLog's own thread: each keeps its own values.
        /// </summary>
        [Fact]
        public void PostingHistoryLog_EachEntryKeepsItsOwnPost()
        {
            // Unique markers, so entries left in the same daily file by other runs cannot match.
            string first = Guid.NewGuid().ToString("N"), second = Guid.NewGuid().ToString("N");
            LogController.AddPostHistory(true, "1001", "pay-" + first, new PostingInfo { postingID = "7900000001" }, first);
            LogController.AddPostHistory(false, "1002", "pay-" + second, new PostingInfo { postingID = "7900000002" }, second);
            // Flush waits for NLog's queued writes, so the file holds both entries before it is
            // read.
            NLog.LogManager.Flush();
            // The entries are split on the separator line, and each marker must appear in exactly
            // one of them.
            string[] entries = File.ReadAllText(Logger._dir + Logger._shortdate + "\\PostingHistory.log").Split(new[] { "======================" }, StringSplitOptions.None);
            string entry = entries.Single(x => x.Contains("request: " + first));
            Assert.Contains("success: true; vehicleId: 1001;", entry);
            Assert.Contains("postingId: 7900000001; paymentId: pay-" + first + ";", entry);
            entry = entries.Single(x => x.Contains("request: " + second));
            Assert.Contains("success: false; vehicleId: 1002;", entry);
        }

        [Theory]
        [InlineData("999999", "secret", "Unknown vehicle")]
        public void RegisterPost_Refused_GivesFalseWithTheDmsError(string vehicleId, string password, string error)
        {
            // An unknown vehicle id makes the server refuse, and its error text comes back in the
            // result.
            PostingHistory.PostRegistrationResult result = History(vehicleId, "7912345678").RegisterPost(dms.Domain, "dealer", password);
            Assert.False(result.Result);
            Assert.Equal(error, result.Error);
        }

        [Fact]
        public void CCInfo_IsReadFromTheDms_AndNullWhenRefused()
        {
            PostingCCInfo card = PostingCCInfo.LoadCCInfo(dms.Domain, "dealer", "secret", "1001");
            Assert.Equal(new[] { "4111111111111111", "123", "12", "2030", "Dana Whitfield", "94124" },
                new[] { card.cardNumber, card.cvNumber, card.expMonth, card.expYear, card.contactName, card.cardPostal });
            // A wrong password gives null rather than an empty card.
            Assert.Null(PostingCCInfo.LoadCCInfo(dms.Domain, "dealer", "wrong", "1001"));
        }

        [Fact]
        public void ImagePack_OfTheVehicle_ReplacesTheImagesToUpload()
        {
            PostingProfile p = dms.Profile();
            // As UC_PostContainer_CefSharp builds it.
            string url = "http://" + DnsNameResolver.GetBalancerFreeDomain(p.sDomen) + "/dms/exchange/api/craigslist/vehicleimagepack?" +
                "&login=" + WebUtility.UrlEncode(p.sUser) + "&domain=" + WebUtility.UrlEncode(p.sDomen) + "&pass=" + WebUtility.UrlEncode(p.sPass) + "&vehicle_id=";
            // Vehicle 1002 has two images; the downloaded pack's files become the images to
            // upload.
            ImageProcessing.DownloadImagePack(url + "1002");
            Assert.Equal(new[] { "01.jpg", "02.jpg" }, ImageProcessing.GetImagesToUpload().Select(Path.GetFileName));
            // The index counts from zero and gives null outside 0 to count − 1, so -1 and 2 both
            // give null here.
            Assert.Equal("02.jpg", Path.GetFileName(ImageProcessing.GetImageToUpload(1)));
            Assert.Null(ImageProcessing.GetImageToUpload(-1));
            Assert.Null(ImageProcessing.GetImageToUpload(2));
            // A second pack replaces the first: vehicle 1001 leaves only its one file, not three.
            ImageProcessing.DownloadImagePack(url + "1001");
            Assert.Equal(new[] { "01.jpg" }, ImageProcessing.GetImagesToUpload().Select(Path.GetFileName));
        }

        /// <summary>
        /// The posted date is written in the en-US form dd MMM yyyy HH:mm, followed by ", renewed
        /// -", as the detection code reads it.
        /// </summary>
        static string AccountRow(string id, string title, DateTime posted)
        {
            return "<tr><td class='status'><small class='gc'>Active</small></td>" +
                "<td class='title'><a href='https://sfbay.craigslist.org/ctd/d/" + id + ".html'>" + title + " - &#x0024;9500</a></td>" +
                "<td class='dates posteddate'>" + posted.ToString("dd MMM yyyy HH:mm", CultureInfo.GetCultureInfo("en-US")) + ", renewed -</td>" +
                "<td class='postingID'>" + id + "</td>" +
                "<td class='buttons Z'><form action='https://post.craigslist.org/manage/" + id + "' method='get'><button>manage</button></form></td></tr>";
        }

        [Fact]
        public void PostIdDetection_OnTheAccountPage_TakesTheNewestRowOfTheVehicle()
        {
            DateTime now = DateTime.Now;
            // A header row, two Tacoma rows posted 3 hours and 5 minutes ago, and a Civic row
            // posted one minute ago.
            string page = "<html><body><table class='accthp_postings'><tr><th>status</th><th>title</th></tr>" +
                AccountRow("7000000001", "2017 Toyota Tacoma SR5", now.AddHours(-3)) +
                AccountRow("7000000002", "2017 Toyota Tacoma", now.AddMinutes(-5)) +
                AccountRow("7000000003", "2019 Honda Civic", now.AddMinutes(-1)) +
                "</table></body></html>";
            // The header row of th cells is not counted, leaving the three posting rows.
            var rows = PostIdDetectionHelper.getTrCollection(page);
            Assert.Equal(3, rows.Count);
            // Both Tacoma rows match the longer searched title. The one posted 5 minutes ago wins,
            // while the Civic row, though newest of all, does not match.
            PostIdDetectionHelper.MaxDateTrWithDate newest = PostIdDetectionHelper.getMaxDateTr(rows, "2017 Toyota Tacoma SR5 4WD");
            Assert.True(newest.DateIsValid());
            Assert.Equal(new[] { "7000000002", "https://sfbay.craigslist.org/ctd/d/7000000002.html", "https://post.craigslist.org/manage/7000000002" },
                new[] { PostIdDetectionHelper.GetPostId(newest.Node), PostIdDetectionHelper.GetViewUrl(newest.Node), PostIdDetectionHelper.GetManageUrl(newest.Node) });
            Assert.True(PostIdDetectionHelper.DidIdNotPresented("7000000002"));
            // When no title matches, the result still exists, but its Node is null.
            Assert.Null(PostIdDetectionHelper.getMaxDateTr(rows, "2020 Ford Focus").Node);
        }

        [Theory]
        [InlineData("<ul class='ul'><li>View your post at <a href='https://sfbay.craigslist.org/ctd/d/7012345678.html'>here</a></li>" +
            "<li>Manage your post <a href='https://post.craigslist.org/manage/x'>here</a></li></ul>", "7012345678", "https://sfbay.craigslist.org/ctd/d/7012345678.html")]
        [InlineData("<table id='postingInvoice'><tr><td>PostingID 7098765432: cars and trucks</td><td>$5.00</td></tr></table>", "7098765432", "")]
        public void PostIdDetection_OnTheConfirmationPage_ReadsThePostId(string body, string id, string viewUrl)
        {
            // The id comes either from the view link in a list or from an invoice cell; in both
            // cases the manage url is built from that id.
            PostingInfo info = PostIdDetectionHelper.getInfo("<html><body><h2>Thanks for posting with us</h2>" + body + "</body></html>");
            Assert.Equal(new[] { id, viewUrl, "https://post.craigslist.org/manage/" + id }, new[] { info.postingID, info.viewURL, info.manageURL });
        }

        [Theory]
        [InlineData("Your card was charged. Payment Id: 20240305123 Thanks for posting with us", "20240305123")]
        [InlineData("Payment Id: 123 Thanks for posting with us", "n/a")]
        public void PaymentId_IsTheNumberAfterPaymentIdOrNa(string body, string expected)
        {
            // Only a long number counts: the 11 digits of the first case give the id, while the 3
            // digits of the second give "n/a".
            Assert.Equal(expected, PostIdDetectionHelper.getPaymentId(body));
        }
    }

    /// <summary>
    /// Post checked, run from the main window as the user does.
    /// </summary>
    public class PostQueueTests : IClassFixture<DmsServerFixture>
    {
        readonly DmsServerFixture dms;

        public PostQueueTests(DmsServerFixture dms)
        {
            this.dms = dms;
        }

        [Fact]
        public void PostChecked_OpensOneTabAPost_NextWhenClosed_AndBooksTheRowWhenDone()
        {
            Form_Main main = Ui.OpenMain(dms);
            try
            {
                // Regions are loaded from the server first, so regions 0 and 1 can be checked.
                Ui.Call(main, "loadRegionsMenuItem_Click", null, EventArgs.Empty);
                main.RegionCheck(0, true);
                main.RegionCheck(1, true);
                main.SetCheckedStatusOfVehicles(new List<string> { "1003" }, true);
                // One vehicle in two regions: posting opens a single tab, for the first checked
                // region.
                Ui.Call(main, "postCheckedMenuItem_Click", null, EventArgs.Empty);

                UF_TabPost first = main.tabPageRegions.Single();
                Assert.Equal(main.GetCheckedRegionsList().First(), first.Text);
                // The vehicle still has the second region to go, so it is still an actual id.
                Assert.True(main.IsActualId("1003"));
                int row = main.GetRowIndexByCarId("1003");
                // The Ads count before the first post is booked.
                int ads = (int)main.GetNeedCell("Ads", row);
                // The first post is done while the vehicle waits for the second region: its row keeps the check.
                Ui.Call(first.Controls.OfType<UC_PostContainer_CefSharp>().Single(), "refreshRowInTable", "1003", "RAV4");
                // Booking a post adds one to Ads and sets LastPosted to a DateTimeEx.
                Assert.Equal(ads + 1, main.GetNeedCell("Ads", row));
                Assert.IsType<DateTimeEx>(main.GetNeedCell("LastPosted", row));
                Assert.Equal(true, main.GetNeedCell("Checked", row));

                // Closing the tab makes the queue open the next tab, for the second region.
                first.SetPostingProcess(PostingProcess.Close);
                Assert.True(Ui.WaitFor(() => main.tabPageRegions.Count == 1 && main.tabPageRegions[0] != first));
                UF_TabPost second = main.tabPageRegions[0];
                Assert.Equal(main.GetCheckedRegionsList().Last(), second.Text);
                // No region is left for the vehicle now, so booking this post clears its check.
                Assert.False(main.IsActualId("1003"));
                Ui.Call(second.Controls.OfType<UC_PostContainer_CefSharp>().Single(), "refreshRowInTable", "1003", "RAV4");
                Assert.Equal(false, main.GetNeedCell("Checked", row));

                second.SetPostingProcess(PostingProcess.Close);
                // Closing the last tab ends the queue with no tabs open.
                Assert.True(Ui.WaitFor(() => main.tabPageRegions.Count == 0));
            }
            finally
            {
                Ui.Close(main);
            }
        }
        [Fact]
        public void PausedPost_ContinueButton_LooksAtThePageAgain()
        {
            Form_Main main = Ui.OpenMain(dms);
            try
            {
                Ui.Call(main, "loadRegionsMenuItem_Click", null, EventArgs.Empty);
                main.RegionCheck(0, true);
                main.SetCheckedStatusOfVehicles(new List<string> { "1003" }, true);
                Ui.Call(main, "postCheckedMenuItem_Click", null, EventArgs.Empty);
                UF_TabPost tab = main.tabPageRegions.Single();
                TextBox log = Ui.Get<TextBox>(tab.Controls.OfType<UC_PostContainer_CefSharp>().Single(), "textBoxLog");
                // Counts the log lines that read the page title, one for each look at the page.
                Func<int> pageLooks = () => log.Lines.Count(x => x.Contains("Get Title"));
                Assert.True(Ui.WaitFor(() => pageLooks() == 1));
                ToolStripItemCollection buttons = Ui.Get<ToolStrip>(tab, "toolStripProcess").Items;
                // Pause and then Continue; Continue must make the tab look at the page a second
                // time.
                buttons.Cast<ToolStripItem>().Single(x => x.Text == "Pause").PerformClick();
                buttons.Cast<ToolStripItem>().Single(x => x.Text == "Continue").PerformClick();
                Assert.True(Ui.WaitFor(() => pageLooks() == 2));
                tab.SetPostingProcess(PostingProcess.Close);
                Assert.True(Ui.WaitFor(() => main.tabPageRegions.Count == 0));
            }
            finally
            {
                Ui.Close(main);
            }
        }

        [Fact]
        public void TaskLaunchedDuringAPosting_StartsWhenItsQueueEnds()
        {
            Form_Main main = Ui.OpenMain(dms);
            try
            {
                Ui.Call(main, "loadRegionsMenuItem_Click", null, EventArgs.Empty);
                string region = main.postingRegions[2].full_name;
                // Saves a task named PostQueueNext as a container file, for vehicle 1005 in the
                // third loaded region, with the status "Waiting".
                CLToolTasksInvoker.CreateContainer("PostQueueNext", true, false, "", false, "", false, false, false, false, "PostQueueNext", null,
                    DateTime.Now, "Once", new List<string> { "1005" }, new List<string> { region }, "", 1, 0, DateTime.MinValue, DateTime.MinValue, "", "Waiting");
                main.RegionCheck(0, true);
                main.SetCheckedStatusOfVehicles(new List<string> { "1003" }, true);
                Ui.Call(main, "postCheckedMenuItem_Click", null, EventArgs.Empty);
                // As Program's callback queues a task launched while no task was loaded.
                CLToolTasksConfig.Container = new TaskPostsContainer { NextTask = "PostQueueNext" };

                main.tabPageRegions.Single().SetPostingProcess(PostingProcess.Close);
                // When the running queue ends, the waiting task starts with its own region and
                // vehicle and opens one tab.
                Assert.True(Ui.WaitFor(() => CLToolTasksConfig.Container.Status == "Started" && main.tabPageRegions.Count == 1));
                Assert.Equal(new[] { region }, main.GetCheckedRegionsList());
                Assert.Equal(new[] { "1005" }, main.GetCheckedCars().Select(x => x.id));
                main.tabPageRegions.Single().SetPostingProcess(PostingProcess.Close);
                // The task's container file is marked Finished once its single tab closes.
                Assert.True(Ui.WaitFor(() => ContainersFilesHelper.GetContainer(ContainersFilesHelper.GetContainerPath("PostQueueNext")).Status == "Finished"));
            }
            finally
            {
                // Removes the task file and resets the shared container, so later tests start with
                // no task.
                File.Delete(ContainersFilesHelper.GetContainerFile("PostQueueNext"));
                CLToolTasksConfig.Container = new TaskPostsContainer();
                Ui.Close(main);
            }
        }

        /// <summary>
        /// The program started as its scheduled task starts it, with the grid's thumbnails on: its first post
        /// asks the DMS for the posting account while the thumbnails are loading. Its files are made here and
        /// copied to its own data folder.
        /// </summary>
        [Fact]
        public void ScheduledStartWithThumbnails_ReachesPosting()
        {
            ApplicationSettings.Init();
            var regions = new PostingRegions();
            // Regions and grid options are made here from the server, then copied into the started
            // program's data folder.
            Assert.True(regions.LoadRegions(DomainPostingInfo.DmsUrl("regions", dms.Profile())));
            regions.Save();
            new VehicleGridOptions(false, true, true, true, false, false, true, true, true, true, false, false, false, true, "Both").Save();
            CLToolTasksInvoker.CreateContainer("PostScheduled", false, false, "", false, "", false, true, false, false, "PostScheduled", null,
                DateTime.Now, "Once", new List<string>(), new List<string> { regions[0].full_name }, "", 1, 2, DateTime.MinValue, DateTime.MinValue, "", "Waiting");
            // The started program's data folder: three levels above this process's
            // CommonAppDataPath, then the program's own folder names and version.
            string programData = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Application.CommonAppDataPath))),
                "ZentaNor", "ZentaNor", "1.0.0.0");
            string[] files = { ApplicationSettings.ApplicationPath_Regions, ApplicationSettings.ApplicationPath_TableOptions,
                ContainersFilesHelper.GetContainerFile("PostScheduled") };
            Directory.CreateDirectory(Path.Combine(programData, "Tasks"));
            foreach (string file in files)
            {
                // Each file keeps its path relative to the data folder, moved under the program's
                // folder.
                File.Copy(file, file.Replace(Application.CommonAppDataPath, programData), true);
            }
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZentaNor.exe");
            // Started under mono with the same command-line login as Ui.OpenMain, plus a task
            // container path under the data folder.
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -login " + dms.Domain + " dealer secret -container \"Tasks\\PostScheduled.xml\"")
                { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    // The server's request log must show a thumbnail request and a posting-account
                    // request, each within 30 seconds.
                    Assert.True(Ui.WaitFor(() => dms.Requests.Any(x => x.Contains("/thumbnail ")), 30000));
                    Assert.True(Ui.WaitFor(() => dms.Requests.Any(x => x.Contains("/getclaccount/ ")), 30000));
                }
                finally
                {
                    // The program does not end on its own here, so it is killed; its files are
                    // then removed from both folders.
                    program.Kill();
                    program.WaitForExit(5000);
                    foreach (string file in files.Concat(new[] { ApplicationSettings.ApplicationPath_Profiles, ApplicationSettings.ApplicationPath_Accounts }))
                    {
                        File.Delete(file);
                        File.Delete(file.Replace(Application.CommonAppDataPath, programData));
                    }
                }
            }
        }
    }
}
