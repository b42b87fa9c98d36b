using System;
using System.IO;
using System.Xml.Serialization;
using ZentaNor.App_Code;

namespace ZentaNor.Scheduler
{
    /// <summary>
    /// Scheduler settings file (ApplicationPath_SchedulerOptions). The Windows (PC) password that
    /// scheduled tasks run under is kept encrypted, as the posting profiles keep theirs.
    /// </summary>
    [Serializable]
    public class SchedulerOptions
    {
        public string EncryptedPCPassword = string.Empty;

        [XmlIgnore]
        public string PCPassword { get; set; }

        public void Load()
        {
            // Main loads the options before the main form has set up the application paths.
            if (ApplicationSettings.ApplicationDataPath == null)
            {
                ApplicationSettings.Init();
            }
            if (File.Exists(ApplicationSettings.ApplicationPath_SchedulerOptions))
            {
                XmlSerializer ser = new XmlSerializer(typeof(SchedulerOptions));
                using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_SchedulerOptions, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    EncryptedPCPassword = ((SchedulerOptions)ser.Deserialize(fs)).EncryptedPCPassword;
                }
                PCPassword = CLToolEncoder.Decrypt(EncryptedPCPassword, CLToolEncoder.GetProcessorString());
            }
        }

        public void Save()
        {
            EncryptedPCPassword = CLToolEncoder.Encrypt(PCPassword, CLToolEncoder.GetProcessorString());
            XmlSerializer ser = new XmlSerializer(typeof(SchedulerOptions));
            using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_SchedulerOptions, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                ser.Serialize(fs, this);
            }
        }
    }
}
