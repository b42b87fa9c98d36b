using System;
using System.Linq;
using System.Windows.Forms;

namespace ZentaNor
{
    /// <summary>
    /// The tab of one post; it hosts that post's UC_PostContainer_CefSharp, and disposing it
    /// closes the tab. Its own buttons continue, pause, stop and close the post.
    /// </summary>
    public class UF_TabPost : TabPage
    {
        private ToolStrip toolStripProcess = new ToolStrip();

        public UF_TabPost()
        {
            foreach (PostingProcess process in new[] { PostingProcess.Continue, PostingProcess.Pause, PostingProcess.Stop, PostingProcess.Close })
            {
                toolStripProcess.Items.Add(process.ToString(), null, (s, e) => SetPostingProcess(process));
            }
            Controls.Add(toolStripProcess);
        }

        public void SetPostingProcess(PostingProcess process)
        {
            UC_PostContainer_CefSharp container = Controls.OfType<UC_PostContainer_CefSharp>().First();
            container.currentPostingProcess = process;
            container.UpdateTabState();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The buttons are docked before the post container fills the rest.
            toolStripProcess.SendToBack();
        }
    }
}
