/*
 * The pause between two posts: counts down the posting options' interval (minutes) and closes
 * with OK when it is over. "Post now" ends the wait at once (OK); "Cancel" gives Cancel.
 */
using System;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor
{
    public partial class Form_Interval : Form
    {
        private DateTime endTime;

        public Form_Interval(PostingOptions postOptions)
        {
            InitializeComponent();
            progressBarWait.Maximum = Math.Max(postOptions.interval * 60, 1);
        }

        private void Form_Interval_Shown(object sender, EventArgs e)
        {
            endTime = DateTime.Now.AddSeconds(progressBarWait.Maximum);
            ShowLeft();
            timerCountdown.Start();
        }

        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            ShowLeft();
        }

        private void ShowLeft()
        {
            TimeSpan left = endTime - DateTime.Now;
            if (left <= TimeSpan.Zero)
            {
                timerCountdown.Stop();
                DialogResult = DialogResult.OK;
                return;
            }
            labelLeft.Text = "Next post in " + left.ToString(@"hh\:mm\:ss");
            progressBarWait.Value = progressBarWait.Maximum - (int)Math.Ceiling(left.TotalSeconds);
        }

        private void Form_Interval_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerCountdown.Stop();
        }
    }
}
