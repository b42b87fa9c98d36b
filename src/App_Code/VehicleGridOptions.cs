/*
 * Stores a set of on/off options named after vehicle fields, plus a Pending text, and keeps them
 * in an XML file whose path comes from ApplicationSettings. Save writes this instance with
 * XmlSerializer. Restore reads the file back into a new instance, or returns null when there is no
 * file. InitFromRestore copies a restored instance's values into this one and leaves them
 * unchanged if no file exists.
 */
using ZentaNor.ClassHelper;
using System;
using System.IO;
using System.Xml.Serialization;

namespace ZentaNor.App_Code
{
    [Serializable]
    public class VehicleGridOptions
    {
        public Boolean Status;
        public Boolean Year;
        public Boolean Ads;
        public Boolean Title;
        public Boolean Vin;
        public Boolean Odometer;
        public Boolean Price;
        public Boolean Stock;
        public Boolean LastPosted;
        public Boolean Image;
        public Boolean Days;
        public Boolean PicturesCount;
        public Boolean TitleDop;
        public Boolean Owner;
        public String Pending;

        /// <summary>
        /// Private, so XmlSerializer, which writes only public fields and properties, leaves the
        /// path out of the file.
        /// </summary>
        String fileName = ApplicationSettings.ApplicationPath_TableOptions;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build the instance it
        /// deserializes into.
        /// </summary>
        public VehicleGridOptions()
        {}

        public VehicleGridOptions(Boolean Status, Boolean Year, Boolean Ads, Boolean Title, Boolean Vin, Boolean Odometer,
            Boolean Price, Boolean Stock, Boolean LastPosted, Boolean Image, Boolean Days, Boolean PicturesCount,
            Boolean TitleDop, Boolean Owner, String Pending)
        {
            this.Status = Status;
            this.Year = Year;
            this.Ads = Ads;
            this.Title = Title;
            this.Vin = Vin;
            this.Odometer = Odometer;
            this.Price = Price;
            this.Stock = Stock;
            this.LastPosted = LastPosted;
            this.Image = Image;
            this.Days = Days;
            this.PicturesCount = PicturesCount;
            this.TitleDop = TitleDop;
            this.Pending = Pending;
            this.Owner = Owner;
        }
    
        public Boolean Save()
        {
            try
            {
                // Deleting first matters because OpenOrCreate does not truncate; writing a shorter
                // document over a longer file would leave old bytes after the new XML.
                if(File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                XmlSerializer writer = new XmlSerializer(typeof(VehicleGridOptions));
                using (FileStream f = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                {

                    writer.Serialize(f, this);
                }

                return true;
            }
            catch(Exception e)
            {
                LogController.AddError(e);
                ErrorBox.ShowException(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Unlike Save, this method does not catch errors from opening or deserializing the file,
        /// so they reach the caller.
        /// </summary>
        public VehicleGridOptions Restore()
        {
            VehicleGridOptions obj = null;
            XmlSerializer serializer = new XmlSerializer(typeof(VehicleGridOptions));
            if (File.Exists(fileName))
            {
                using (FileStream f = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    obj = (VehicleGridOptions)serializer.Deserialize(f);
                }
            }
            return obj;
        }

        public void InitFromRestore()
        {
            // All fifteen values, Pending included, are copied. A field added to the class must
            // also be added here and in the full constructor to survive a restore.
            VehicleGridOptions dop = this.Restore();
            if (dop != null)
            {
                this.Status = dop.Status;
                this.Year = dop.Year;
                this.Ads = dop.Ads;
                this.Title = dop.Title;
                this.Vin = dop.Vin;
                this.Odometer = dop.Odometer;
                this.Price = dop.Price;
                this.Stock = dop.Stock;
                this.LastPosted = dop.LastPosted;
                this.Image = dop.Image;
                this.Days = dop.Days;
                this.PicturesCount = dop.PicturesCount;
                this.TitleDop = dop.TitleDop;
                this.Pending = dop.Pending;
                this.Owner = dop.Owner;
            }
        }
    }
}
