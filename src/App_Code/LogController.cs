/*
 * Central error log: each entry is appended, with the date and time, to the error log file of
 * ApplicationSettings; exceptions also go to the NLog Exceptions.log through Logger. Post history
 * and the current user are handed on to Logger.
 */
using System;
using System.IO;

namespace ZentaNor.App_Code
{
    class LogController
    {
        static object lockThis = new object();

        /// <summary>
        /// A failure to write is swallowed, so logging never breaks the caller (the error log path
        /// is unset before ApplicationSettings.Init).
        /// </summary>
        static void WriteError(string error)
        {
            lock (lockThis)
            {
                try
                {
                    string path = ApplicationSettings.ApplicationErrorPath;
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (StreamWriter file = File.AppendText(path))
                    {
                        file.WriteLine(DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + "\t\t" + error);
                    }
                }
                catch (Exception) { }
            }
        }

        public static void AddError(Exception ex)
        {
            WriteError(ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            Logger.Exception<LogController>(ex.Message, ex, false);
        }

        public static void AddError(string error)
        {
            WriteError(error);
        }

        public static void AddPostHistory(bool success, string vehicleId, string paymentId, PostingInfo postingInfo, string requestUrl)
        {
            Logger.History(success, vehicleId, paymentId, postingInfo, requestUrl);
        }

        public static void SetUser(string domain, string userName)
        {
            Logger.SetUser(domain, userName);
        }
    }
}
