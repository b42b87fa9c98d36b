/*
 * The price updater: signs in to the classified-ads site in the embedded browser with the chosen
 * posting account and lets PostsPricingParser set each active posting's price to the DMS price.
 * The parser runs off the UI thread; its counters and messages are shown as they come, and the
 * fixed posts and the posts not found in the catalogue are listed at the end.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor
{
    public partial class Form_PriceUpdater : Form
    {
        /// <summary>
        /// A new parser is created on each Start. RunWorkerCompleted reads its counters and lists
        /// after Go returns.
        /// </summary>
        private PostsPricingParser parser;

        public Form_PriceUpdater()
        {
            InitializeComponent();
        }

        private void Form_PriceUpdater_Load(object sender, EventArgs e)
        {
            // The items are the account objects themselves, shown through their ToString. The same
            // text appears in the "Signing in as" message.
            comboBoxAccount.Items.AddRange(Program.MainForm.postingAccounts.ToArray());
            if (comboBoxAccount.Items.Count > 0)
                comboBoxAccount.SelectedIndex = 0;
        }

        private void SetStats(int current, int total, int opened, int fixedPosts)
        {
            // The parser calls this from the worker thread. BeginInvoke queues the same call on
            // the UI thread without blocking the worker, and there InvokeRequired is false.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, int, int, int>(SetStats), current, total, opened, fixedPosts);
                return;
            }
            labelStats.Text = "Post " + current + " of " + total + ", opened " + opened + ", fixed " + fixedPosts;
        }

        private void SetLogMessage(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetLogMessage), message);
                return;
            }
            // Each line is stamped with the 24-hour time, for example "14:05:09 Signing in as …".
            textBoxLog.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + message + Environment.NewLine);
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            var account = comboBoxAccount.SelectedItem as PostingAccount;
            if (account == null)
            {
                ErrorBox.ShowWarning("Choose a posting account.");
                return;
            }
            // The button stays disabled until RunWorkerCompleted, so a second click can't replace
            // the parser mid-run. RunWorkerAsync would also throw InvalidOperationException while
            // the worker is busy.
            buttonStart.Enabled = false;
            parser = new PostsPricingParser(account, SetStats, SetLogMessage, Program.MainForm._vehiclesList, webControl);
            parser.AllPostsChecked += (s, a) => SetLogMessage("All postings are checked.");
            SetStats(0, 0, 0, 0);
            SetLogMessage("Signing in as " + account + ".");
            // The account travels as the argument, so DoWork never reads the combo box off the UI
            // thread.
            backgroundWorkerUpdater.RunWorkerAsync(account);
        }

        private void backgroundWorkerUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            var account = (PostingAccount)e.Argument;
            // Go runs synchronously here. Any exception it throws surfaces as e.Error.
            parser.Go(account.cl_login, account.cl_pass);
        }

        private void backgroundWorkerUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonStart.Enabled = true;
            // Even after an error, the lists below report whatever the parser gathered before it
            // stopped.
            if (e.Error != null)
                SetLogMessage("Price updating stopped: " + e.Error.Message);
            if (parser.TotalPosts == 0)
                SetLogMessage("No postings could be read from the site.");
            SetLogMessage("Fixed posts: " + parser.FixedPostsInfo.Count);
            foreach (string info in parser.FixedPostsInfo)
                SetLogMessage(info);
            SetLogMessage("Posts not found in the catalogue: " + parser.PostsNotFound.Count);
            foreach (string postId in parser.PostsNotFound)
                SetLogMessage(postId);
        }

        private void Form_PriceUpdater_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is blocked while busy. Closes for other reasons, such as a
            // Windows shutdown, go through.
            if (e.CloseReason == CloseReason.UserClosing && backgroundWorkerUpdater.IsBusy)
            {
                e.Cancel = true;
                ErrorBox.ShowWarning("Please wait until the price updating ends.");
            }
        }
    }
}
