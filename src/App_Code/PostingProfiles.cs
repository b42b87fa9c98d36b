/*
 * Manages login profiles, each a user, password and domain, and keeps them in an XML file.
 * PostingProfile.Load gets the domain's notification email and monthly limit through
 * DomainPostingInfo and registers the user with the log, and Save sends the profile back the same
 * way. PostingProfiles is a list in which AddProfile, RemoveProfile, CheckExistDealerInDomain and
 * GetProfile match on domain plus user. Passwords are encrypted with CLToolEncoder on save and
 * decrypted after reading, so the profiles in memory hold them unencrypted.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ZentaNor.App_Code
{
    [Serializable]
    public class PostingProfile
    {

        public string sUser;
        public string sPass;
        public string sDomen;
        public int MonthlyLimit;
        public bool bLast;
        /// <summary>
        /// Only the parameterless constructor sets Email, to an empty string; otherwise Load fills
        /// it.
        /// </summary>
        public string Email { get; set; }

        public PostingProfile()
        {
            sUser = String.Empty;
            sPass = String.Empty;
            sDomen = String.Empty;
            this.Email = String.Empty;
            bLast = false;
        }
        /// <summary>
        /// Leaves Email null and MonthlyLimit zero. PostingProfiles.Save builds the copies it
        /// writes with this constructor, so the file gets no Email and a MonthlyLimit of zero.
        /// </summary>
        public PostingProfile(string user, string password, string domain, bool isLast)
        {
            sUser = user;
            sPass = password;
            sDomen = domain;
            bLast = isLast;
        }
        public void Load()
        {
            var domainInfo = DomainPostingInfo.LoadDomainPostingInfo(this);
            // A null lookup result is treated as wrong credentials and thrown before any field of
            // this profile changes.
            if (domainInfo == null) 
            {
                throw new Exception("Wrong login data");
            }
            this.Email = domainInfo.NotificationEmail;
            this.MonthlyLimit = domainInfo.MounthlyLimit;
            // The domain and user are given to the logger only after a successful lookup.
            LogController.SetUser(this.sDomen, this.sUser);
        }

        public void Save()
        {
            DomainPostingInfo.SendDomainPostingInfo(this);
        }

    }

    [Serializable]
    public class PostingProfiles : List<PostingProfile>
    {
        public PostingProfiles()
        {

        }

        public bool AddProfile(PostingProfile mcProfile)
        {
            // Returns false without adding when the same domain and user pair is already present;
            // other users on the same domain are accepted.
            if ((CheckExistDealerInDomain(mcProfile)))
                return false;
            Add(mcProfile);
            return true;
        }

        public bool RemoveProfile(PostingProfile mcProfile)
        {
            // Only the first match is removed, and the method returns at once, so the enumeration
            // does not go on over the changed list.
            foreach (PostingProfile tmpProfile in this)
            {
                if (tmpProfile.sDomen == mcProfile.sDomen && tmpProfile.sUser == mcProfile.sUser)
                {
                    this.Remove(tmpProfile);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches on domain alone, while the other lookups in this list also compare the user.
        /// </summary>
        public bool CheckExistDomain(PostingProfile mcProfile)
        {
            foreach (PostingProfile tmpProfile in this)
            {
                if (tmpProfile.sDomen == mcProfile.sDomen)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckExistDealerInDomain(PostingProfile mcProfile)
        {
            foreach (PostingProfile tmpProfile in this)
            {
                if (tmpProfile.sDomen == mcProfile.sDomen && tmpProfile.sUser == mcProfile.sUser)
                {
                    return true;
                }
            }
            return false;
        }

        public bool Save()
        {
            try
            {
                Console.WriteLine("Save posting profiles " + ApplicationSettings.ApplicationPath_Profiles);
                // Encrypted copies are written instead, so the profiles in memory keep their
                // unencrypted passwords; the copies carry user, domain and bLast only.
                PostingProfiles profs = new PostingProfiles();
                foreach (PostingProfile tmpProfile in this)
                {
                    // Restore passes the same arguments to Decrypt, so both calls must change
                    // together. Since part of the key input comes from GetProcessorString,
                    // decryption only works where that call returns the value it gave at save
                    // time.
                    profs.Add(new PostingProfile(tmpProfile.sUser,
                    CLToolEncoder.Encrypt(tmpProfile.sPass,
                    CLToolEncoder.GetProcessorString(),
                    "SALT_PLACEHOLDER",
                    "SHA1",
                    2,
                    "IV_PLACEHOLDER16",
                    256
                    ), tmpProfile.sDomen,
                    tmpProfile.bLast));
                }
                Console.WriteLine("Remove file");
                // The delete runs first so that OpenOrCreate writes into an empty file with no
                // leftover tail.
                if (File.Exists(ApplicationSettings.ApplicationPath_Profiles))
                {
                    Console.WriteLine("exists. delete! " + ApplicationSettings.ApplicationPath_Profiles);
                    File.Delete(ApplicationSettings.ApplicationPath_Profiles);
                }
                Console.WriteLine("Serialize");
                XmlSerializer ser = new XmlSerializer(typeof(PostingProfiles));
                using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_Profiles, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    Console.WriteLine("Opened");
                    ser.Serialize(fs, profs);
                }
                Console.WriteLine("Done");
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
        /// Returns an empty list when the file is absent. Each password is decrypted in place, and
        /// a failure is logged and rethrown, so one bad entry makes the whole restore fail.
        /// </summary>
        public PostingProfiles Restore()
        {
            Console.WriteLine("Restore posting profiles");
            PostingProfiles profs = new PostingProfiles();
            if (File.Exists(ApplicationSettings.ApplicationPath_Profiles))
            {
                Console.WriteLine("Exists");
                XmlSerializer ser = new XmlSerializer(typeof(PostingProfiles));
                using (FileStream fs = new FileStream(ApplicationSettings.ApplicationPath_Profiles, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
                {
                    Console.WriteLine("Opened");
                    profs = (PostingProfiles)ser.Deserialize(fs);
                    Console.WriteLine("deserialized");
                }
            }
            foreach (var tmpProfile in profs)
            {
                try
                {
                    tmpProfile.sPass = CLToolEncoder.Decrypt(tmpProfile.sPass,
                    CLToolEncoder.GetProcessorString(),
                    "SALT_PLACEHOLDER",
                    "SHA1",
                    2,
                    "IV_PLACEHOLDER16",
                    256
                    );
                }
                catch (Exception ex)
                {
                    LogController.AddError(ex);
                    throw;
                }
            }
            Console.WriteLine("loaded. done");
            return profs;
        }

        /// <summary>
        /// When no profile has this domain and user, a new empty profile is returned instead of
        /// null.
        /// </summary>
        public PostingProfile GetProfile(PostingProfile mcP)
        {
            foreach (PostingProfile tmpProfile in this)
            {
                if (tmpProfile.sDomen == mcP.sDomen && tmpProfile.sUser == mcP.sUser)
                {
                    return tmpProfile;
                }
            }
            return new PostingProfile();
        }
    }
}
