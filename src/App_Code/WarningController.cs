/*
 * Appends timestamped warning lines to the file at ApplicationSettings.ApplicationWarningPath. The
 * static constructor creates the file if it is missing, before any message is written.
 * WriteMessage takes a lock so that concurrent callers in this process append whole lines one at a
 * time.
 */
using ZentaNor.ClassHelper;
using System;
using System.IO;

namespace ZentaNor.App_Code
{
    class WarningController
    {
        static object lockThis = new object();

        static WarningController()
        {
            if (!File.Exists(ApplicationSettings.ApplicationWarningPath))
            {
                File.Create(ApplicationSettings.ApplicationWarningPath).Close();
            }
        }

        static void WriteMessage(String error)
        {
            lock (lockThis)
            {
                String mess = DateTime.Now.ToLongDateString() + " " +
                       DateTime.Now.ToLongTimeString() + "\t\t" + error;

                using (System.IO.StreamWriter file = System.IO.File.AppendText(ApplicationSettings.ApplicationWarningPath))
                {
                    file.WriteLine(mess);
                }
            }
        }

        public static void AddMessage(Exception ex)
        {
            // The message and stack trace are joined with no separator between them.
            WriteMessage(ex.Message + ex.StackTrace);
        }

        public static void AddMessage(String error)
        {
            WriteMessage(error);
        }
    }
}
