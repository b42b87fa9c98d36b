/*
 * Keeps the user's posting choices, meaning type, category, interval and four option flags, in an
 * XML file whose path comes from ApplicationSettings.ApplicationPath_PostingOptions. Save
 * overwrites that file with this instance. Restore reads the file into a new instance, and
 * InitFromRestore copies each stored field from it onto this one.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
namespace ZentaNor.App_Code
{
    [Serializable]
    public class PostingOptions
    {
        /// <summary>
        /// Being private, fileName is skipped by XmlSerializer, so the path is never stored in the
        /// file.
        /// </summary>
        private string fileName = ApplicationSettings.ApplicationPath_PostingOptions;

        public string type = String.Empty;
        public string category = String.Empty;
        public string categoryName = String.Empty;
        /// <summary>
        /// A new instance, and therefore Restore when no file exists, yields this default of 1.
        /// </summary>
        public int interval = 1;

        public bool editTemplate = false;
        public bool emailReply = false;
        public bool uploadImage = false;
        public bool showMap = false;

        public bool Save()
        {
            try
            {
                // The delete runs first so that FileMode.OpenOrCreate starts from an empty file,
                // leaving no tail of a longer earlier file after the new XML.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                XmlSerializer ser = new XmlSerializer(typeof(PostingOptions));
                using (FileStream fs = new FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    ser.Serialize(fs, this);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user, and the method returns false instead
                // of throwing.
                LogController.AddError(ex);
                ErrorBox.ShowException(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns defaults when the file is missing. A read or deserialization error is not caught
        /// here and reaches the caller.
        /// </summary>
        public PostingOptions Restore()
        {
            var options = new PostingOptions();
            XmlSerializer ser = new XmlSerializer(typeof(PostingOptions));
            if (File.Exists(fileName))
            {
                using (FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
                {
                    options = (PostingOptions)ser.Deserialize(fs);
                }
            }
            return options;
        }
        /// <summary>
        /// Fields are copied one by one because this instance cannot be swapped for the restored
        /// one; fileName keeps its current value.
        /// </summary>
        public void InitFromRestore()
        {
            var options = this.Restore();
            if (options != null)
            {
                type = options.type;
                category = options.category;
                categoryName = options.categoryName;
                interval = options.interval;
                editTemplate = options.editTemplate;
                emailReply = options.emailReply;
                uploadImage = options.uploadImage;
                showMap = options.showMap;
            }
        }
    }
}
