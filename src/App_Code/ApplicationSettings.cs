using System;
using System.IO;
using System.Windows.Forms;

namespace ZentaNor.App_Code
{
    class ApplicationSettings
    {
        private static string applicationStartupPath,
                              applicationDataPath,
                              applicationNotificationsPath,
                              applicationErrorPath,
                              applicationWarningPath,
                              applicationConfigPath;
        public static bool ExtentionIsEnabled { get; set; }
        public static bool Init()
        {
            ExtentionIsEnabled = true;
            applicationStartupPath = Application.StartupPath;
            applicationDataPath = Application.CommonAppDataPath;
            applicationNotificationsPath = applicationDataPath + "/Notifications/";
            applicationErrorPath = applicationNotificationsPath + "/error"+ (ExtentionIsEnabled ? ".log" : "");
            applicationWarningPath = applicationNotificationsPath + "/warning" + (ExtentionIsEnabled ? ".log" : "");
            applicationConfigPath = applicationNotificationsPath;

            //This class will test user extentions.
            //If extentions is disabled, we will just set it false and all configs paths go without extentions;
            testExtentions();
            return checkDir(applicationNotificationsPath) && checkDir(Application_Thumbnails);
        }

        static bool checkDir(string path)
        {
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        //Test extentions *.log
        //If we couldn't read them, extentions are disabled
        private static void testExtentions()
        {
            try
            {
                //try to open and read *error.log
                Console.WriteLine("Test extentions");
                // No error log yet (a first start) leaves nothing to read, and the extensions on.
                if (!File.Exists(applicationErrorPath))
                {
                    Console.WriteLine("not exists");
                    return;
                }
                using (FileStream f = File.OpenRead(applicationErrorPath))
                {
                    Console.WriteLine("Opened to write");
                    f.ReadByte();
                    f.Close();
                    Console.WriteLine("Enabled");
                    ExtentionIsEnabled = true;
                }
            }
            catch (Exception e)
            {
                LogController.AddError(e);
                //catch means we couldn't open the file, extentions is disabled
                Console.WriteLine("Disabled");
                ExtentionIsEnabled = false;
            }
            
        }

        public static string ApplicationStartupPath { get { return applicationStartupPath; } }
        public static string ApplicationDataPath { get { return applicationDataPath; } }
        public static string ApplicationErrorPath { get { return applicationErrorPath; } }
        public static string ApplicationWarningPath { get { return applicationWarningPath; } }
        public static string ApplicationConfigPath { get { return applicationConfigPath; } }
        public static string ApplicationPath_Accounts { get { return ApplicationDataPath + "\\Accounts" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_Emails { get { return ApplicationDataPath + "\\Emails" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_Category { get { return ApplicationDataPath + "\\PostingCategory" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_PostingOptions { get { return ApplicationDataPath + "\\PostingOptions" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_SchedulerOptions { get { return ApplicationDataPath + "\\SchedulerOptions" + (ExtentionIsEnabled ? ".xml" : ""); } }
        /// <summary>
        /// Dir for tasks scheduler with path. Contains *.xml files.
        /// WARNING: this dir named like this, but contains XML not for TASKS, but for tasks schedulers (planners)
        /// </summary>
        public static string ApplicationPath_TasksDirectory { get { return ApplicationDataPath + "\\Tasks"; } }
        public static string ApplicationPath_Profiles { get { return ApplicationDataPath + "\\PostingProfiles" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_Regions { get { return ApplicationDataPath + "\\PostingRegions" + (ExtentionIsEnabled ? ".xml" : ""); } }
        /// <summary>
        /// Path to VehicleGridOptions control table configs with path.
        /// </summary>
        public static string ApplicationPath_TableOptions { get { return Application.CommonAppDataPath + "\\VehicleGridOptions" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_Types { get { return ApplicationDataPath + "\\PostingTypes" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_Proxies { get { return ApplicationDataPath + "\\Proxies" + (ExtentionIsEnabled ? ".xml" : ""); } }
        public static string ApplicationPath_KeyWords { get { return ApplicationDataPath + "\\KeyWords" + (ExtentionIsEnabled ? ".xml" : ""); } }

        #region Images processor
        /// <summary>
        /// Directory for temp images files
        /// </summary>
        public static string Application_Temp_Image_Files { get { return ApplicationDataPath + "\\images\\"; } }
        /// <summary>
        /// Directory for making tumbnails
        /// </summary>
        public static string Application_Thumbnails { get { return ApplicationDataPath + "\\images\\thumb\\"; } }
        /// <summary>
        /// Cache file with path. Contains BLOB of byte[] of FrameImage
        /// </summary>
        public static string Application_Frame_Image_File { get { return ApplicationDataPath + "\\frame"  + (ExtentionIsEnabled ? ".dat" : ""); } }
        /// <summary>
        /// Cache file of images pack with path. Contains BLOB of byte[] of image (pack.zip)
        /// </summary>
        public static string Application_Image_Pack_File { get { return ApplicationDataPath + "\\images\\pack" + (ExtentionIsEnabled ? ".zip" : ""); } }

        #endregion
    }
}
