/*
 * The report window: the saved report e-mail list, the mail's subject, dealer, date and keyword,
 * and the columns of the report. Create signs in to the classified-ads site with the chosen
 * posting account, reads the account's postings pages off the UI thread and opens the preview
 * with the active postings found there.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using ZentaNor.App_Code;

namespace ZentaNor
{
    public partial class Form_Reports : Form
    {
        /// <summary>
        /// The site session of the last sign-in; the preview reads the postings' pages with it.
        /// </summary>
        public static string _cookie = string.Empty;

        private const string LoginUrl = "https://accounts.craigslist.org/login";
        private const string HomeUrl = "https://accounts.craigslist.org/login/home";
        private const int SignInTimeout = 30000;

        private ReportEmails reportEmails = new ReportEmails();
        private PostingAccount reportAccount;

        public Form_Reports()
        {
            InitializeComponent();
            reportEmails = reportEmails.Restore();
            FillEmails();
            if (comboBoxEmail.Items.Count > 0)
                comboBoxEmail.SelectedIndex = 0;
            textBoxFrom.Text = Program.MainForm.formAuthorization.mcProfile.Email;
            textBoxDealer.Text = Program.MainForm._vehiclesList.DealerName;
        }

        private void Form_Reports_Load(object sender, EventArgs e)
        {
            comboBoxAccount.Items.AddRange(Program.MainForm.postingAccounts.ToArray());
            if (comboBoxAccount.Items.Count > 0)
                comboBoxAccount.SelectedIndex = 0;
        }

        private void FillEmails()
        {
            comboBoxEmail.Items.Clear();
            comboBoxEmail.Items.AddRange(reportEmails.ToArray());
        }

        private void buttonAddEmail_Click(object sender, EventArgs e)
        {
            string email = comboBoxEmail.Text.Trim();
            if (email == string.Empty)
                return;
            if (reportEmails.isExistEmail(email))
            {
                ErrorBox.ShowWarning("This e-mail is already in the list.");
                return;
            }
            reportEmails.Add(email);
            reportEmails.Save();
            FillEmails();
            comboBoxEmail.Text = email;
        }

        private void buttonRemoveEmail_Click(object sender, EventArgs e)
        {
            if (reportEmails.Remove(comboBoxEmail.Text.Trim()))
            {
                reportEmails.Save();
                FillEmails();
                comboBoxEmail.Text = string.Empty;
            }
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            reportAccount = comboBoxAccount.SelectedItem as PostingAccount;
            if (reportAccount == null)
            {
                ErrorBox.ShowWarning("Choose a posting account.");
                return;
            }
            buttonCreate.Enabled = false;
            labelStatus.Text = "Reading the postings of " + reportAccount + "...";
            backgroundWorkerReport.RunWorkerAsync(reportAccount);
        }

        /// <summary>
        /// Posts the account's login to the site's sign-in form and returns the session cookies it
        /// set, or an empty string when the site can't be reached in time.
        /// </summary>
        private static string SignIn(PostingAccount account)
        {
            var webClient = new WebClientEx();
            var form = new NameValueCollection { { "inputEmailHandle", account.cl_login }, { "inputPassword", account.cl_pass } };
            try
            {
                if (!webClient.UploadValuesTaskAsync(new Uri(LoginUrl), form).Wait(SignInTimeout))
                {
                    webClient.CancelAsync();
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                return string.Empty;
            }
            return webClient.CookieContainer.GetCookieHeader(new Uri(LoginUrl));
        }

        /// <summary>
        /// Reads the first postings page and each page its paginator links to.
        /// </summary>
        private void backgroundWorkerReport_DoWork(object sender, DoWorkEventArgs e)
        {
            var items = new List<ReportItem>();
            _cookie = SignIn((PostingAccount)e.Argument);
            var http = new HttpProtocol();
            string page = http.GetRequest(HomeUrl, _cookie);
            if (http.CheckAnswer(page))
            {
                var doc = new HtmlDocument();
                doc.LoadHtml(page);
                ReportsHelper.ParseDoc(doc, items);
                HtmlNodeCollection pages = doc.DocumentNode.SelectNodes("//legend[@id='paginator1']/a");
                if (pages != null)
                {
                    foreach (HtmlNode link in pages)
                    {
                        page = http.GetRequest(HomeUrl + link.GetAttributeValue("href", ""), _cookie);
                        if (http.CheckAnswer(page))
                        {
                            var pageDoc = new HtmlDocument();
                            pageDoc.LoadHtml(page);
                            ReportsHelper.ParseDoc(pageDoc, items);
                        }
                    }
                }
            }
            e.Result = items;
        }

        private void backgroundWorkerReport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!Visible)
                return;
            buttonCreate.Enabled = true;
            var items = new List<ReportItem>();
            if (e.Error != null)
                LogController.AddError(e.Error);
            else
                items = (List<ReportItem>)e.Result;

            labelStatus.Text = items.Count == 0
                ? "No postings could be read from the site: the report has no items."
                : "Postings read: " + items.Count + ".";
            new Form_Reports_Preview(reportAccount, comboBoxEmail.Text.Trim(), textBoxFrom.Text.Trim(), "", "", textBoxSubject.Text,
                textBoxDealer.Text, dateTimePickerDate.Value, items, checkBoxLink.Checked, checkBoxBR.Checked, checkBoxLG.Checked,
                checkBoxClicks.Checked, checkBoxCR.Checked, textBoxKeyword.Text.Trim()).ShowDialog();
        }
    }
}
