using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZentaNor.App_Code;
using ZentaNor.Scheduler.Triggers;

namespace ZentaNor.Scheduler
{
    /// <summary>
    /// Registers the scheduled tasks that relaunch this program, and saves their containers.
    /// </summary>
    public static class CLToolTasksInvoker
    {
        const string rescheduledTaskName = "rescheduledTask";

        /// <summary>
        /// Registers a one-time task that starts the program again in an hour with the same
        /// arguments plus -rescheduled (which removes that task on start). True when it was created.
        /// </summary>
        public static bool AutomaticallySmartReschedule(string arguments, string pcPassword)
        {
            try
            {
                if (Array.IndexOf(arguments.Split(' '), "-rescheduled") < 0)
                {
                    arguments += " -rescheduled";
                }
                DateTime start = DateTime.Now.AddHours(1);
                ClToolTrigger trigger = new ClToolTrigger(new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, 0), "ONCE", new string[0]);
                string output;
                int exitCode = CLToolScheduler.Create(rescheduledTaskName, "\"" + Application.ExecutablePath + "\"" + arguments,
                    trigger, Environment.UserName, pcPassword, out output);
                ConsoleLogger.Log(output);
                return exitCode == 0;
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// The date of day with the hours and minutes of time.
        /// </summary>
        public static DateTime GetDateTime(DateTime day, DateTime time)
        {
            return new DateTime(day.Year, day.Month, day.Day, time.Hour, time.Minute, 0);
        }

        /// <summary>
        /// Registers the task that logs in with the current profile and runs the container of
        /// taskName; a one-time task deletes itself when it runs. The scheduled task is named after
        /// the container path without ".xml", as ParametersParser deletes it. Throws when schtasks
        /// refuses.
        /// </summary>
        public static void CreateTask(string taskName, string login, string password, string triggerName, ClToolTrigger trigger)
        {
            PostingProfile profile = Program.MainForm.formAuthorization.mcProfile;
            string command = "\"" + Application.ExecutablePath + "\" -login " + profile.sDomen + " " + profile.sUser + " " + profile.sPass
                + " -container " + ContainersFilesHelper.GetContainerPath(taskName) + (trigger.Schedule == "ONCE" ? " -delete" : "");
            string output;
            if (CLToolScheduler.Create(ContainersFilesHelper.GetContainerPath(triggerName).Replace(".xml", ""), command, trigger, login, password, out output) != 0)
            {
                throw new Exception("The scheduled task " + triggerName + " was not created: " + output);
            }
            ConsoleLogger.Log(output);
            Program.schedulerOptions.PCPassword = password;
            Program.schedulerOptions.Save();
        }

        public static void CreateContainer(string name, bool manuallyChecked, bool withOwner, string owner, bool withTag, string tag,
            bool withImages, bool notPosted, bool oldVehicles, bool usedVehicles, string triggerName, ClToolTrigger trigger, DateTime date,
            string repeat, List<string> checkedVehicles, List<string> checkedRegions, string cronRepeats, int containerId, int limit,
            DateTime postedOnStart, DateTime postedOnEnd, string nextTask, string status)
        {
            TaskPostsContainer container = new TaskPostsContainer
            {
                Id = containerId,
                Name = name,
                TriggerName = triggerName,
                Trigger = trigger,
                DateTime = date,
                Repeat = repeat,
                CronRepeats = cronRepeats,
                ManuallyChecked = manuallyChecked,
                CheckedVehicles = manuallyChecked ? new List<string>(checkedVehicles) : new List<string>(),
                CheckedRegions = new List<string>(checkedRegions),
                Owner = withOwner ? owner : string.Empty,
                Tag = withTag ? tag : string.Empty,
                WithImages = withImages,
                NotPosted = notPosted,
                OldPosts = oldVehicles,
                UsedVehicles = usedVehicles,
                Limit = limit,
                PostedOnStart = postedOnStart,
                PostedOnEnd = postedOnEnd,
                NextTask = nextTask,
                Status = status
            };
            ContainersFilesHelper.SaveContainer(name, container);
        }
    }
}
