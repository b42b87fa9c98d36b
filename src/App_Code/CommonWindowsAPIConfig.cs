/*
 * Holds one shared set of title strings; HashSet's default comparer makes lookups case-sensitive.
 */
using System.Collections.Generic;

namespace ZentaNor.App_Code
{
    public class CommonWindowsAPIConfig
    {
        public static readonly HashSet<string> openingTitles = new HashSet<string>() { "открыть", "открытие", "open", "open as", "opening", "file", "files", "Файлы" };

    }
}
