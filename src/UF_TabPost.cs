using System.Windows.Forms;

namespace ZentaNor
{
    /// <summary>
    /// The tab of one post; it hosts that post's UC_PostContainer_CefSharp, and disposing it
    /// closes the tab.
    /// </summary>
    public class UF_TabPost : TabPage
    {
    }
}
