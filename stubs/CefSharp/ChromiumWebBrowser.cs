// Plain stand-in for CefSharp.WinForms' ChromiumWebBrowser (an embedded Chromium), which can't be
// had here. It keeps the address it is sent to and raises the address and loading events from a
// worker thread, as the real browser does; it fetches and draws no page and runs no script.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp
{
    public class AddressChangedEventArgs : EventArgs
    {
        public AddressChangedEventArgs(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading)
        {
            IsLoading = isLoading;
        }

        public bool IsLoading { get; private set; }
    }

    public class JavascriptResponse
    {
        public bool Success { get; internal set; }
        public object Result { get; internal set; }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        private readonly object eventsLock = new object();
        private string address;
        private bool browserCreated;

        public ChromiumWebBrowser(string address)
        {
            this.address = address;
        }

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        // Like the real one, the browser goes to its first address once its window exists.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!browserCreated)
            {
                browserCreated = true;
                Load(address);
            }
        }

        // As on Windows, a disposed browser has no window to marshal to, so no call needs invoking;
        // Mono's Control would still answer true and let Invoke throw.
        public new bool InvokeRequired
        {
            get { return !IsDisposed && base.InvokeRequired; }
        }

        public void SetZoomLevel(double zoomLevel)
        {
            // Nothing is drawn, so there is nothing to zoom.
        }

        public void Load(string url)
        {
            address = url;
            RaiseLoadEvents(url);
        }

        public void Reload(bool ignoreCache)
        {
            RaiseLoadEvents(null);
        }

        // The real browser reports from its own thread, in order; a reload keeps the address.
        private void RaiseLoadEvents(string newAddress)
        {
            Task.Run(() =>
            {
                lock (eventsLock)
                {
                    if (newAddress != null)
                    {
                        AddressChanged?.Invoke(this, new AddressChangedEventArgs(newAddress));
                    }
                    LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(true));
                    LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false));
                }
            });
        }

        public void ExecuteScriptAsync(string script)
        {
            // No page is loaded, so there is nothing to run the script in.
        }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script)
        {
            return Task.FromResult(new JavascriptResponse { Success = false });
        }
    }
}
