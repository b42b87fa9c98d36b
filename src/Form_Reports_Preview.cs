/*
 * Previews a posting report and emails it as HTML. The caller passes in its own list of ReportItem
 * objects, the mail addresses and the column flags. When the form is shown, a background worker
 * fetches statistics, looks up missing live-ad links and renders the HTML into the browser pane.
 * Status and progress updates from that worker are marshalled back to the UI thread. The grid
 * mirrors the same list through a hidden Post ID column, so deleting rows edits the list and
 * triggers a new render. Send rebuilds the HTML from the current list and mails it on a second
 * worker, and the form closes with OK only when sending succeeds.
 */
using ZentaNor.App_Code;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace ZentaNor
{
    public partial class Form_Reports_Preview : Form
    {
        public PostingAccount account;
        /// <summary>
        /// isLink changes the second header to "Link to live add" and turns on link lookup; isBR,
        /// isLG, isClick and isCR each add one metric column, a header anchor and a legend line.
        /// </summary>
        public bool isLink;
        public bool isBR;
        public bool isLG;
        public bool isClick;
        public bool isCR;
        public string addressTo;
        public string addressFrom;
        public string addressCC;
        public string addressBCC;
        public string subject;
        public string dealer;
        /// <summary>
        /// When non-empty, each region heading becomes a search link for this word.
        /// </summary>
        public string keyWord;
        public DateTime date;
        /// <summary>
        /// The caller's own list, not a copy. Deletes made here, and the Clear on close or after
        /// sending, change the list the caller holds.
        /// </summary>
        public List<ReportItem> reportItems;
        List<ReportItem> reportItemTmp = new List<ReportItem>();
        MailSender mailSender;
        /// <summary>
        /// Written by the email worker's DoWork and read in its completed handler, which runs after
        /// DoWork returns.
        /// </summary>
        bool isMailSended;

        /// <summary>
        /// Holds the HTML of the last send attempt.
        /// </summary>
        string MessageBody;
        UC_Wait panel_wait;

        public Form_Reports_Preview(PostingAccount postingAccount, string adrTo, string adrFrom, string adrCC, string adrBCC, string mailSubj, string Dealer,
            DateTime Date, List<ReportItem> reportItem, bool  LINK, bool BR, bool LG, bool Click, bool CR, string KW)
        { 
            InitializeComponent();

            // Created in code and hidden until a send starts. While it is visible, panel_main is
            // hidden, so the wait panel fills the form.
            panel_wait = new UC_Wait();
            panel_wait.Dock = DockStyle.Fill;
            panel_wait.Visible = false;
            this.Controls.Add(panel_wait);

            account = postingAccount;
            reportItems = reportItem;
            addressTo = adrTo;
            addressFrom = adrFrom;
            addressCC = adrCC;
            subject = mailSubj;
            date = Date;
            dealer = Dealer;
            isLink = LINK;
            addressBCC = adrBCC;
            isBR = BR;
            isLG = LG;
            isClick = Click;
            isCR = CR;
            keyWord = KW;
        }

        /// <summary>
        /// Returns a search URL for keyWord in the first posting region whose normalized full name
        /// contains searchRegion, or an empty string when no region matches. GetMessageBody passes
        /// in a name that has already had the same normalization.
        /// </summary>
        string GetLinkByKeyWordInRegion(string searchRegion)
        {
            foreach (var pr in Program.MainForm.postingRegions)
            {
                var tmp = pr.full_name;
                var pos = tmp.IndexOf('(');
                if (pos > -1)
                {
                    // Keeps the first four characters and the text after the first '(', then drops
                    // the last character. "ABCD Metro (xyz)" becomes "ABCD xyz)" and then "ABCD
                    // xyz". A name with a '(' must be at least four characters long, or Remove
                    // throws.
                    tmp = tmp.Remove(4, tmp.Count() - 4) + " " + tmp.Remove(0, pos + 1);
                    tmp = tmp.Remove(tmp.Count() - 1);
                }

                // A case-sensitive substring test, so a short name can match the first of several
                // regions that contain it.
                if (tmp.IndexOf(searchRegion) > -1)
                {
                    // The region's domain becomes the subdomain of the search URL.
                    string pageLink = "http://" + pr.domain + ".craigslist.org";
                    HttpProtocol http = new HttpProtocol();
                    http.GetRequest(pageLink);
                    // The caller HTML-encodes the returned URL before placing it in the href
                    // attribute.
                    return (pageLink + "/search/?areaID=&subAreaID=&query=" + WebUtility.UrlEncode(keyWord) + "&catAbb=sss");
                }
            }

            return "";
        }
        /// <summary>
        /// Refuses to send while the load worker is still running. The body is rebuilt from
        /// reportItems at click time, so it reflects deletes even if the preview pane was not
        /// refreshed.
        /// </summary>
        private void buttonCommit_Click(object sender, EventArgs e)
        {
            if (!backgroundWorkerLoadBody.IsBusy)
            {
                string htmlBody = GetHtmlBody(GetMessageBody());

                if (htmlBody != "")
                {
                    // With subject "Report", dealer "North" and 12 items, this gives "Report -
                    // North <date text>. Total = 12.".
                    string mailSubj = subject + " - " + dealer + " " + CommonFunctions.DateTimeToString(date) + ". Total = " + reportItems.Count.ToString() + ".";
                    MessageBody = htmlBody;
                    // The send runs on backgroundWorkerEmailSender so the form stays responsive.
                    // Its completed handler restores the panels.
                    mailSender = new MailSender(addressFrom, addressTo, addressCC, addressBCC, mailSubj, MessageBody);
                    panel_main.Visible = false;
                    panel_wait.Visible = true;
                    tsslMessage.Text = "Sending message...";
                    backgroundWorkerEmailSender.RunWorkerAsync();
                }
                else
                {
                    ErrorBox.ShowWarning("Can't find body for mail.");
                }
            }
            else
                ErrorBox.ShowWarning("Message is generating, please wait.");
        }

        /// <summary>
        /// A linear scan using string equality, which is ordinal and case-sensitive. GetMessageBody
        /// uses it to collect distinct region abbreviations. Every element is cast to string.
        /// </summary>
        private bool CheckOnExistItem(ArrayList al, string data)
        {
            foreach (var item in al)
            {
                if ((string)item == data)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Called from the load worker. Off the UI thread it re-invokes itself through Invoke,
        /// which blocks until the label is updated, and Refresh repaints the strip at once.
        /// </summary>
        void ShowMessage(string msg)
        {
            if (this.statusStrip1.InvokeRequired)
            {
                Action<string> message = ShowMessage;
                this.statusStrip1.Invoke(message, new object[] { msg });
            }
            else
            {
                this.tsslMessage.Text = msg;
                this.statusStrip1.Refresh();
            }
        }

        /// <summary>
        /// Same marshalling pattern as ShowMessage. Value must lie within min and max or the
        /// progress bar throws; every caller here passes 0.
        /// </summary>
        void SetProgressBar(int min, int max, int step, int val)
        {
            if (this.statusStrip1.InvokeRequired)
            {
                Action<int, int, int, int> message = SetProgressBar;
                this.statusStrip1.Invoke(message, new object[] { min, max, step, val });
            }
            else
            {
                this.toolStripProgressBar1.Minimum = min;
                this.toolStripProgressBar1.Maximum = max;
                this.toolStripProgressBar1.Step = step;
                this.toolStripProgressBar1.Value = val;
            }
        }

        /// <summary>
        /// Advances the bar by the Step set in SetProgressBar, on the UI thread.
        /// </summary>
        void ProgressBarPerformStep()
        {
            if (this.statusStrip1.InvokeRequired)
            {
                Action message = ProgressBarPerformStep;
                this.statusStrip1.Invoke(message, new object[] { });
            }
            else
            {
                this.toolStripProgressBar1.PerformStep();
            }
        }

        /// <summary>
        /// Shown during the load phase and hidden once rendering is done.
        /// </summary>
        void ProgressBarVisible(bool visible)
        {
            if (this.statusStrip1.InvokeRequired)
            {
                Action<bool> message = ProgressBarVisible;
                this.statusStrip1.Invoke(message, new object[] { visible });
            }
            else
            {
                this.toolStripProgressBar1.Visible = visible;
            }
        }

        /// <summary>
        /// Collects every posting region whose cl_id equals the argument, in list order, and
        /// returns an empty list when none match.
        /// </summary>
        public List<PostingRegion> GetAllRegionAbbs(string region)
        {
            List<PostingRegion> localRegions = new List<PostingRegion>();
            for (int i = 0; i < Program.MainForm.postingRegions.Count; i++)
            {
                if (Program.MainForm.postingRegions[i].cl_id == region)
                {
                    localRegions.Add(Program.MainForm.postingRegions[i]);
                }
            }
            return localRegions;
        }

        /// <summary>
        /// Fetches the item's management page with the shared Form_Reports cookie and pulls the
        /// live-ad URL out of the confirmation text. Any exception, including one from a null
        /// ahref, is logged and yields an empty string.
        /// </summary>
        public string GetHrefEx(ReportItem item)
        {
            string mcsLink = "";
            HttpProtocol http = new HttpProtocol();
            try
            {
                string link = item.ahref;
                // ahref is preferred, and link is used only when ahref is empty.
                if (link.Length < 1)
                {
                    link = item.link;
                }
                string innerData = http.GetRequest(link, Form_Reports._cookie);
                // Because . does not match newlines, the phrase and its anchor must sit on one
                // line of the page for a match.
                string pattern = @"Your.*posting.*can.*be.*seen.*at.*<a.*>.*<.*/.*a.*>";
                Match match = Regex.Match(innerData, pattern);
                if (match.Success)
                {
                    mcsLink = match.Groups[0].Value;
                    // This takes the text after the first '>' in the match, up to the next '<'.
                    // From "Your posting can be seen at <a href='u'>LIVE</a>" it gets "LIVE".
                    mcsLink = mcsLink.Substring(mcsLink.IndexOf(">") + 1);
                    mcsLink = mcsLink.Substring(0, mcsLink.IndexOf("<"));
                }
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
            }
            return mcsLink;
        }

        /// <summary>
        /// Runs on backgroundWorkerLoadBody. It needs a profile with a non-empty sDomen and
        /// otherwise warns and closes the form. With one, it gets PostingHistory.GetStatistics for
        /// the items and, when a metric column is on, copies BR, LG, clicks and CR onto the items
        /// with the same post id, resolves links when isLink is set, and writes the rendered HTML
        /// to the preview pane.
        /// </summary>
        public void RefreshBodyMessage()
        {
            PostingProfile profile = Program.MainForm.formAuthorization.mcProfile;
            if (profile.sDomen != "")
            {
                List<PostingHistory> statistics = PostingHistory.GetStatistics(profile, reportItems);
                ProgressBarVisible(true);
                // The bar first spans all items. The link phase resets it to the number of items
                // that still need a link.
                SetProgressBar(0, reportItems.Count, 1, 0);

                if (isBR || isLG || isCR || isClick)
                {
                    ShowMessage("Load data from dms.");
                    ShowMessage("Get vehicle post id from history.");
                    foreach (var stat in statistics)
                        foreach (var item in reportItems.Where(x => x.post_id == stat.clPostID))
                        {
                            item.bounce_rate = stat.Bounce_rate;
                            item.leads_generate = stat.Leads_generated;
                            item.clicks = stat.Clicks;
                            item.conversion_ratio = stat.Conversion_ratio;
                        }
                    ProgressBarPerformStep();
                }
                //Get Link
                if (isLink)
                {
                    int totalCount = 0;
                    int progress = 0;
                    {
                        for (int i = 0; i < reportItems.Count; i++)
                        {
                            // An item needs a link when it has none, or when its link contains
                            // "manage" in any case. The loop below repeats the same test, so the
                            // count equals the number of steps.
                            if (string.IsNullOrEmpty(reportItems[i].link) || reportItems[i].link.ToLower().IndexOf("manage") > -1)
                            {
                                totalCount++;
                            }
                        }
                        if (totalCount > 0)
                            SetProgressBar(0, totalCount, 1, 0);
                    }
                    for (int i = 0; i < reportItems.Count; i++)
                    {
                        if ((reportItems[i].link == null) || (reportItems[i].link == "")
                           || (reportItems[i].link.ToLower().IndexOf("manage") > -1)
                           )
                        {
                            progress++;
                            // The region name is used only in the status text.
                            string regionFullName = Program.MainForm.postingRegions.GetRegionByAbb(reportItems[i].region_abb).full_name;
                            ShowMessage("Region" + regionFullName + "\r\n" +
                                "Generate link to - " + reportItems[i].title + "\r\n" +
                                progress.ToString() + " from total count " + totalCount);
                            ProgressBarPerformStep();
                            // One try plus up to ten retries, with a 500 ms pause after each
                            // failed retry. An item that never resolves costs eleven requests and
                            // about five seconds, and its link is then left as it was.
                            string str = GetHrefEx(reportItems[i]);
                            if (String.IsNullOrEmpty(str))
                            {
                                for (int j = 0; j < 10; j++)
                                {
                                    str = GetHrefEx(reportItems[i]);
                                    if (String.IsNullOrEmpty(str))
                                    {
                                        Thread.Sleep(500);
                                    }
                                    else
                                    {
                                        reportItems[i].link = str;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                reportItems[i].link = str;
                            }
                        }
                    }
                }
                // Rendering happens after the link lookup so that resolved links appear in the
                // preview, on the UI thread that owns the preview pane.
                this.webBrowser1.Invoke(new Action(() => this.webBrowser1.DocumentText = GetHtmlBody(GetMessageBody())));
                ProgressBarVisible(false);
            }
            else
            {
                this.Invoke(new Action(() =>
                {
                    ErrorBox.ShowWarning("You are not previous loged in.");
                    Close();
                }));
            }

        }

        /// <summary>
        /// Wraps a fragment in a minimal HTML 4.0 document that declares ISO-8859-1. The same
        /// wrapper serves both the preview pane and the mail body.
        /// </summary>
        public static string GetHtmlBody(string msg)
        {
            return "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">" +
                "<HTML><HEAD><META http-equiv=Content-Type " +
                " content=\"text/html; charset=iso-8859-1\">" +
                "</HEAD><BODY>" + msg + "</BODY></HTML>";
        }

        /// <summary>
        /// Builds the report fragment: a greeting table with the date and total, then one table per
        /// distinct region_abb in first-seen order, then a legend for the enabled metrics. Returns
        /// an empty string when reportItems is null.
        /// </summary>
        string GetMessageBody()
        {
            string message = "";
            if (reportItems != null)
            {
                ShowMessage("Please wait, creating message.");
                message = "<table><tr><td>Hello!</td></tr>";
                message += "<tr><td>This is posting report for " + CommonFunctions.DateTimeToString(date) + "</td></tr>";
                message += "<tr><td>Total - " + reportItems.Count.ToString() + " cars</td></tr>";
                message += "</table><br>";

                if (reportItems != null)
                {
                    // Collects the distinct region abbreviations in the order the items first use
                    // them; each becomes one table.
                    ArrayList abbnames = new System.Collections.ArrayList();
                    foreach (var item in reportItems)
                    {
                        if (!CheckOnExistItem(abbnames, item.region_abb))
                            abbnames.Add(item.region_abb);
                    }
                
                    // background color
                    string strBGTable = "background:#dfd;";

                    // Three fixed columns (status, title or link, type of post) plus one for each
                    // enabled metric. Both colspans use this count so the heading and total rows
                    // span the table. With isClick and isLG set, it is 5.
                    int columnCount = 3;
                    if (isBR)
                        columnCount++;
                    if (isLG)
                        columnCount++;
                    if (isCR)
                        columnCount++;
                    if (isClick)
                        columnCount++;

                    foreach (var item in abbnames)
                    {
                        message += "<table style='width:800px; white-space:nowrap; overflow:hidden; background:green; border-color:green; border-style:groove;'>";
                        message += "<tr style='border-color:green; background:lightyellow; text-align:center;'>";
                        message += "<td colspan='" + columnCount + "'>";
                        // Same normalization as in GetLinkByKeyWordInRegion, which receives this
                        // normalized name.
                        string regionName = Program.MainForm.postingRegions.GetRegionByAbb(item.ToString()).full_name;

                        {
                            var tmp = regionName;
                            var pos = tmp.IndexOf('(');
                            if (pos > -1)
                            {
                                tmp = tmp.Remove(4, tmp.Count() - 4) + " " + tmp.Remove(0, pos + 1);
                                tmp = tmp.Remove(tmp.Count() - 1);
                                regionName = tmp;
                            }
                        }

                        // If no region matches the name, the heading's href is empty.
                        if (keyWord != "")
                        {
                            message += "Click the title to see the live list <a href='" + WebUtility.HtmlEncode(GetLinkByKeyWordInRegion(regionName)) + "'><b>" + WebUtility.HtmlEncode(regionName) + "</b></a>";
                        }
                        else
                        {
                            message += "<b>" + WebUtility.HtmlEncode(regionName) + "</b>";
                        }
                        message += "</td></tr>";

                        string lightColor = "LimeGreen";
                        message += "<tr>" + "<td style='text-align:center; background:" + lightColor + ";'>" + "Status" + "</td>";

                        if (isLink)
                        {
                            message += "<td style='text-align:center; background:" + lightColor + ";'>" + "Link to live add" + "</td>";
                        }
                        else
                        {
                            message += "<td style='text-align:center; background:" + lightColor + ";'>" + "Title of add" + "</td>";
                        }

                        if (isClick)
                        {
                            message += "<td style='text-align:center; background:" + lightColor + ";'>" + "Clicks" + "</td>";
                        }

                        if (isLG)
                        {
                            // Metric headers link to the legend anchors written after all region
                            // tables. The header order (clicks, LG, CR, BR) must match the cell
                            // order below.
                            message += "<td style='text-align:center; background:" + lightColor + ";'>" + "<A href='#section1'>" + "LG" + "</A></td>";
                        }

                        if (isCR)
                        {
                            message += "<td style='text-align:center; background:" + lightColor + ";'>" + "<A href='#section3'>" + "CR" + "</A>" + "</td>";
                        }

                        if (isBR)
                        {
                            message += "<td style='text-align:center; background:" + lightColor + ";'>" + "<A href='#section4'>" + "BR" + "</A></td>";
                        }

                        message += "<td style='text-align:center; background:" + lightColor + ";'>" + "Type of post" + "</td></tr>";


                        int count = 0;
                        foreach (var local in reportItems)
                        {
                            if (local.region_abb == item.ToString())
                            {
                                string lColor = "";
                                // Only an exact "Active" status is green. Any other value,
                                // including a case variant, is gray.
                                if (local.status == "Active")
                                {
                                    lColor = "lightgreen";
                                }
                                else
                                {
                                    lColor = "lightgray";
                                }
                                message += "<tr>" + "<td style='text-align:center; background:" + lColor + ";'>" + WebUtility.HtmlEncode(local.status) + "</td>";

                                message += "<td style='" + strBGTable + "'>";

                                string title = local.title;
                                // Each call removes only the first case-insensitive occurrence.
                                // "BAD CREDIT" is handled before "CREDIT" so the whole phrase
                                // goes. "Civic bad credit approved OK" becomes "Civic   OK".
                                title = GetTitleWithoutWord(title, "BAD CREDIT");
                                title = GetTitleWithoutWord(title, "CREDIT");
                                title = GetTitleWithoutWord(title, "APPROVED");
                                title = GetTitleWithoutWord(title, "APPROVAL");
                                title = WebUtility.HtmlEncode(title);

                                // Items with an empty link show a plain, unlinked title.
                                if (local.link != "")
                                    message += "<a href='" + WebUtility.HtmlEncode(local.link) + "'>" + title + "</a>";
                                else
                                    message += title;

                                message += "</td>";

                                // clicks
                                if (isClick)
                                {
                                    message += "<td style='" + strBGTable + "text-align:center;'>";
                                    message += local.clicks;
                                    message += "</td>";
                                }

                                // lg
                                if (isLG)
                                {
                                    message += "<td style='" + strBGTable + "text-align:center;'>";
                                    message += local.leads_generate;
                                    message += "</td>";
                                }

                                // cr
                                if (isCR)
                                {
                                    message += "<td style='" + strBGTable + "text-align:center;'>";
                                    message += local.conversion_ratio;
                                    message += "</td>";
                                }

                                // br
                                if (isBR)
                                {
                                    message += "<td style='" + strBGTable + "text-align:center;'>";
                                    message += local.bounce_rate;
                                    message += "</td>";
                                }

                                // post type
                                message += "<td style='" + strBGTable + "text-align:center;'>";
                                message += WebUtility.HtmlEncode(local.post_type);
                                message += "</td>";

                                message += "</tr>";
                                count++;
                            }
                        }
                        // The total counts only this region's items.
                        message += "<tr style='text-align:center;'>" +
                            "<td colspan='" + columnCount + "' style='" + strBGTable + "'>" +
                            "Total : " + count.ToString() + "</td></tr>";
                        message += "</table><br>";
                    }

                    // The anchor names must match the href targets in the metric headers.
                    if (isLG)
                        message += "<A name='section1'>" + "LG - Leads generated" + "</A><br>";
                    if (isCR)
                        message += "<A name='section3'>" + "CR - Conversion ratio" + "</A><br>";
                    if (isBR)
                        message += "<A name='section4'>" + "BR - Bounce rate" + "</A>";
                    ShowMessage("Creating is done.");
                }
            }
            return message;
        }

        /// <summary>
        /// Removes the first occurrence of word, ignoring case, and keeps the spaces around it.
        /// Returns the title unchanged when word is absent.
        /// </summary>
        string GetTitleWithoutWord(string title, string word)
        {
            var pos = title.IndexOf(word, StringComparison.OrdinalIgnoreCase);
            if (pos > -1)
                title = title.Remove(pos, word.Length);

            return title;
        }

       
        #region DataGridView
        /// <summary>
        /// Columns must exist before rows are added, hence this order.
        /// </summary>
        private void Form_Reports_Preview_Load(object sender, EventArgs e)
        {
            InitializeDataGridView();
            GetAllItemForDataGridView();
        }

        /// <summary>
        /// Rebuilds the grid from reportItems, so the grid always matches the list order. Cell
        /// values follow the column order set in InitializeDataGridView.
        /// </summary>
        public void GetAllItemForDataGridView()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows.Clear();
            }

            for (int i = 0; i < reportItems.Count; i++)
            {
                dataGridView1.Rows.Add(new string[]
                {   
                    reportItems[i].post_id, 
                    reportItems[i].status, 
                    reportItems[i].title,
                    reportItems[i].post_type,
                    reportItems[i].region_abb});
            }
        }

        void InitializeDataGridView()
        {
            dataGridView1.Columns.Add("Post ID", "Post ID");
            dataGridView1.Columns.Add("Status", "Status");
            dataGridView1.Columns.Add("Title", "Title");
            dataGridView1.Columns.Add("Type", "Type");
            dataGridView1.Columns.Add("Region", "Region");

            // Hidden but kept, because buttonDelete_Click reads it to find each item.
            dataGridView1.Columns["Post ID"].Visible = false;
        }

        /// <summary>
        /// Returns the first item with this post_id, or null.
        /// </summary>
        ReportItem GetItemByPostID(string post_id)
        {
            foreach (var item in reportItems)
            {
                if (item.post_id == post_id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first item with this post_id and returns false when there is none.
        /// </summary>
        bool DeleteItem(string post_id)
        {
            ReportItem rItem = GetItemByPostID(post_id);
            if (rItem != null)
            {
                reportItems.Remove(rItem);
                return true;
            }
            return false;
        }

        #endregion
        /// <summary>
        /// Removes every selected item from the shared list, rebuilds the grid, then reruns the
        /// load worker to refresh the statistics, links and preview. While the worker is busy with
        /// the list, nothing is deleted and the user is asked to wait.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                if (!backgroundWorkerLoadBody.IsBusy)
                { 
                    foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                    {
                        DeleteItem(row.Cells["Post ID"].Value.ToString());
                    }
                    GetAllItemForDataGridView();
                    backgroundWorkerLoadBody.RunWorkerAsync();
                }
                else 
                {
                    ErrorBox.ShowWarning("Please, wait for a while.");
                }
            }
        }

        /// <summary>
        /// Re-renders the preview from the current list on the UI thread, without statistics or
        /// link lookup.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.webBrowser1.DocumentText = GetHtmlBody(GetMessageBody());
        }

        /// <summary>
        /// Started on Shown rather than Load, so the form is already visible while links load.
        /// </summary>
        private void Form_Reports_Preview_Shown(object sender, EventArgs e)
        {
            backgroundWorkerLoadBody.RunWorkerAsync();
        }

        /// <summary>
        /// This also empties the caller's list, because reportItems is the same object.
        /// </summary>
        private void Form_Reports_Preview_FormClosed(object sender, FormClosedEventArgs e)
        {
            reportItems.Clear();
        }

        /// <summary>
        /// Runs MailSender off the UI thread and records its result for the completed handler.
        /// </summary>
        private void backgroundWorkerEmailSender_DoWork(object sender, DoWorkEventArgs e)
        {
            isMailSended = mailSender.SendMail();
        }

        /// <summary>
        /// On failure the form stays open with the list intact, so the user can send again. On
        /// success the list is cleared before the form closes with OK.
        /// </summary>
        private void backgroundWorkerEmailSender_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panel_main.Visible = true;
            panel_wait.Visible = false;
            if (isMailSended)
            {
                reportItems.Clear();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Runs the whole load phase off the UI thread.
        /// </summary>
        private void backgroundWorkerLoadBody_DoWork(object sender, DoWorkEventArgs e)
        {
            RefreshBodyMessage();
        }

    }
}
