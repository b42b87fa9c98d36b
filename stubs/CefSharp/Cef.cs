// Plain stand-in for CefSharp (the embedded Chromium browser library), which can't be had here:
// the process-wide start-up flag and a cookie store kept in memory. It renders and fetches nothing.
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
        public string Name { get; }
        public string Value { get; }
        public string Path { get; }
        public string Domain { get; }
    }

    public interface ICookieManager
    {
        Task<int> DeleteCookiesAsync(string url, string name);
        Task<List<Cookie>> VisitAllCookiesAsync();
    }

    internal class CookieManager : ICookieManager
    {
        private readonly List<Cookie> cookies = new List<Cookie>();

        // Answers how many were deleted: the store is never given a cookie, so none.
        public Task<int> DeleteCookiesAsync(string url, string name)
        {
            return Task.FromResult(0);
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
