// Plain stand-in for Awesomium's off-screen WebView, which can't be had here: it takes an address,
// and the core's next update reports its main frame loaded; it fetches nothing and runs no script.
using System;

namespace Awesomium.Core
{
    public class FrameEventArgs : EventArgs
    {
        public FrameEventArgs(bool isMainFrame)
        {
            IsMainFrame = isMainFrame;
        }

        public bool IsMainFrame { get; private set; }
    }

    // Never raised here: no connection is opened, so no certificate is checked.
    public class CertificateErrorEventArgs : EventArgs
    {
        public string EventName { get; private set; }
        public string Error { get; private set; }
        public bool Handled { get; set; }
        public bool Ignore { get; set; }
    }

    public class WebView : IDisposable
    {
        private Uri source;

        internal WebView()
        {
            IsLive = true;
        }

        public event EventHandler<CertificateErrorEventArgs> CertificateError;
        public event EventHandler<FrameEventArgs> LoadingFrameComplete;

        public bool IsLive { get; private set; }

        // Views made by WebCore.CreateWebView are not popups, so they have no parent.
        public WebView ParentView { get; private set; }

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                WebCore.BeginLoad(() =>
                {
                    if (IsLive)
                    {
                        LoadingFrameComplete?.Invoke(this, new FrameEventArgs(true));
                    }
                });
            }
        }

        public JSValue ExecuteJavascriptWithResult(string javascript)
        {
            return new JSValue();
        }

        public void Dispose()
        {
            IsLive = false;
        }
    }
}
