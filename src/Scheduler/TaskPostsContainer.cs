using System;
using System.Collections.Generic;
using ZentaNor.Scheduler.Triggers;

namespace ZentaNor.Scheduler
{
    /// <summary>
    /// One saved scheduled posting task: the vehicles and filters to post, the regions, the start
    /// time and repeat, and the run status. Saved as XML by ContainersFilesHelper.
    /// </summary>
    [Serializable]
    public class TaskPostsContainer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string TriggerName { get; set; }
        public ClToolTrigger Trigger { get; set; }
        public DateTime DateTime { get; set; }
        public string Repeat { get; set; }
        public string CronRepeats { get; set; }

        public bool ManuallyChecked { get; set; }
        public List<string> CheckedVehicles { get; set; }
        public List<string> CheckedRegions { get; set; }
        /// <summary>
        /// "" when the owner or tag filter is off.
        /// </summary>
        public string Owner { get; set; }
        public string Tag { get; set; }
        public bool WithImages { get; set; }
        public bool NotPosted { get; set; }
        public bool OldPosts { get; set; }
        public bool UsedVehicles { get; set; }
        public int Limit { get; set; }
        /// <summary>
        /// DateTime.MinValue in either bound means no date filter.
        /// </summary>
        public DateTime PostedOnStart { get; set; }
        public DateTime PostedOnEnd { get; set; }

        /// <summary>
        /// Name of a task launched while this one was loaded; it runs after this one.
        /// </summary>
        public string NextTask { get; set; }
        /// <summary>
        /// "Waiting" until the posting starts, then "Started", and "Finished" when its posts are done.
        /// </summary>
        public string Status { get; set; }

        public TaskPostsContainer()
        {
            CheckedVehicles = new List<string>();
            CheckedRegions = new List<string>();
            Owner = string.Empty;
            Tag = string.Empty;
            NextTask = string.Empty;
        }
    }
}
