/*
 * Fetches posting accounts from a web service as XML, either one account by vehicle id or the
 * whole list. The list is kept in memory with lookups and replacements by email. It can be saved
 * to and restored from an XML file, with a second path without the .xml suffix used when the first
 * fails. Request URLs come from DomainPostingInfo.DmsUrl with the profile read from the main
 * form's authorization form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace ZentaNor.App_Code
{
    [Serializable]
    public class PostingAccount
    {
        public string id = string.Empty;
        public string profile_name = string.Empty;
        public string email = string.Empty;
        public string pass = string.Empty;
        public string pop3_server = string.Empty;
        public string pop3_port = string.Empty;
        public string cl_login = string.Empty;
        public string cl_pass = string.Empty;
        public string verification_type = string.Empty;
        public string verification_phone = string.Empty;
        public string status = string.Empty;

        public PostingAccount() { }
        
        public override string ToString()
        {
            // Shows cl_login alone when it equals email, otherwise both, so cl_login x with email
            // y@z gives x (y@z).
            return cl_login + (cl_login == email ? "" : " (" + email + ")");
        }
        public static PostingAccount GetAccount(string currentVehicle_id)
        {
            PostingAccount returnAccount = new PostingAccount();

            // The vehicle id is appended without URL encoding.
            string url = DomainPostingInfo.DmsUrl("getclaccount", Program.MainForm.formAuthorization.mcProfile) + @"&vehicle_id="+currentVehicle_id;
            try
            {
                WebClientEx wc = new WebClientEx();
                string data = wc.DownloadString(url);

                XmlDocument doc = new XmlDocument();
                // An empty response makes LoadXml throw, and the catch below then yields an empty
                // account, so every failure here returns an empty account, never null.
                doc.LoadXml(data);

                if (data != "" && data != "<?xml version ='1.0' encoding ='UTF-8' ?><error>Authorization failure</error>")
                {
                    // Only a claccount root element is read. Every listed child must exist, or the
                    // null returned by SelectSingleNode makes the read fail into the empty
                    // account.
                    XmlNode xNode = doc.SelectSingleNode("claccount");

                    if (xNode != null)
                    {
                        returnAccount.id = xNode.SelectSingleNode("id").InnerText;
                        returnAccount.profile_name = xNode.SelectSingleNode("profile_name").InnerText;
                        returnAccount.email = xNode.SelectSingleNode("email").InnerText;
                        returnAccount.pass = xNode.SelectSingleNode("pass").InnerText;
                        returnAccount.pop3_server = xNode.SelectSingleNode("pop3_server").InnerText;
                        returnAccount.pop3_port = xNode.SelectSingleNode("pop3_port").InnerText;
                        returnAccount.cl_login = xNode.SelectSingleNode("cl_login").InnerText;
                        returnAccount.cl_pass = xNode.SelectSingleNode("cl_pass").InnerText;
                        returnAccount.verification_type = xNode.SelectSingleNode("verification_type").InnerText;
                        returnAccount.verification_phone = xNode.SelectSingleNode("verification_phone").InnerText;
                        returnAccount.status = xNode.SelectSingleNode("status").InnerText;
                    }
                }
            }
            catch (Exception) { returnAccount = new PostingAccount(); }
            return returnAccount;
        }
    }

    [Serializable]
    public class PostingAccounts : List<PostingAccount>
    {
        /// <summary>
        /// One client instance is shared by every LoadAccounts call on this list.
        /// </summary>
        WebClientEx webClient = new WebClientEx();        
        public PostingAccounts() { }
        /// <summary>
        /// Appends to the current items without clearing them, so calling it twice doubles the
        /// list. id and profile_name are not read here.
        /// </summary>
        public void LoadAccounts()
        {
            try
            {
                string URL = DomainPostingInfo.DmsUrl("getclaccountslist", Program.MainForm.formAuthorization.mcProfile);
                string data = webClient.DownloadString(URL);

                XmlDocument xDoc = new XmlDocument();

                // A response of ConnectFailure is skipped before parsing. Any other failure,
                // including a response that is not XML, is shown in an error box, and accounts
                // added before the failure stay in the list.
                if (data != "ConnectFailure")
                {
                    xDoc.LoadXml(data);

                    if (data != "" && data != "Authorization failure")
                    {
                        XmlNodeList nodeCollection = xDoc.SelectNodes(@"claccounts/claccount");

                        foreach (XmlNode xNode in nodeCollection)
                        {
                            PostingAccount postingAccount = new PostingAccount();
                            postingAccount.email = xNode.SelectSingleNode("email").InnerText;
                            postingAccount.pass = xNode.SelectSingleNode("pass").InnerText;
                            postingAccount.pop3_server = xNode.SelectSingleNode("pop3_server").InnerText;
                            postingAccount.pop3_port = xNode.SelectSingleNode("pop3_port").InnerText;
                            postingAccount.cl_login = xNode.SelectSingleNode("cl_login").InnerText;
                            postingAccount.cl_pass = xNode.SelectSingleNode("cl_pass").InnerText;
                            postingAccount.verification_type = xNode.SelectSingleNode("verification_type").InnerText;
                            postingAccount.verification_phone = xNode.SelectSingleNode("verification_phone").InnerText;
                            postingAccount.status = xNode.SelectSingleNode("status").InnerText;
                            this.Add(postingAccount);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorBox.ShowException(exc.Message);
            }
        }
        public bool ExistEmail(string email)
        {
            foreach (var item in this) if (item.email == email) return true;
            return false;
        }
        public PostingAccount GetAccountByEmail(string email)
        {
            PostingAccount postingAccount = new PostingAccount();
            try
            {
                // Single throws when no account, or more than one, has this email; the exception
                // is swallowed and an empty account is returned in both cases.
                postingAccount = this.Where(item => item.email.Equals(email)).Single();
            }
            catch (Exception) { }
            return postingAccount;

        }
        public void SetAccountByEmail(string email, PostingAccount postingAccount)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Every account with this email is replaced by the same object.
                if(this[i].email == email)
                {
                    this[i] = postingAccount;
                }
            }
        }

        public bool Save()
        {
            try
            {
                System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(PostingAccounts));
                try
                {
                    // A failure writing the main path falls back to the same path with .xml
                    // removed, so accounts.xml becomes accounts. Only when that also fails is the
                    // error logged, shown and returned as false.
                    if (File.Exists(ApplicationSettings.ApplicationPath_Accounts)) File.Delete(ApplicationSettings.ApplicationPath_Accounts);
                    using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_Accounts, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                    {
                        serializer.Serialize(fs, this);
                    }
                }
                catch (Exception)
                {
                    string path = ApplicationSettings.ApplicationPath_Accounts.Replace(".xml", "");
                    if (File.Exists(path)) File.Delete(path);
                    using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                    {
                        serializer.Serialize(fs, this);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LogController.AddError(e);
                ErrorBox.ShowException(e.Message);
                return false;
            }
        }
        public PostingAccounts Restore() 
        {
            PostingAccounts restoreObject = new PostingAccounts();
            if (System.IO.File.Exists(ApplicationSettings.ApplicationPath_Accounts))
            {
                // If the main file exists but cannot be read, the file without .xml is read
                // instead, and a failure there is not caught. When the main file is missing, the
                // fallback is not tried and an empty list is returned. This instance is never
                // changed.
                XmlSerializer serializer = new XmlSerializer(typeof(PostingAccounts));
                try
                {
                    using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_Accounts, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        restoreObject = (PostingAccounts)serializer.Deserialize(fs);
                    }
                }
                catch (Exception) {
                    using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_Accounts.Replace(".xml", ""), FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        restoreObject = (PostingAccounts)serializer.Deserialize(fs);
                    }
                }
            }
            return restoreObject;
        }
    }
}
