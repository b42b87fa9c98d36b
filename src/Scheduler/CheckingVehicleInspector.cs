using System;
using System.Collections.Generic;
using System.Linq;
using ZentaNor.App_Code;

namespace ZentaNor.Scheduler
{
    /// <summary>
    /// Picks the vehicles a scheduled task posts. The manually checked ids, the not posted, the old
    /// (posted more than 25 days ago) and the tagged vehicles are added; with none of these every
    /// loaded vehicle is a candidate. Then only those of the owner, used, with images and posted in
    /// the date range are kept, at most limit of them.
    /// </summary>
    public static class CheckingVehicleInspector
    {
        const int oldPostDays = 25;

        public static IEnumerable<string> GetAllCheckingVehiclesIds(VehiclesList vehicles, List<string> checkedVehicleIds, bool notPosted,
            bool oldVehicles, string tag, string owner, bool usedVehicles, bool withImages, int limit, DateTime postedOnStart, DateTime postedOnEnd)
        {
            if (vehicles == null)
            {
                return new List<string>();
            }
            bool addAny = checkedVehicleIds.Count > 0 || notPosted || oldVehicles || tag != "";
            bool byDate = postedOnStart != DateTime.MinValue && postedOnEnd != DateTime.MinValue;
            DateTime oldDate = DateTime.Now.AddDays(-oldPostDays);

            return vehicles.Where(v =>
                {
                    DateTime? posted = lastPosted(v);
                    bool added = !addAny || checkedVehicleIds.Contains(v.id) || (notPosted && posted == null)
                        || (oldVehicles && posted < oldDate) || (tag != "" && v.tag == tag);
                    return added
                        && (owner == "" || v.owner == owner)
                        && (!usedVehicles || !string.Equals(v.condition.Trim(), "new", StringComparison.OrdinalIgnoreCase))
                        && (!withImages || v.pic_count > 0)
                        && (!byDate || (posted >= postedOnStart.Date && posted < postedOnEnd.Date.AddDays(1)));
                })
                .Take(limit)
                .Select(v => v.id)
                .ToList();
        }

        /// <summary>
        /// last_posted is a Unix time stamp; empty or 0 when the vehicle was never posted.
        /// </summary>
        static DateTime? lastPosted(Vehicle vehicle)
        {
            long stamp;
            if (long.TryParse(vehicle.last_posted, out stamp) && stamp > 0)
            {
                return CommonFunctions.UnixTimeStampToDateTime(vehicle.last_posted).Value;
            }
            return null;
        }
    }
}
