// Plain stand-in for Awesomium.Windows.Forms' WebControl (an embedded web engine), which can't be
// had here: a control that keeps its address, is loading until the core's next update raises its
// frame events, and fetches and draws no page and runs no script.
using System;
using System.Windows.Forms;
using Awesomium.Core;

namespace Awesomium.Windows.Forms
{
    public class WebControl : Control
    {
        private Uri source;

        public event EventHandler<FrameEventArgs> LoadingFrame;
        public event EventHandler<FrameEventArgs> LoadingFrameComplete;

        // Raised when the mouse goes over a link; no page is drawn here, so never.
        public event EventHandler TargetURLChanged;

        public bool IsLoading { get; private set; }

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                IsLoading = true;
                WebCore.BeginLoad(() =>
                {
                    LoadingFrame?.Invoke(this, new FrameEventArgs(true));
                    IsLoading = false;
                    LoadingFrameComplete?.Invoke(this, new FrameEventArgs(true));
                });
            }
        }

        public JSValue ExecuteJavascriptWithResult(string javascript)
        {
            return new JSValue();
        }
    }
}
