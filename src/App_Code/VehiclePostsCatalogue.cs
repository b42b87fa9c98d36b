/*
 * Process-wide cache from post id to the vehicle posted under it, shared through static members.
 */
using System.Collections.Generic;

namespace ZentaNor.App_Code
{
    public static class VehiclePostsCatalogue
    {
        public static Dictionary<string, Vehicle> StorageDictionary { get; set; }
        static VehiclePostsCatalogue()
        {
            StorageDictionary = new Dictionary<string, Vehicle>();
        }

        public static void Add(string postId, Vehicle vehicle)
        {
            // The first vehicle stored for an id is kept; later adds with the same id are ignored.
            if (!StorageDictionary.ContainsKey(postId))
            {
                StorageDictionary.Add(postId, vehicle);
            }
        }

        public static Vehicle Get(string postId)
        {
            // Returns null for an unknown id rather than throwing.
            if (StorageDictionary.ContainsKey(postId))
            {
                return StorageDictionary[postId];
            }
            return null;
        }
    }
}
