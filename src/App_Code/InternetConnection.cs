namespace ZentaNor.App_Code
{
    static class InternetConnection
    {
        const string IpServiceUrl = "https://api.ipify.org";

        /// <summary>
        /// The public address this machine is seen from, as text; empty when it can't be had.
        /// </summary>
        public static string GetGlobalIP()
        {
            string answer = new HttpProtocol().GetRequest(IpServiceUrl);
            return answer == null ? string.Empty : answer.Trim();
        }
    }
}
