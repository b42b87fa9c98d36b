/*
 * Filters a vehicle list by one field and one comparison, both chosen by display label. The static
 * constructor builds two lookup tables: MethodsMap turns a comparison label such as "contains"
 * into one of the private search functions, and SelectFilterMap turns a field label such as "Stock
 * #" into the name of a public Vehicle field. Find resolves both labels and calls the chosen
 * function. That function reads the field from each vehicle by reflection, turns it into
 * lower-case text and keeps the vehicles that pass. Every search returns a new list and leaves the
 * input list as it was.
 */
using ZentaNor.ClassHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZentaNor.App_Code
{
    public static class SearchEngine
    {
        /// <summary>
        /// Created once in the static constructor; ShowFindForm shows this same instance on every
        /// call.
        /// </summary>
        private static FindForm _findForm;

        public static readonly string DefaultText;
        public static readonly string DefaultMethod;
        public static readonly string DefaultSelectFilter;
        /// <summary>
        /// Every function has the same shape: a Vehicle field name, the search text and the
        /// vehicles go in, and the matching vehicles come out. Adding an entry here makes a new
        /// comparison reachable from Find. It is also listed in MethodsValues, which is filled from
        /// these keys once, when the class is first used.
        /// </summary>
        public static Dictionary<string, Func<string, string, List<Vehicle>, List<Vehicle>>> MethodsMap;
        public static Dictionary<string, string> SelectFilterMap;
        public static readonly string[] MethodsValues;
        public static readonly string[] SelectFilterValues;
        public static readonly string[] Modes;

        static SearchEngine()
        {
            DefaultText = string.Empty;
            DefaultMethod = "contains";
            DefaultSelectFilter = "Stock #";
            Modes = new string[] { "Select", "Filter" };
            _findForm = new FindForm();

            MethodsMap = new Dictionary<string, Func<string, string, List<Vehicle>, List<Vehicle>>>()
            {
                {"contains", containsSearch },
                {"not contains", notContainsSearch },
                {"equal", equalSearch },
                {"not equal", notEqualSearch },
                {"less than", lessThanSearch },
                {"greater than", greaterThanSearch },
                {"begins with", beginsWithSearch },
                {"ends with", endsWithSearch },
            };
            MethodsValues = MethodsMap.Keys.ToArray();

            // Values must match public Vehicle field names exactly, including case, because the
            // search functions look fields up with Name == where. "Odometer" and "Year" map to int
            // fields, whose values are compared as their ToString text, so 2015 becomes "2015".
            SelectFilterMap = new Dictionary<string, string>()
            {
                { "Stock #", "stock" },
                { "Odometer", "odometer" },
                { "Price", "price" },
                { "Condition", "condition" },
                { "Year", "year" },
                { "Vin", "vin" },
            };
            SelectFilterValues = SelectFilterMap.Keys.ToArray();
        }

        /// <summary>
        /// where must be a key of SelectFilterMap and method a key of MethodsMap, or the dictionary
        /// indexer throws KeyNotFoundException. A null or empty list is logged as an error and
        /// yields a new empty list before either lookup happens, so bad labels do not throw in that
        /// case.
        /// </summary>
        public static List<Vehicle> Find(string where, string method, string text, List<Vehicle> vehicles)
        {
            if (vehicles == null || vehicles.Count == 0)
            {
                LogController.AddError("Vehicles list is empty or not defined");
                return new List<Vehicle>();
            }

            var methodFunc = MethodsMap[method];
            var field = SelectFilterMap[where];
            return methodFunc(field, text, vehicles);
        }

        public static void ShowFindForm()
        {
            _findForm.Show();
        }

        private static List<Vehicle> containsSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            // GetFields sees only public fields; a Vehicle property with the same name would not
            // be found.
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            // Both sides are lowered with the current culture, so the match ignores case: stock
            // "AB12" matches text "b1". An empty text is contained in every value, so it returns
            // all vehicles.
            var finded = vehicles.Where(x => field.GetValue(x).ToString().ToLower().Contains(text.ToLower()));
            result.AddRange(finded);

            return result;
        }

        private static List<Vehicle> notContainsSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            // The exact complement of containsSearch, so an empty text matches no vehicle.
            result.AddRange(vehicles
                .Where(x => !field.GetValue(x).ToString().ToLower().Contains(text.ToLower())));

            return result;
        }

        private static List<Vehicle> equalSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            // Whole-value match ignoring case; an empty text matches only vehicles whose field
            // text is empty, such as a stock left at its constructor default.
            result.AddRange(vehicles
                .Where(x => field.GetValue(x).ToString().ToLower() == text.ToLower()));

            return result;
        }

        private static List<Vehicle> notEqualSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            result.AddRange(vehicles
                .Where(x => !(field.GetValue(x).ToString().ToLower() == text.ToLower())));

            return result;
        }

        private static List<Vehicle> lessThanSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            // Keeps vehicles whose value orders before the text under compare. With where "year"
            // and text "2010", a 2008 vehicle is kept and a 2010 one is not.
            var finded = vehicles.Where(x => compare(field.GetValue(x).ToString().ToLower(), text.ToLower()) < 0);
            result.AddRange(finded);

            return result;
        }

        private static List<Vehicle> greaterThanSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            // Mirror of lessThanSearch: with text "2010", a 2012 vehicle is kept, and 2010 itself
            // is not.
            var finded = vehicles.Where(x => compare(field.GetValue(x).ToString().ToLower(), text.ToLower()) > 0);
            result.AddRange(finded);

            return result;
        }

        /// <summary>
        /// Returns -1, 0 or 1 when both strings parse as Int32, so "900" is less than "1000" even
        /// though "9" sorts after "1" as text. If either parse throws, it falls back to an ordinal,
        /// case-insensitive string order whose result the callers use only by sign, so "abc"
        /// against "abd" is negative.
        /// </summary>
        private static int compare(string left, string right)
        {
            try
            {
                int left_num = Int32.Parse(left);
                int right_num = Int32.Parse(right);

                return Math.Sign(left_num - right_num);
            }
            catch (Exception)
            {
                return string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
            }
        }

        private static List<Vehicle> beginsWithSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            // An empty text is a prefix of every value, so it keeps all vehicles; endsWithSearch
            // does the same.
            var finded = vehicles.Where(x => field.GetValue(x).ToString().ToLower().StartsWith(text.ToLower()));
            result.AddRange(finded);

            return result;
        }

        private static List<Vehicle> endsWithSearch(string where, string text, List<Vehicle> vehicles)
        {
            List<Vehicle> result = new List<Vehicle>();
            var fields = typeof(Vehicle).GetFields();

            var field = fields.FirstOrDefault(x => x.Name == where);

            // Suffix match ignoring case: vin text "123" keeps a vehicle whose vin ends in "123".
            var finded = vehicles.Where(x => field.GetValue(x).ToString().ToLower().EndsWith(text.ToLower()));
            result.AddRange(finded);

            return result;
        }
    }
}
