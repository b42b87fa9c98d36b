using System;
using System.Globalization;

namespace ZentaNor
{
    /// <summary>
    /// A date and time as the grid's "LastPosted" column shows and sorts it.
    /// </summary>
    public class DateTimeEx : IComparable
    {
        public DateTime Value;

        public DateTimeEx()
            : this(DateTime.Now)
        {
        }

        public DateTimeEx(DateTime value)
        {
            Value = value;
        }

        /// <summary>
        /// Anything that is not a DateTimeEx (a null cell) sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            DateTimeEx other = obj as DateTimeEx;
            return other == null ? 1 : Value.CompareTo(other.Value);
        }

        public override string ToString()
        {
            return Value.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
        }
    }
}
