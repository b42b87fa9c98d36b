/*
 * Writes timestamped debug lines to the console and timestamped exception reports to
 * LogController's error log.
 */
using System;

namespace ZentaNor.App_Code
{
    public static class OnAirDebugLogger
    {
        public static void Println(string message)
        {
            TimeSpan _time = DateTime.Now.TimeOfDay;
            Console.WriteLine("[DEBUG MESSAGE / " + _time + "]: " + message);
        }
        public static void Exception(Exception ex)
        {
            TimeSpan _time = DateTime.Now.TimeOfDay;
            // When an inner exception exists, its message takes the place of the first stack
            // trace; the stack trace is appended after a newline in both cases.
            LogController.AddError("[DEBUG EXCEPTION / " + _time + "]: " + ex.Message + (ex.InnerException != null ? "; INNER: " + ex.InnerException.Message : "; STACK: " + ex.StackTrace) + Environment.NewLine + ex.StackTrace);
        }
    }
}
