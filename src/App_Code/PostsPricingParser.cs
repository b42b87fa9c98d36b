/*
 * Updates the prices of a craigslist account's active posts so they match the prices of the
 * matching vehicles. Go logs in through the embedded Awesomium WebControl to get a session cookie.
 * It then downloads each account listing page over HttpProtocol with that cookie and hands every
 * posting row to reworkPost. A post whose title price differs from the vehicle price is opened in
 * the browser, and injected JavaScript rewrites its Ask and PostingBody fields before it is
 * published, with an email confirmation when the site asks for one. Browser work is marshalled
 * through WebControl.Invoke, an AutoResetEvent passes the turn from one post to the next, and four
 * counters report progress through SetStats.
 */
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Awesomium.Windows.Forms;
using Awesomium.Core;
using System.Windows.Forms;

namespace ZentaNor.App_Code
{
    /// <summary>
    /// Logs its message to LogController as soon as it is constructed, so the text is recorded even
    /// where the throw is caught without logging; GetPages throws it when a page has none of the
    /// expected listing elements.
    /// </summary>
    public class UnableToLoginIntoClException : Exception
    {
        public UnableToLoginIntoClException(string message) : base(message)
        {
            LogController.AddError(message);
        }
    }

    public class PostsPricingParser
    {
        
        Vehicle _currentVehicle;
        PostingOptions postOptions;
        bool _breaked;
        public EventHandler AllPostsChecked;
        private int _totalPosts = 0;
        private int _currentPost = 0;
        private int _openedPosts = 0;
        /// <summary>
        /// Receives the current, total, opened and fixed counts whenever one of the four counters
        /// below changes.
        /// </summary>
        Action<int, int, int, int> SetStats;
        Action<string> SetLogMessage;
        List<Vehicle> _vehicles;
        PostingAccount _postingAccount;
        public WebControl WebControl;
        string _cookie;
        /// <summary>
        /// LoadingFrame and TargetURLChanged set this to false and LoadingFrameComplete sets it to
        /// true; GetCookie's loops pump WebCore.Update on the control's thread until it turns true,
        /// and the calling thread also clears it.
        /// </summary>
        volatile bool loaded;

        private int _fixedPosts = 0;
        /// <summary>
        /// Each counter setter stores its value and then pushes all four counters to SetStats, with
        /// the new value in its own slot.
        /// </summary>
        public int FixedPosts
        {
            get { return _fixedPosts; }
            set
            {
                _fixedPosts = value;
                SetStats(CurrentPost, TotalPosts, OpenedPosts, value);
            }
        }
        public int OpenedPosts
        {
            get { return _openedPosts; }
            set
            {
                _openedPosts = value;
                SetStats(CurrentPost, TotalPosts, value, FixedPosts);
            }
        }
        public int TotalPosts
        {
            get { return _totalPosts; }
            set
            {
                _totalPosts = value;
                SetStats(CurrentPost, value, OpenedPosts, FixedPosts);
            }
        }
        public int CurrentPost
        {
            get { return _currentPost; }
            set
            {
                _currentPost = value;
                if (SetStats != null)
                {
                    SetStats(value, TotalPosts, OpenedPosts, FixedPosts);
                }
            }
        }

        public List<string> PostsNotFound;
        public List<string> FixedPostsInfo;

        /// <summary>
        /// Turn token between posts. It starts signaled so that the first post's WaitOne returns at
        /// once.
        /// </summary>
        AutoResetEvent handle = new AutoResetEvent(true);
        public string GetCookie(string login, string password)
        {
            // Control.Invoke runs the delegate on the control's thread and blocks the caller until
            // it returns, so both pages have loaded before the form is filled; WebCore.Update lets
            // the LoadingFrameComplete handler set loaded.
            WebControl.Invoke(new Action(
                () => {
                    WebControl.Visible = true;
                    WebControl.Source = new Uri("http://craigslist.org");
                    while (!loaded)
                    {
                        WebCore.Update();
                    }
                    // Cleared between the two navigations so that the second wait cannot pass on
                    // the first page's completion.
                    loaded = false;
                    WebControl.Source = new Uri(@"https://accounts.craigslist.org/login");
                    while (!loaded)
                    {
                        WebCore.Update();
                    }
                }
                ));
            
            try
            {
                loaded = false;
                // Login and password are JavaScript-encoded before they go into single-quoted
                // literals, so a quote in either cannot end the string.
                var nextCode = String.Format("document.getElementById('inputEmailHandle').value='{0}'", HttpUtility.JavaScriptStringEncode(login));
                Execute(nextCode);
                nextCode = String.Format("document.getElementById('inputPassword').value='{0}'", HttpUtility.JavaScriptStringEncode(password));
                Execute(nextCode);
                // Submits by clicking the first button element, then waits for the navigation to
                // end before reading the cookie.
                nextCode = "document.getElementsByTagName('button')[0].click()";
                Execute(nextCode);
                string cook = string.Empty;
                Waiting();
                GetResult("document.cookie;", out cook);
                return cook;
            }
            catch (Exception ex) 
            {
                LogController.AddError(ex);
            }
            // Any failure while filling the form or reading the cookie is logged and gives an
            // empty cookie instead of an exception.
            return "";
            
        }

        public PostsPricingParser(PostingAccount currentAccount, Action<int, int, int, int> setStats, Action<string> setLogMessage, List<Vehicle> vehicles, WebControl webControl)
        {
            WebControl = webControl;

            // These handlers keep loaded in step with the control's navigation, which the wait
            // loops in GetCookie depend on.
            WebControl.LoadingFrame += (s, a) => {
                loaded = false;
            };
            WebControl.LoadingFrameComplete += (s, a) => {
                loaded = true;
            };

            WebControl.TargetURLChanged += (s, a) => {
                loaded = false;
            };
            SetLogMessage = setLogMessage;
            SetStats = setStats;
            _vehicles = vehicles;
            _postingAccount = currentAccount;
            handle.Set();
            PostsNotFound = new List<string>();
            FixedPostsInfo = new List<string>();
        }

        /// <summary>
        /// Leaves WebControl, SetStats and both lists unset, so Go and the counter setters need the
        /// other constructor.
        /// </summary>
        public PostsPricingParser()
        {
        }

        public void Go(string login, string password)
        {
            // Options are restored here because FixFieldsAndContinue passes them to Form_Interval
            // after each fixed post.
            postOptions = new PostingOptions();
            HttpProtocol httpRequest = new HttpProtocol();
            string URI = string.Empty;
            try
            {
                postOptions.InitFromRestore();
                URI = "https://accounts.craigslist.org/login/home";
                _cookie = GetCookie(login, password);
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                SetLogMessage("Awesomuim is crashed, please restart pricing updater");
                throw;
            }
            // The account home page is downloaded over plain HTTP with the browser's cookie; if
            // CheckAnswer rejects the response, Go returns without parsing and without raising
            // AllPostsChecked.
            string sResponse = httpRequest.GetRequest(URI, _cookie);

            if (httpRequest.CheckAnswer(sResponse))
            {
                try
                {
                    GetAccountPages(sResponse, URI);
                    // Raised only after every page has been parsed; an exception from any page
                    // skips it.
                    AllPostsChecked(this, new EventArgs());
                }
                catch (UnableToLoginIntoClException ex)
                {
                    LogController.AddError(ex);
                    SetLogMessage("CL is sick or need timeout. Please try again later");
                    throw;
                }
                finally
                {
                    // Clears cache and cookies of every Awesomium session whether parsing
                    // succeeded or failed, so the login session does not outlast the run.
                    ClearCache();
                }
            }
        }


        private void ClearCache() {
            WebControl.Invoke(new Action(() =>
            {
                foreach (var item in WebCore.Sessions)
                {
                    item.ClearCache();
                    item.ClearCookies();
                }
            }));
        }

        void GetAccountPages(string sResponse, string sRequest)
        {
            SetLogMessage("Please wait. Prepare for parsing page(s).");
            try
            {
                // GetPages returns only the paginator links and also sets TotalPosts; the first
                // page is not among those links.
                ArrayList pages = GetPages(sResponse);
                int currentPage = 1;
                string logString = "Please wait. Load data.";
                if (pages.Count > 0)
                {
                    // The page count is the number of links plus the first page, so two paginator
                    // links show 'total pages count 3'.
                    logString += " From page " + currentPage + ", total pages count " + (pages.Count + 1) + ".";
                }
                SetLogMessage(logString);
                // The first page is downloaded again here instead of reusing sResponse.
                string data = GetPageData(sRequest, _cookie);
                
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(data);

                parceAds(doc);
                if (pages.Count > 0)
                {
                    foreach (string URL_Params in pages)
                    {
                        currentPage++;
                        SetLogMessage("Please wait. Load cars data. From page " + currentPage + ", total pages count " + (pages.Count + 1) + ".");
                        // Each paginator href is appended unchanged to the account home URL.
                        sRequest = ("https://accounts.craigslist.org/login/home" + URL_Params);
                        data = GetPageData(sRequest, _cookie);
                        doc.LoadHtml(data);
                        parceAds(doc);
                    }
                }
            }
            catch (UnableToLoginIntoClException)
            {
                throw;
            }
        }


        ArrayList GetPages(string sResponse)
        {
            ArrayList pagesData = new ArrayList();
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(sResponse);

            HtmlNodeCollection paginatorNextPage = doc.DocumentNode.SelectNodes("//legend[@id='paginator1']/a");
            HtmlNodeCollection paginatorTotalCount = doc.DocumentNode.SelectNodes("//legend[@id='paginator1']/small/b");
            HtmlNodeCollection postsTotalCount = doc.DocumentNode.SelectNodes("//table[contains(@class,'accthp_postings')]//tr");

            // If all three lookups fail, the response is not treated as a listing and the whole
            // run is stopped.
            if (paginatorNextPage == null && paginatorTotalCount == null && postsTotalCount == null)
            {
                throw new UnableToLoginIntoClException("Something going wrong, restart price updating process");
            }

            if (paginatorNextPage != null)
            {
                foreach (HtmlNode element in paginatorNextPage)
                {
                    string URL_Params = element.Attributes["href"].Value;
                    pagesData.Add(URL_Params);
                }
            }
            if (paginatorTotalCount != null)
            {
                // The total comes from the third bold element in the paginator's small text;
                // without a paginator it is the number of all rows in the postings table.
                TotalPosts = Convert.ToInt32(paginatorTotalCount[2].InnerText);
            }
            else
            {
                TotalPosts = postsTotalCount.Count;
            }
            return pagesData;
        }

        string GetPageData(string URI, string cookie)
        {
            HttpProtocol httpRequest = new HttpProtocol();
            return httpRequest.GetRequest(URI, cookie);
        }

        public void parceAds(HtmlDocument doc)
        {
            // A row counts as a post only if one of its cells holds a small element of class gc;
            // if nothing matches, the page produces no work.
            HtmlNodeCollection collection = doc.DocumentNode.SelectNodes("//table[contains(@class,'accthp_postings')]//tr[td/small[@class='gc']]");
            if (collection != null)
            {
                foreach (HtmlNode item in collection)
                {
                    try
                    {
                        reworkPost(item);
                    }
                    catch (Exception ex)
                    {
                        LogController.AddError(ex);
                        // The failed post may not have released the next one.
                        handle.Set();
                        continue;
                    }
                }
            }
        }

        void reworkPost(HtmlNode item)
        {
            string link = string.Empty;
            string price = string.Empty;
            // Blocks until the previous post signals, then swaps in a new unsignaled event; every
            // way out of this post must call Set, or the next WaitOne blocks forever.
            handle.WaitOne();
            handle.Dispose();
            handle = new AutoResetEvent(false);
            // Incremented before any check, so skipped and failed posts also move CurrentPost
            // forward.
            CurrentPost++;
            var statusNode = item.SelectSingleNode(".//td[@class='status Z']//small[@class='gc']");
            var idNode = item.SelectSingleNode(".//td[@class='postingID Z']");
            if (idNode == null)
            {
                handle.Set();
                SetLogMessage("Field selection error for 'postingID Z'");
                return;
            }
            // Keeps only the digits of the ID cell: 'ID 7012345678' becomes '7012345678'.
            var id = Regex.Replace(idNode.InnerText, "[^0-9]", "");
            // Only posts whose status reads exactly 'Active' are priced; all others are logged and
            // skipped.
            if (statusNode == null || statusNode.InnerText != "Active")
            {
                handle.Set();
                SetLogMessage("Post "+ id + " status: '"+(statusNode != null ? statusNode.InnerText : "{null}"));
                return;
            }
            var form = item.SelectSingleNode(".//form");
            // GetAttributeValue gives the empty default when action is missing, and Fix then stops
            // on the empty link.
            var formAction_Link = form.GetAttributeValue("action","");
            if (formAction_Link != null)
            {
                link = formAction_Link;
            }
            var titleNode = item.SelectSingleNode(".//td[@class='title Z']");

            #region Get Price
            // The price is read after the last dash of the title: 'Civic - $12500' gives '-
            // $12500' and then '12500'. With no dash, or no '$' followed by digits, price stays
            // empty.
            var dashIndex = titleNode.InnerText.LastIndexOf('-');
            if (dashIndex > -1)
            {
                var afterDash = WebUtility.HtmlDecode(titleNode.InnerText.Substring(dashIndex,titleNode.InnerText.Length - dashIndex));
                var reg = Regex.Match(afterDash, @"(\$[\d]{1,12})");
                price = reg.Value.Replace("$", string.Empty);
            }
            #endregion
            // The post ID is looked up in the catalogue, and the vehicle's full data is then
            // reloaded with the credentials of the main form's profile.
            var vehicle = VehiclePostsCatalogue.Get(id);
            if (vehicle != null)
            {
                var user = Program.MainForm.formAuthorization.mcProfile.sUser;
                var server = Program.MainForm.formAuthorization.mcProfile.sDomen;
                var pass = Program.MainForm.formAuthorization.mcProfile.sPass;
                
                if (SetLogMessage != null) { SetLogMessage("Getting full vehicle data"); }
                var vehicleId = vehicle.id;
                vehicle = vehicle.LoadVehicle(user, server, pass, vehicle.id);
                if (vehicle != null)
                {
                    // Prices are compared as strings, so '12500' and '12,500' count as different.
                    if (price != vehicle.price)
                    {
                        _currentVehicle = vehicle;
                        // The vehicle's price is passed as the new price and the title price as
                        // the old one; _currentVehicle is kept for the email check in Publish.
                        Fix(link, vehicle.price, price,id);
                    }
                    else
                    {
                        handle.Set();
                        SetLogMessage(id + ": '" + (price ?? "null") + "' vs in dms: '" + vehicle.price + "'");
                    }
                }
                else
                {
                    SetLogMessage("Vehicle " + vehicleId + " not found");
                    handle.Set();
                }
            }
            else
            {
                handle.Set();
                if (SetLogMessage != null) { SetLogMessage("Vehicle with post " + id + " not found in catalogue"); }
                // Post IDs that have no catalogue entry are collected for the caller.
                if (PostsNotFound != null) { PostsNotFound.Add(id); }
            }
        }

        void Fix(string link, string newPrice, string oldPrice, string postId)
        {
            try
            {
                // Every early return and catch here sets the token, because the post ends without
                // reaching FixFieldsAndContinue.
                if(link == string.Empty)
                {
                    LogController.AddError("Empty link to post");
                    handle.Set();
                    return;
                }
                Console.WriteLine("Open post");
                WebControl.Invoke(new Action(() =>
                {
                    WebControl.Source = new Uri(link);
                }));
                Console.WriteLine("Waiting");
                Waiting();
                Console.WriteLine("Load edit page");
                LoadEditPage();
                // Counts a post only once its edit form has appeared; LoadEditPage throws before
                // this line otherwise.
                OpenedPosts++;
                SetLogMessage("Page is loaded");
                FixFieldsAndContinue(newPrice, oldPrice, postId, link);
            }
            catch (ThreadAbortException ex) 
            {
                // A thread abort still releases the next post before it is rethrown.
                handle.Set();
                LogController.AddError(ex);
                throw;
            }
            catch (Exception e)
            {
                // Any other failure ends only this post: it is logged, the token is set, and
                // parceAds goes on to the next row.
                SetLogMessage("Unable to fix problem: " + postId + " cuz " +e.Message);
                LogController.AddError(e);
                handle.Set();
            }
        }

        void LoadEditPage()
        {
            // Clicks the first element of class managebtn to move from the post page to its edit
            // form.
            string nextCode = "$(document.getElementsByClassName('managebtn')[0].click())";
            Execute(nextCode);
            Waiting();
            string getHtml = "document.documentElement.outerHTML";
            string html = string.Empty;

            GetResult(getHtml, out html);

            // The page is loaded again up to 5 times; a post that never shows its edit form is given up.
            int reloads = 0;
            while (!CheckForNode(html, "//form[@id='postingForm']"))
            {
                // reloads is compared before it is incremented, so five reloads take place and the
                // sixth failed check throws.
                if (reloads++ == 5)
                {
                    throw new InvalidOperationException("The edit page did not open");
                }
                Console.WriteLine("Wait for edit page...");
                // Reads the current address and assigns it again, which reloads the same page.
                var url = WebControl.Source.AbsoluteUri;
                WebControl.Invoke(new Action(() => {
                    WebControl.Source = new Uri(url);
                }));
                Waiting();
                GetResult(getHtml, out html);
            }
        }

        /// <summary>
        /// A parse or XPath failure counts as not found, which makes LoadEditPage reload.
        /// </summary>
        bool CheckForNode(string html, string xpath)
        {
            try
            {
                HtmlDocument htmlDoc = new HtmlDocument();
                HtmlNode _node = null;
                htmlDoc.LoadHtml(html);
                _node = htmlDoc.DocumentNode.SelectSingleNode(xpath);
                Console.WriteLine("Check for node: " + (_node != null));
                return _node != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Pumps WebCore.Update on the control's thread while IsLoading is true, so the caller goes
        /// on only after the current load ends.
        /// </summary>
        void Waiting()
        {
            WebControl.Invoke(new Action(() =>
                {
                    while (WebControl.IsLoading)
                    {
                        WebCore.Update();
                    }
                })
             );
        }

        void FixFieldsAndContinue(string newPrice, string oldPrice, string postId,string link)
        {
            string oldBody = string.Empty;
            string body = string.Empty;
            // The body is read before any change so that every price spelling found in it can be
            // replaced.
            GetResult("$('#PostingBody').val()", out oldBody);
            string oldBodyPrice = ToBodyPrice(oldPrice);
            string newBodyPrice = ToBodyPrice(newPrice);
            // With an old price, four spellings of it ('12,500/month', '$12,500', '$12500',
            // '12500/month') become the new comma form, or 'CALL' when the vehicle has no price.
            // Without an old price, every 'CALL' becomes the new price.
            if (!string.IsNullOrEmpty(oldPrice))
            {
                if (String.IsNullOrEmpty(newPrice))
                {
                    body = oldBody.Replace(oldBodyPrice + "/month", "CALL").Replace("$" + oldBodyPrice, "CALL").Replace("$" + oldPrice, "CALL").Replace(oldPrice + "/month", "CALL");
                }
                else
                {
                    // Example: old price '12500' and new price '11900' turn both '$12,500' and
                    // '$12500' into '$11,900'.
                    body = oldBody.Replace(oldBodyPrice + "/month", newBodyPrice + "/month").Replace("$" + oldBodyPrice, "$" + newBodyPrice).Replace("$" + oldPrice, "$" + newBodyPrice).Replace(oldPrice + "/month", newBodyPrice + "/month");
                }
            }
            else {
                body = oldBody.Replace("CALL", "$" + newBodyPrice);
            }
            
            // The Ask field gets the new price as it is, without the comma used in the body.
            var nextCode = string.Format("$('#{0}').val('{1}')", "Ask", HttpUtility.JavaScriptStringEncode(newPrice));
            Execute(nextCode);
            // Line breaks are removed and apostrophes become the &#39; entity before JavaScript
            // encoding, so the body is sent as a single line.
            var validBody = Regex.Replace(body, @"[\r\n]", "");
            validBody = validBody.Replace("'", "&#39;");
            nextCode = string.Format("$('#{0}').val('{1}')", "PostingBody", HttpUtility.JavaScriptStringEncode(validBody));
            Execute(nextCode);

            GetResult("$('#PostingBody').val()", out oldBody);
            // Clicks the first bigbutton to submit the form; FixedPosts counts the post as soon as
            // the click is sent.
            nextCode = "$(document.getElementsByClassName('bigbutton')[0].click())";
            Execute(nextCode);
            FixedPosts++;
            Waiting();

            // Publish can throw; Fix then logs the error, and the post is not added to
            // FixedPostsInfo.
            ContinueWithImages();
            Publish();
            FixedPostsInfo.Add("{ID: '" + postId + "', URL: '" + link + "'}");
            SetLogMessage("Fixed: "+ postId + " price fixed to "+ newPrice);
            // Set only after publishing, so the next post starts when this one is complete.
            handle.Set();

            // ShowDialog blocks this thread until the interval form closes, which pauses the run
            // before the next post.
            Form_Interval interval = new Form_Interval(postOptions);
            interval.ShowDialog();
        }

        /// <summary>
        /// Inserts one comma before the last three characters: '12500' gives '12,500' and '1250000'
        /// gives '1250,000'; strings of three or fewer characters come back unchanged.
        /// </summary>
        string ToBodyPrice(string price) {
            if (price.Length > 3)
            {
                price = price.Insert(price.Length - 3, ",");
            }
            return price;
        }

        /// <summary>
        /// Reads the Ask, PostingTitle and PostingBody fields and returns true if any of them
        /// differs from the given value; bodies are compared after non-printable characters are
        /// replaced and tags are removed.
        /// </summary>
        bool IsNotEqualInfo(string price, string title, string body)
        {
            string pri;
            GetResult("$('#Ask').val()", out pri);
            string tit;
            GetResult("$('#PostingTitle').val()", out tit);
            string bod;
            GetResult("$('#PostingBody').val()", out bod);

            
            string curBody = Regex.Replace(StringsHelper.ReplaceNonPrintableCharacters(bod), @"</?.+?>", "");
            string targetBody = Regex.Replace(StringsHelper.ReplaceNonPrintableCharacters(body), @"</?.+?>", "");
            
            bool b = curBody == targetBody;
            bool p = pri == price;
            bool t = tit == title;
            return !(b && p && t);
        }

        void ContinueWithImages()
        {
            // Clicks the first element that has both the done and bigbutton classes, which moves
            // past the images step.
            var nextCode = "$(document.getElementsByClassName('done bigbutton')[0].click())";
            Execute(nextCode);
            Waiting();
        }

        void Publish()
        {
            // Clicks the first element of class button to publish, then loads the resulting page
            // into HtmlAgilityPack.
            var nextCode = "$(document.getElementsByClassName('button')[0].click())";
            Execute(nextCode);
            Waiting();

            HtmlDocument doc = new HtmlDocument();
            WebControl.Invoke(new Action(() =>
            {
                doc.LoadHtml((string)WebControl.ExecuteJavascriptWithResult("document.getElementsByTagName('html')[0].innerHTML"));
            }));

            var content = doc.DocumentNode.SelectSingleNode("//section[@id='thanks']");

            if(content != null)
            {
                // The mailbox is checked only when the thanks section asks for email confirmation;
                // any other result page finishes the post at once.
                if (content.InnerText.IndexOf("You should receive an email shortly") > -1)
                {
                    bool done = false;
                    int count = 0;
                    // Polls the mailbox for this vehicle's confirmation link. After the first miss
                    // count is 1 and the log says 'Rechecking #2'; when count reaches 5, the next
                    // pass throws.
                    while (!done)
                    {
                        if (count == 5)
                        {
                            MessageBox.Show("Unable to confirm email, 5 rechecking are failed");
                            throw new InvalidOperationException("Unable to confirm email, 5 rechecking are failed");
                        }
                        var linkConfirmFromEmail = EmailChecker.getConfirmUrlForVehicle(_postingAccount.pop3_server, _postingAccount.pop3_port, _postingAccount.email, _postingAccount.pass, _currentVehicle, false);
                        if (!string.IsNullOrEmpty(linkConfirmFromEmail) && !string.IsNullOrWhiteSpace(linkConfirmFromEmail))
                        {
                            try
                            {
                                WebControl.Invoke(new Action(() =>
                                {
                                    WebControl.Source = new Uri(linkConfirmFromEmail);
                                }));
                                Waiting();
                                // One successful navigation to the link completes the
                                // confirmation.
                                done = true;
                            }
                            catch (Exception ex)
                            {
                                LogController.AddError(ex);
                                SetLogMessage("Unable to confirm email: bad link");
                                throw new InvalidOperationException("Unable to confirm email: bad link");
                            }
                            
                        }
                        else
                        {
                            count++;
                            SetLogMessage("Can't find an e-mail in your mailbox. Rechecking #" + (count+1));
                        }
                    }
                }
            }
            // Cleared only when Publish ends normally; after a throw the last vehicle stays set
            // until the next Fix replaces it.
            _currentVehicle = null;
        }

        /// <summary>
        /// Runs the script on the control's thread and writes its string result to the console; the
        /// result is not returned.
        /// </summary>
        void Execute(string jsCode) {
            string res = "";
            WebControl.Invoke(new Action(() =>
            {
                res = (string)WebControl.ExecuteJavascriptWithResult(jsCode);
            }));
            Console.WriteLine(res);
        }

        /// <summary>
        /// Converts the script's value with ToString; Invoke blocks until the value is read, so
        /// result is filled in before the method returns.
        /// </summary>
        void GetResult(string jsCode, out string result)
        {
            string res = "";
            WebControl.Invoke(new Action(() =>
            {
                res = WebControl.ExecuteJavascriptWithResult(jsCode).ToString();
            }));
            result = res;
        }
    }
}
