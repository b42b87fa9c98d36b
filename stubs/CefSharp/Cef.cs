// Plain stand-in for CefSharp (the embedded Chromium browser library), which can't be had here:
// the process-wide start-up flag and a cookie store kept in memory. It renders and fetches nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CefSharp
{
    public class CefSettings
    {
    }

    public static class Cef
    {
        private static readonly ICookieManager globalCookieManager = new CookieManager();

        public static bool IsInitialized { get; private set; }

        public static bool Initialize(CefSettings settings)
        {
            bool first = !IsInitialized;
            IsInitialized = true;
            return first;
        }

        public static ICookieManager GetGlobalCookieManager()
        {
            return globalCookieManager;
        }
    }

    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Path { get; set; }
        public string Domain { get; set; }
    }

    public interface ICookieManager
    {
        Task<int> DeleteCookiesAsync(string url, string name);
        Task<List<Cookie>> VisitAllCookiesAsync();
    }

    internal class CookieManager : ICookieManager
    {
        private readonly List<Cookie> cookies = new List<Cookie>();

        // As in CEF, an empty url or name matches every cookie; answers how many were deleted.
        public Task<int> DeleteCookiesAsync(string url, string name)
        {
            string host = string.IsNullOrEmpty(url) ? null : new Uri(url).Host;
            lock (cookies)
            {
                int deleted = cookies.RemoveAll(c =>
                    (host == null || host.EndsWith(c.Domain.TrimStart('.'), StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(name) || c.Name == name));
                return Task.FromResult(deleted);
            }
        }

        public Task<List<Cookie>> VisitAllCookiesAsync()
        {
            lock (cookies)
            {
                return Task.FromResult(cookies.ToList());
            }
        }
    }
}
