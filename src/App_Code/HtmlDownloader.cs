/*
 * Loads a page in an off-screen Awesomium WebView and returns the rendered markup inside its root
 * element. The caller uses Invoke to run view creation, navigation and disposal on the main form's
 * thread. It then blocks on _finishedLoading until the main-frame load handler stores the markup
 * in html and signals, so it must run off that UI thread. Every request passes through the one
 * static ClInterceptor, which WebCore uses for all views. ReloadWhile repeats whole downloads
 * until the page holds label elements.
 */
using Awesomium.Core;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace ZentaNor.App_Code
{
    public class HtmlDownloader
    {
        public static ClInterceptor Interceptor = new ClInterceptor();
        public EventHandler<ErrorEventArgs> ErrorEventHandler { get; set; }
        private AutoResetEvent _finishedLoading = new AutoResetEvent(false);
        private string html = string.Empty;
        private HtmlDocument doc = new HtmlDocument();

        void OnError(Exception ex)
        {
            if (ErrorEventHandler != null) ErrorEventHandler(this, new ErrorEventArgs(ex));
        }
        /// <summary>
        /// prepareAction runs once, before the first attempt only, so retries go out with whatever
        /// the interceptor then holds; the loop repeats until a download returns text whose
        /// document has at least one label node.
        /// </summary>
        public HtmlNodeCollection ReloadWhile(Action prepareAction, string url,
            HtmlDocument document)
        {
            if (prepareAction != null) prepareAction();
            if (document == null)
                document = new HtmlDocument();
            HtmlNodeCollection result = null;
            var source = string.Empty;
            while (string.IsNullOrEmpty(source) || result == null)
            {
                // A failed download gives null, and is tried again as an empty page.
                source = downloadSource(url) ?? string.Empty;
                OnAirDebugLogger.Println("answer length: " + source.Length);
                document.LoadHtml(source);
                result = document.DocumentNode.SelectNodes("//label");
            }
            OnAirDebugLogger.Println("page is loaded");
            return result;
        }

        /// <summary>
        /// Errors are logged to LogController and the debug logger and become a null result instead
        /// of an exception.
        /// </summary>
        public string downloadSource(string url)
        {
            try
            {
                return downloadInner(url);
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                OnAirDebugLogger.Exception(ex);
                return null;
            }
        }

        private string downloadInner(string url)
        {
            WebView webView = null;
            try
            {
                Program.MainForm.Invoke(new Action(() =>
                {
                    webView = WebCore.CreateWebView(1024, 768);
                    webView.CertificateError += WebViewOnCertificateError;
                    webView.LoadingFrameComplete += WebViewOnLoadingFrameComplete;
                    WebCore.ResourceInterceptor = Interceptor;
                }));
                Program.MainForm.Invoke(new Action(() =>
                {
                    webView.Source = new Uri(url);
                }));
                // Blocks until WebViewOnLoadingFrameComplete sets the event, or 30 s pass with
                // nothing loaded, which counts as an empty page; as an AutoResetEvent, each Set
                // releases one wait.
                if (webView != null && !_finishedLoading.WaitOne(30000))
                    html = string.Empty;
                return html;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Program.MainForm.Invoke(new Action(() =>
                {
                    if (webView != null)
                        webView.Dispose();
                }));
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        void WebViewOnLoadingFrameComplete(object sender, FrameEventArgs frameEventArgs)
        {
            var view = sender as WebView;
            Program.MainForm.Invoke(new Action(() =>
            {
                // Only the top-level frame of a live, parentless view counts; subframe completions
                // are ignored, so the wait goes on.
                if (view == null || !view.IsLive || view.ParentView != null || !frameEventArgs.IsMainFrame)
                {
                    return;
                }
                html = (string)view.ExecuteJavascriptWithResult("document.getElementsByTagName('html')[0].innerHTML");
                doc.LoadHtml(html);
                // innerHTML omits the html tag itself; text shorter than the 39-character empty
                // html document counts as a failed load (an empty head and body is 26 characters),
                // so html is cleared, ErrorEventHandler is raised and the waiter still wakes.
                if (html.Length < "<html><head></head><body></body></html>".Length)
                {
                    html = string.Empty;
                    OnError(new Exception("Bad response from server"));
                }
                _finishedLoading.Set();
            }));
        }

        void WebViewOnCertificateError(object sender, CertificateErrorEventArgs certificateErrorEventArgs)
        {
            OnAirDebugLogger.Println(certificateErrorEventArgs.EventName);
            OnAirDebugLogger.Println(certificateErrorEventArgs.Error.ToString());
            OnAirDebugLogger.Println(certificateErrorEventArgs.Handled.ToString());
            OnAirDebugLogger.Println(certificateErrorEventArgs.Ignore.ToString());
        }
    }


    /// <summary>
    /// Each field applies to the next request WebCore makes and is then cleared, so later requests
    /// go out unchanged; Method starts as GET and must be set again after its first use.
    /// </summary>
    public class ClInterceptor : IResourceInterceptor
    {
        public string Method = "GET";
        public string Referer;
        public string Parameters { get; set; }

        public ResourceResponse OnRequest(ResourceRequest request)
        {
            if (!String.IsNullOrEmpty(Referer))
            {
                request.Referrer = Referer;
                request.AppendExtraHeader("Referer", Referer);
                Referer = null;
            }
            if (!String.IsNullOrEmpty(Parameters))
            {
                // The form data is sent as the request body, with the string's character count as
                // the declared size.
                request.AppendUploadBytes(Parameters, (uint)Parameters.Length);
                Parameters = null;
            }
            if (!String.IsNullOrEmpty(Method))
            {
                request.Method = Method;
                Method = null;
            }


            return null;



        }

        public bool OnFilterNavigation(NavigationRequest request)
        {
            return false;
        }
    }

    public class TransparentInterceptor : IResourceInterceptor
    {
        public ResourceResponse OnRequest(ResourceRequest request)
        {
            return null;
        }

        public bool OnFilterNavigation(NavigationRequest request)
        {
            return false;
        }
    }
}
