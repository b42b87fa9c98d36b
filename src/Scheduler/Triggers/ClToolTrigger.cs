using System;
using System.Collections.Generic;

namespace ZentaNor.Scheduler.Triggers
{
    /// <summary>
    /// Start time and repeat of a scheduled task, in the terms of schtasks: Schedule is the /SC
    /// value (ONCE, DAILY, WEEKLY, MONTHLY), Days the /D values (MON, TUE... or 1 to 31).
    /// </summary>
    [Serializable]
    public class ClToolTrigger
    {
        public DateTime Start { get; set; }
        public string Schedule { get; set; }
        public List<string> Days { get; set; }

        public ClToolTrigger()
        {
            Days = new List<string>();
        }

        public ClToolTrigger(DateTime start, string schedule, IEnumerable<string> days)
        {
            Start = start;
            Schedule = schedule;
            Days = new List<string>(days);
        }
    }
}
