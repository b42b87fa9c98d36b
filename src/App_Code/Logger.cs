/*
 * Sets up NLog once, in the static constructor. It uses file targets for activity, requests,
 * posting history and errors, plus a mail target for fatal errors, all under a per-day folder in
 * the user's application data. Rules are not final, so one event can reach several targets: Debug
 * and above goes to Activity.log, Error and above also to Exceptions.log, Fatal also by mail.
 * Callers log through Message, Exception and History. SetUser fills global diagnostics context
 * values that the mail subject reads; History hands its values to the history layout with the entry.
 */
using System;
using System.Configuration;
using System.IO;
using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;
using NLog.Layouts;
using System.Text;

namespace ZentaNor.App_Code
{
    public static class Logger
    {
        public static string _dir;
        public static string _shortdate;

        /// <summary>
        /// The date is taken once when the type initializes, so a run that passes midnight keeps
        /// writing into the starting day's folder.
        /// </summary>
        static Logger()
        {
            _shortdate = DateTime.Now.ToString("yyyy-MM-dd");
            _dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"/.Elroren/CLTOOL/nlog/";
            if (!Directory.Exists(_dir)) Directory.CreateDirectory(_dir);

            var config = new LoggingConfiguration();
            setRequestsTarget(config);
            setActivityTarget(config);
            setHistoryTarget(config);
            setExceptionsTarget(config);
            setExceptionsEmailTarget(config);

            // Sets defaults so the mail subject has values before any other SetUser call.
            SetUser("unknown", "unknown");

            LogManager.Configuration = config;
        }

        private static void setHistoryTarget(LoggingConfiguration config)
        {
            var target = new FileTarget
            {
                FileName = _dir + _shortdate + "\\PostingHistory.log",
                Layout = "[${time}]: success: ${event-properties:successHistorySaving}; vehicleId: ${event-properties:vehicleId};" +
                                "${newline}postingId: ${event-properties:postingId}; paymentId: ${event-properties:paymentId};" +
                                "${newline}manageUrl: ${event-properties:manageUrl}; viewUrl: ${event-properties:viewUrl};" +
                                "${newline}request: ${message} ${newline} ====================== ${newline} ",
                Encoding = Encoding.UTF8
            };
            // Queues up to 5000 entries and discards the overflow instead of blocking the caller;
            // the rule matches only the logger named HISTORY.
            var asyncTarget = new AsyncTargetWrapper(target, 5000, AsyncTargetWrapperOverflowAction.Discard);
            config.AddTarget("PostingHistory", asyncTarget);

            var rule = new LoggingRule("HISTORY", LogLevel.Debug, asyncTarget);
            config.LoggingRules.Add(rule);
        }

        private static void setRequestsTarget(LoggingConfiguration config)
        {
            var target = new FileTarget();
            target.FileName = _dir + _shortdate + "\\Requests.log";
            target.Layout = "${time} ${logger} ${message} ${newline}";
            target.Encoding = Encoding.UTF8;
            target.ArchiveOldFileOnStartup = true;
            // Only the logger named Requests, at Info and above, matches this rule.
            var rule = new LoggingRule("Requests", LogLevel.Info, target);
            config.LoggingRules.Add(rule);

            var asyncTarget = new AsyncTargetWrapper(target, 1000, AsyncTargetWrapperOverflowAction.Discard);
            config.AddTarget("Requests", asyncTarget);
        }

        private static void setExceptionsEmailTarget(LoggingConfiguration config)
        {
            var target = new MailTarget
            {
                From = "issues@tool-mail.example",
                To = "issues@tool-mail.example",
                Html = true,
                Subject = "Error occured for ${gdc:username} on ${gdc:domain}",
                Body = "<p><b><span>${date:HH\\:mm\\:ss} ${logger} : </span></b> ${message} </p>" +
                        "<p>${exception:format=type,message,method:maxInnerExceptionLevel=5:innerFormat=shortType,message,method}}${newline}" +
                        "${exception:format=ToString,StackTrace}</p>",
                SmtpAuthentication = SmtpAuthenticationMode.Basic,
                SmtpPassword = ConfigurationManager.AppSettings["ErrorMailPassword"],
                SmtpServer = "mail.tool-mail.example",
                SmtpPort = 25,
                Encoding = Encoding.UTF8,
                SmtpUserName = "issues@tool-mail.example",
                EnableSsl = true
            };
            // Mail goes out two entries per batch with 3000 ms between batches, and beyond 100
            // queued entries the overflow is discarded.
            var asyncTarget = new AsyncTargetWrapper(target, 100, AsyncTargetWrapperOverflowAction.Discard);
            asyncTarget.BatchSize = 2;
            asyncTarget.TimeToSleepBetweenBatches = 3000;
            // Matches Fatal only, which Exception uses when sendEmail is true.
            var rule = new LoggingRule("*", LogLevel.Fatal, asyncTarget);
            config.LoggingRules.Add(rule);//add rule to configuration
            config.AddTarget("ExceptionsEmail", asyncTarget);
        }
        private static void setExceptionsTarget(LoggingConfiguration config)
        {
            var target = new FileTarget();
            target.FileName = _dir + _shortdate + "\\Exceptions.log";

            target.Layout =
                "${time} ${logger} ${message} ${newline}${exception:format=type,message,method:maxInnerExceptionLevel=5:innerFormat=shortType,message,method}}${newline}" +
                "${exception:format=ToString,StackTrace}${newline} ${callsite}";

            target.Encoding = Encoding.UTF8;
            target.ArchiveOldFileOnStartup = true;
            // Any logger at Error or Fatal lands here, so mailed exceptions are also written to
            // this file.
            var rule = new LoggingRule("*", LogLevel.Error, target);
            config.LoggingRules.Add(rule);
            
            var asyncTarget = new AsyncTargetWrapper(target, 1000, AsyncTargetWrapperOverflowAction.Discard);
            config.AddTarget("Exceptions", asyncTarget);
        }
        private static void setActivityTarget(LoggingConfiguration config)
        {
            var target = new FileTarget {FileName = _dir + _shortdate + "\\Activity.log",
            Layout = "${time} ${logger} ${message}",
            Encoding = Encoding.UTF8,
            ArchiveOldFileOnStartup= true};
            
            var asyncTarget = new AsyncTargetWrapper(target, 5000, AsyncTargetWrapperOverflowAction.Discard);
            config.AddTarget("Activity", asyncTarget);
            // The catch-all Debug rule also copies Requests and HISTORY entries into this file.
            var rule = new LoggingRule("*", LogLevel.Debug, asyncTarget);
            config.LoggingRules.Add(rule);//add rule to configuration
        }
        
        /// <summary>
        /// Logs at Debug under the full name of T; of the rules set here, only the Activity one
        /// takes Debug, and any logging failure is swallowed.
        /// </summary>
        public static void Message<T>(string message)
        {
            try
            {
                LogManager.GetLogger(typeof(T).FullName).Debug(message);
            }
            catch (Exception) { }
        }

        public static void Exception<T>(string message, Exception ex, bool sendEmail = true)
        {
            try
            {
                // Cancellations and thread aborts, direct or one inner level deep, are dropped; a
                // null ex throws on InnerException and the catch swallows it, so nothing is
                // logged.
                if (ex is OperationCanceledException
                    || ex is System.Threading.ThreadAbortException
                    || ex.InnerException != null && (ex.InnerException is OperationCanceledException || ex.InnerException is System.Threading.ThreadAbortException))
                    return;
                var logger = LogManager.GetLogger(typeof(T).FullName);
                // Fatal reaches the mail, Exceptions.log and Activity.log; Error skips the mail.
                if (sendEmail) logger.FatalException(message, ex);
                else logger.ErrorException(message, ex);
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Stored process-wide; the mail subject reads username and domain from here.
        /// </summary>
        public static void SetUser(string domain, string userName)
        {
            GlobalDiagnosticsContext.Set("domain", domain);
            GlobalDiagnosticsContext.Set("username", userName);
        } 
        
        /// <summary>
        /// Logs the request URL as the message, with the values that the history layout reads as
        /// properties of that entry, so entries rendered later keep their own; postingInfo must not
        /// be null.
        /// </summary>
        public static void History(bool success, string vehicleId, string paymentId, PostingInfo postingInfo, string requestUrl)
        {
            var entry = new LogEventInfo(LogLevel.Info, "HISTORY", requestUrl);
            entry.Properties["successHistorySaving"] = success;
            entry.Properties["vehicleId"] = vehicleId;
            entry.Properties["postingId"] = postingInfo.postingID;
            entry.Properties["viewUrl"] = postingInfo.viewURL;
            entry.Properties["manageUrl"] = postingInfo.manageURL;
            entry.Properties["paymentId"] = paymentId;
            LogManager.GetLogger("HISTORY").Log(entry);
        }
    }
}
