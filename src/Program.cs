/*
 * Starts the desktop tool and handles later launches of it. Main joins the command-line arguments
 * into one string, loads scheduler options, registers the process as the single instance with a
 * callback for later launches, parses a tiny page on a background task, then runs the main form.
 * When another launch arrives with "-container", the callback records that task as the current
 * container's next task and saves it. If the container is not started and no region tabs exist, it
 * logs in from "-login" arguments or fires the start trigger. Without "-container" it offers a
 * reschedule, which CreateReschedule performs with Arguments and PCPassword.
 */
using ZentaNor.App_Code;
using ZentaNor.Scheduler;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace ZentaNor
{
    static class Program
    {
        /// <summary>
        /// Holds all launch arguments joined with a leading space each, e.g. {"-a","b"} becomes "
        /// -a b"; CreateReschedule passes this string on.
        /// </summary>
        public static string Arguments = string.Empty;
        public static SchedulerOptions schedulerOptions;

        /// <summary>
        /// Passed to the rescheduler by CreateReschedule, so it must be filled in before that call.
        /// </summary>
        public static string PCPassword = string.Empty;

        private static CultureInfo currentCultureInfo = new CultureInfo("en-US");
        private const string mAppName = "ZentaNor";
        private static Form_Main formMain;
        private static Form_RescheduleAskPassword rescheduleAskPassword;

        [STAThread]
        static void Main(string[] args)
        {
            // Any exception in logging or loading options is ignored, so startup still reaches the
            // single-instance check.
            try
            {
                ConsoleLogger.Log("Hello");
                Arguments = args.Aggregate("", (s1, s) => s1 + " " + s);
                ConsoleLogger.Log("Arguments: " + Arguments);

                schedulerOptions = new SchedulerOptions();
                schedulerOptions.Load();
            } catch (Exception) { }

            // The callback given here handles every later launch of the tool.
            ApplicationInstanceManager.CreateSingleInstance(mAppName, SecondInstanceCreationCallback);
            ConsoleLogger.Log("Its single instance");

            // Parses a fixed snippet on a background task; the result and any exception only go to
            // the debug log.
            System.Threading.Tasks.Task.Factory.StartNew(TryToInitHtmlAgilityPack);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            formMain = new Form_Main();

            try
            {
                // A null args array is replaced by an empty one, so the form never gets null.
                formMain.Parameters = args ?? new string[] { };
            }
            catch (Exception)
            {
                throw;
            }

            Application.Run(formMain);
        }

        private static void TryToInitHtmlAgilityPack()
        {
            try
            {
                OnAirDebugLogger.Println("Htmlagilitypack init...");
                string html = "<html><head></head><body><h1>hi there!</h1></body></html>";
                var doc = new HtmlDocument();
                doc.LoadHtml(html);
                OnAirDebugLogger.Println("Htmlagilitypack init: " + doc.DocumentNode.InnerText);
            }
            catch (Exception ex)
            {
                OnAirDebugLogger.Exception(ex);
            }
        }

        private static void SecondInstanceCreationCallback(object sender, InstanceCallbackEventArgs args)
        {
            string callbackString = "New instance launching detected.";
            string name = string.Empty;
            // IndexOf gives -1 when the flag is absent; the container path is expected in the
            // argument right after it.
            int clArgsConfigPos = Array.IndexOf(args.CommandLineArgs, "-container");
            if (clArgsConfigPos > -1)
            {
                // The task name is the last backslash-separated segment without ".xml", e.g.
                // "configs\Task1.xml" and "Task1.xml" give "Task1".
                name = args.CommandLineArgs[clArgsConfigPos + 1].Split('\\').Last().Replace(".xml", "");
                // Launching the task that is already loaded queues nothing.
                if (name == CLToolTasksConfig.Container.Name)
                {
                    callbackString += " Its same task. Return";
                    ConsoleLogger.Log(callbackString);
                    return;
                }

                // The next task is stored and saved before any status check, so it stays queued
                // even when nothing is started now.
                CLToolTasksConfig.Container.NextTask = name;
                ContainersFilesHelper.SaveContainer(CLToolTasksConfig.Container.Name, CLToolTasksConfig.Container);
                callbackString += " Next task added: " + name;
                if (CLToolTasksConfig.Container.Status != "Started")
                {
                    if (MainForm.tabPageRegions == null || MainForm.tabPageRegions.Count == 0)
                    {
                        // No container loaded yet, so the one of this launch's task is read.
                        if (CLToolTasksConfig.Container.Name == null)
                        {
                            CLToolTasksConfig.Container = ContainersFilesHelper.GetContainer(ContainersFilesHelper.GetContainerPath(name));
                        }
                        CLToolTasksConfig.MayBeStarted = true;

                        if (!MainForm.isLoggedIn())
                        {
                            callbackString += " Not logged. Logging. ";
                            // Domain, login and password must follow "-login" in that order.
                            int clArgsLoginPos = Array.IndexOf(args.CommandLineArgs, "-login");
                            if (clArgsLoginPos > -1)
                            {
                                CLToolTasksConfig.Domain = args.CommandLineArgs[clArgsLoginPos + 1];
                                CLToolTasksConfig.Login = args.CommandLineArgs[clArgsLoginPos + 2];
                                CLToolTasksConfig.Password = args.CommandLineArgs[clArgsLoginPos + 3];
                                MainForm.AutoLogin();
                            }
                            ConsoleLogger.Log(callbackString);
                            return;
                        }
                        else
                        {
                            callbackString += " Start trigger.";
                            ConsoleLogger.Log(callbackString);
                            MainForm.StartTrigger();
                            return;
                        }
                    }
                }
                else if (CLToolTasksConfig.Container.Status == "Started")
                {
                    // While the container runs, only MayBeStarted is set; the queued task waits.
                    CLToolTasksConfig.MayBeStarted = true;
                }

            }
            else
            {
                // A launch without "-container" only offers to reschedule the running instance.
                if (confirm("Application is already run, do u want to reschedule it for 1 hour?", "Reschedule"))
                {
                    rescheduleAskPassword = new Form_RescheduleAskPassword();
                    Application.Run(rescheduleAskPassword);
                }
            }
        }

        /// <summary>
        /// Exits the application when the reschedule succeeds; otherwise shows the password form
        /// again so another password can be entered.
        /// </summary>
        public static void CreateReschedule()
        {
            if (CLToolTasksInvoker.AutomaticallySmartReschedule(Arguments, PCPassword))
            {
                MessageBox.Show("Ok, application is reschedulled");
                MainForm.BeginInvoke(new Action(Application.Exit));
                Application.Exit();
            }
            else
            {
                rescheduleAskPassword.Show();
            }
        }

        private static bool confirm(string message, string windowText)
        {
            // True only when the user presses OK.
            return MessageBox.Show(message, windowText, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK;
        }

        /// <summary>
        /// Null until Main builds the form.
        /// </summary>
        public static Form_Main MainForm
        {
            get
            {
                return formMain;
            }
        }

    }
}
