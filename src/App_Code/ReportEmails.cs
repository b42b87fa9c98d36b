/*
 * Keeps the saved list of report e-mail addresses as a List<string> that writes itself to, and
 * reads itself from, the XML file at ApplicationSettings.ApplicationPath_Emails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ZentaNor.App_Code;

namespace ZentaNor.App_Code
{
    public class ReportEmails:List<string>
    {
        private string fileName = ApplicationSettings.ApplicationPath_Emails;

        public ReportEmails()
        {
        }

        /// <summary>
        /// Lookup is by exact, case-sensitive string equality, so differently cased addresses count
        /// as different.
        /// </summary>
        public bool isExistEmail(string email)
        {
            if (this.IndexOf(email) >= 0)
            {
                return true;
            }
            return false;
        }
         
        //--------------------------------------------------------
        public bool Save()
        {
            // Deletes any old file and sorts the list in place before writing, so the file holds
            // the current entries in sorted order; on failure it logs, shows the message and
            // returns false.
            try
            {
                if (File.Exists(this.fileName))
                {
                    File.Delete(this.fileName);
                }
                this.Sort();
                XmlSerializer serializer = new XmlSerializer(typeof(ReportEmails));
                using (FileStream stream = new FileStream(this.fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                {
                    serializer.Serialize(stream, this);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogController.AddError(ex.Message);
                ErrorBox.ShowException(ex.Message);
                return false;
            }
        }

        public ReportEmails Restore()
        {
            // Returns a new list read from the file, or an empty one if the file is absent; the
            // instance it is called on is not changed, and read errors are not caught here.
            ReportEmails temp = new ReportEmails(); 
            if (File.Exists(this.fileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ReportEmails));
                using (FileStream stream = new FileStream(this.fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    temp = (ReportEmails)serializer.Deserialize(stream);
                }
            }
            return temp;
        } 
    }
}
