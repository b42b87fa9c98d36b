/*
 * Keeps a list of proxy entries, each with address, port, credentials, a checked flag and a
 * status. The list is saved to or reloaded from an XML file at the path taken from
 * ApplicationSettings. A separate snapshot in tmp, filled by SetTmp, lets CheckUpdates tell
 * whether the list was edited since that snapshot. Lookups and replacements go by IP address and
 * port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ZentaNor.App_Code
{
    public class McProxy
    {
        public bool isChecked;
        public string ip_address;
        public string login;
        public string passwd;
        public string status;
        public int port;

        public McProxy()
        {
            // A new entry starts checked with port 0.
            this.isChecked = true;
            this.ip_address = string.Empty;
            this.login = string.Empty;
            this.passwd = string.Empty;
            this.port = 0;
            this.status = string.Empty;
        }
        public McProxy(bool IC, string IP, int PORT, string LOGIN, string PASSWD, string STATUS)
        {
            this.isChecked = IC;
            this.ip_address = IP;
            this.login = LOGIN;
            this.passwd = PASSWD;
            this.port = PORT;
            this.status = STATUS;
        }
    }
    public class McProxies : List<McProxy>
    {
        /// <summary>
        /// Snapshot of the list taken by SetTmp. Because McProxies derives from a list,
        /// XmlSerializer writes only its items, so tmp is not saved.
        /// </summary>
        public List<McProxy> tmp;
        string fileName = ApplicationSettings.ApplicationPath_Proxies;
        public McProxies()
        {
            this.tmp = new List<McProxy>();
        }

        public void SetTmp()
        {
            this.tmp.Clear();
            foreach (McProxy proxy in this)
            {
                // Copies each entry field by field, so later edits to the live entries do not
                // reach the snapshot.
                McProxy copy = new McProxy(proxy.isChecked, proxy.ip_address, proxy.port, proxy.login, proxy.passwd, proxy.status);
                this.tmp.Add(copy);
            }
        }

        public bool CheckUpdates()
        {
            // A different count means changed. Otherwise entries are compared by position on every
            // field except status, so a change of status alone returns false.
            if (this.tmp.Count != this.Count)
            {
                return true;
            }
            else
            {
                for (int i = 0; i < this.tmp.Count; i++)
                {
                    if (this.tmp[i].isChecked != this[i].isChecked || this.tmp[i].ip_address != this[i].ip_address ||
                        this.tmp[i].port != this[i].port || this.tmp[i].login != this[i].login ||this.tmp[i].passwd != this[i].passwd)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public bool CheckOnExist(McProxy mcPROXY)
        {
            foreach (McProxy item in this)
            {
                // Matches only when every field, status included, is equal.
                if (item.isChecked == mcPROXY.isChecked && item.ip_address == mcPROXY.ip_address &&
                    item.port == mcPROXY.port && item.login == mcPROXY.login && item.passwd == mcPROXY.passwd && item.status == mcPROXY.status)
                {
                    return true;
                }
            }
            return false;
        }
        public bool SaveInXML()
        {
            try
            {
                // The old file is deleted first; any failure is logged, shown to the user and
                // reported as false.
                if (System.IO.File.Exists(this.fileName)) System.IO.File.Delete(this.fileName);
                XmlSerializer serializer = new XmlSerializer(typeof(McProxies));
                using (FileStream fs = new FileStream(this.fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(fs, this);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                ErrorBox.ShowException(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Returns a new list read from the file, or an empty one when the file is missing. This
        /// instance is left unchanged, so callers must use the returned object. Read errors are not
        /// caught here.
        /// </summary>
        public McProxies RestoreFromXML()
        {
            McProxies restoreObject = new McProxies();
            if (System.IO.File.Exists(this.fileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(McProxies));
                using (FileStream fs = new FileStream(this.fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    restoreObject = (McProxies)serializer.Deserialize(fs);
                }
            }
            return restoreObject;
        }
        public McProxy GetItemByIPandPort(string IP, string PORT)
        {
            foreach (McProxy item in this)
            {
                // PORT is parsed as an integer for each entry compared. When no entry matches, a
                // new default entry is returned rather than null.
                if (item.ip_address == IP && item.port == int.Parse(PORT))
                {
                    return item;
                }
            }
            return new McProxy();
        }
        public void SetItemByIPandPort(string IP, string PORT, McProxy ITEM)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].ip_address == IP && this[i].port == int.Parse(PORT))
                {
                    // Every entry matching both IP and port is replaced by the same ITEM object.
                    this[i] = ITEM;
                }
            }
        }
        public McProxies GetAllCheckedItem()
        {
            McProxies returnItems = new McProxies();
            foreach (McProxy item in this)
            {
                if (item.isChecked)
                {
                    // The result holds the same entry objects, so edits through it change this
                    // list's entries.
                    returnItems.Add(item);
                }
            }
            return returnItems;
        }
    }
}
