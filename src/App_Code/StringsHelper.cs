using System.Linq;

namespace ZentaNor.App_Code
{
    static class StringsHelper
    {
        /// <summary>
        /// Drops control characters (line breaks, tabs and the like), so texts that differ only in
        /// them compare equal.
        /// </summary>
        public static string ReplaceNonPrintableCharacters(string text)
        {
            return new string(text.Where(c => !char.IsControl(c)).ToArray());
        }
    }
}
