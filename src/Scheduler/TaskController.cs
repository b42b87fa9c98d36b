using System;
using System.Collections.Generic;
using System.Linq;
using ZentaNor.Scheduler.Triggers;

namespace ZentaNor.Scheduler
{
    public static class TaskController
    {
        /// <summary>
        /// Repeat choices of the trigger form, in this order: the first two need no days, the
        /// third takes week days and the fourth month days from Form_RepeatPicker.
        /// </summary>
        public static readonly string[] RepeatsValues = { "Once", "Daily", "Weekly", "Monthly" };
        static readonly string[] schedules = { "ONCE", "DAILY", "WEEKLY", "MONTHLY" };

        /// <summary>
        /// Tags and owners of the loaded vehicles, offered by the trigger form's filters.
        /// </summary>
        public static List<string> TagsList = new List<string>();
        public static List<string> OwnersList = new List<string>();

        /// <summary>
        /// Null for an unknown repeat or a weekly/monthly repeat with no day picked. cronRepeats
        /// gets the same schedule as a cron expression (minute hour day month weekday).
        /// </summary>
        public static ClToolTrigger BuildTrigger(string repeat, DateTime start, Form_RepeatPicker picker, ref string cronRepeats)
        {
            int index = Array.IndexOf(RepeatsValues, repeat);
            List<string> days = new List<string>();
            string cronDays = "* * *";
            switch (index)
            {
                case 0:
                    cronDays = start.Day + " " + start.Month + " *";
                    break;
                case 2:
                    days = picker.WeekDays.Select(x => x.ToString().Substring(0, 3).ToUpper()).ToList();
                    cronDays = "* * " + string.Join(",", days);
                    break;
                case 3:
                    days = picker.MonthDays.Select(x => x.ToString()).ToList();
                    cronDays = string.Join(",", days) + " * *";
                    break;
            }
            if (index < 0 || (index > 1 && days.Count == 0))
            {
                return null;
            }
            cronRepeats = start.Minute + " " + start.Hour + " " + cronDays;
            return new ClToolTrigger(start, schedules[index], days);
        }
    }
}
