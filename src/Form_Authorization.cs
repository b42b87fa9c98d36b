/*
 * Logs the dealer into the DMS. The saved profiles fill the combo box, and the one marked bLast is
 * chosen at start. Login builds a profile from the boxes and loads it from the server; only a
 * profile that loaded is kept in mcProfile and saved as the last one used. The main window shows
 * this form as a dialog, and calls Login directly for a login from the command line.
 */
using System;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor
{
    public partial class Form_Authorization : Form
    {
        /// <summary>
        /// The logged-in dealer, or null until a login succeeds.
        /// </summary>
        public PostingProfile mcProfile;

        private PostingProfiles profiles = new PostingProfiles();

        public Form_Authorization()
        {
            InitializeComponent();
            try
            {
                profiles = profiles.Restore();
            }
            catch (Exception ex)
            {
                // Profiles saved on another processor can't be decrypted; the list starts empty.
                LogController.AddError(ex);
            }
            foreach (PostingProfile profile in profiles)
            {
                comboBoxProfiles.Items.Add(profile.sUser + " @ " + profile.sDomen);
                if (profile.bLast)
                {
                    comboBoxProfiles.SelectedIndex = comboBoxProfiles.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Loads the profile from the DMS. On failure the error is shown and mcProfile stays as it
        /// was; on success the profile becomes the last one used and the list is saved.
        /// </summary>
        public bool Login(string domain, string user, string password)
        {
            PostingProfile profile = new PostingProfile(user, password, domain, true);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                profile.Load();
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                ErrorBox.ShowWarning("Login failed: " + ex.Message);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            mcProfile = profile;

            foreach (PostingProfile saved in profiles)
            {
                saved.bLast = false;
            }
            if (profiles.AddProfile(profile))
            {
                comboBoxProfiles.Items.Add(user + " @ " + domain);
            }
            else
            {
                PostingProfile saved = profiles.GetProfile(profile);
                saved.sPass = password;
                saved.bLast = true;
            }
            profiles.Save();
            return true;
        }

        private void comboBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            PostingProfile profile = profiles[comboBoxProfiles.SelectedIndex];
            textBoxDomain.Text = profile.sDomen;
            textBoxLogin.Text = profile.sUser;
            textBoxPassword.Text = profile.sPass;
        }

        /// <summary>
        /// A failed login leaves the dialog open so the data can be corrected.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (Login(textBoxDomain.Text.Trim(), textBoxLogin.Text.Trim(), textBoxPassword.Text))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
