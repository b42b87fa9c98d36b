/*
 * Prints a message to the console, prefixed by the bracketed local time of day.
 */
using System;

namespace ZentaNor.App_Code
{
    public static class ConsoleLogger
    {
        public static void Log(string message)
        {
            Console.WriteLine(String.Format("[{0}] {1}", DateTime.Now.TimeOfDay.ToString(), message));
        }
    }
}
