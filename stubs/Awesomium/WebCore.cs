// Plain stand-in for Awesomium.Core (an embedded web engine), which can't be had here: the core
// that creates views and finishes their loads when it updates, the interceptor hook and script
// values. It fetches no page and runs no script, so every load ends with an empty page.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Awesomium.Core
{
    public static class WebCore
    {
        private static readonly Queue<Action> pendingEvents = new Queue<Action>();
        private static readonly WebSession defaultSession = new WebSession();

        public static IResourceInterceptor ResourceInterceptor { get; set; }

        public static IEnumerable<WebSession> Sessions
        {
            get { return new[] { defaultSession }; }
        }

        public static WebView CreateWebView(int width, int height)
        {
            return new WebView();
        }

        // Each request passes the interceptor; the load's events come on the next Update, which the
        // core also runs by itself on the loading thread's context, as the real one auto-updates.
        internal static void BeginLoad(Action loadEvents)
        {
            if (ResourceInterceptor != null)
            {
                ResourceInterceptor.OnRequest(new ResourceRequest());
            }
            lock (pendingEvents)
            {
                pendingEvents.Enqueue(loadEvents);
            }
            (SynchronizationContext.Current ?? new SynchronizationContext()).Post(state => Update(), null);
        }

        public static void Update()
        {
            while (true)
            {
                Action next;
                lock (pendingEvents)
                {
                    if (pendingEvents.Count == 0)
                    {
                        return;
                    }
                    next = pendingEvents.Dequeue();
                }
                next();
            }
        }
    }

    public class WebSession
    {
        internal WebSession()
        {
        }

        public void ClearCache()
        {
            // Nothing is fetched, so nothing is cached.
        }

        public void ClearCookies()
        {
            // No page runs, so no cookie is ever set.
        }
    }

    public interface IResourceInterceptor
    {
        ResourceResponse OnRequest(ResourceRequest request);
        bool OnFilterNavigation(NavigationRequest request);
    }

    // An answer an interceptor may give in place of the network; the callers give none.
    public class ResourceResponse
    {
    }

    public class NavigationRequest
    {
    }

    public class ResourceRequest
    {
        internal ResourceRequest()
        {
            Method = "GET";
        }

        public string Method { get; set; }
        public string Referrer { get; set; }

        public void AppendExtraHeader(string name, string value)
        {
            // Nothing is sent, so the header is not kept.
        }

        public void AppendUploadBytes(string bytes, uint numBytes)
        {
            // Nothing is sent, so the body is not kept.
        }
    }

    // A script's result; no script runs here, so every value is undefined and reads as empty text.
    public struct JSValue
    {
        public override string ToString()
        {
            return string.Empty;
        }

        public static explicit operator string(JSValue value)
        {
            return value.ToString();
        }
    }
}
