using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZentaNor.App_Code;
using ZentaNor.Scheduler;

namespace ZentaNor.Tests
{
    /// <summary>
    /// Drives the main window on the test's thread: opens it as Program.Main does, pumps messages,
    /// answers dialogs, reads private members, and removes the files it saved.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Texts of the message boxes shown while the main window is open; each is closed at once.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Given, once and after it is shown, every other modal dialog.
        /// </summary>
        public static Action<Form> OnDialog;

        static System.Windows.Forms.Timer dialogs;
        static readonly HashSet<Form> handled = new HashSet<Form>();

        static void answerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(Get<string>(form, "msgbox_text"));
                    form.Close();
                }
                else if (OnDialog != null && handled.Add(form))
                {
                    // Later, so that a message box it opens is met by the next tick.
                    form.BeginInvoke(OnDialog, form);
                }
            }
        }

        public static T Get<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            return (T)type.GetField(name, Any).GetValue(owner is Type ? null : owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// With a server, the command line logs in ("-login domain user password") and the wait
        /// lasts until the grid has its rows. A fresh start has no saved profiles, regions or grid
        /// options.
        /// </summary>
        public static Form_Main OpenMain(DmsServerFixture dms = null, bool fresh = true)
        {
            ApplicationSettings.Init();
            if (fresh)
            {
                DeleteSavedFiles();
            }
            Messages.Clear();
            OnDialog = null;
            dialogs = new System.Windows.Forms.Timer { Interval = 50 };
            dialogs.Tick += answerDialogs;
            dialogs.Start();
            var form = new Form_Main();
            typeof(Program).GetField("formMain", Any).SetValue(null, form);
            form.Parameters = dms == null ? new string[0] : new[] { "-login", dms.Domain, DmsServerFixture.Login, DmsServerFixture.Password };
            form.Show();
            CLToolTasksConfig.MayBeLogged = false;
            Assert.True(dms == null || WaitFor(() => form.InventoryGrid.Cache.Rows.Count > 0));
            Assert.Empty(Messages);
            return form;
        }

        public static void Close(Form_Main form, bool keepFiles = false)
        {
            dialogs.Dispose();
            form.TriggerForm.Dispose();
            form.TriggersBrowserForm.Dispose();
            form.formAuthorization.Dispose();
            form.Dispose();
            typeof(Program).GetField("formMain", Any).SetValue(null, null);
            if (!keepFiles)
            {
                DeleteSavedFiles();
            }
        }

        static void DeleteSavedFiles()
        {
            foreach (string path in new[] { ApplicationSettings.ApplicationPath_Profiles, ApplicationSettings.ApplicationPath_Regions,
                ApplicationSettings.ApplicationPath_TableOptions })
            {
                File.Delete(path);
                File.Delete(Path.ChangeExtension(path, null));
            }
        }
    }

    public class LoginTests : IClassFixture<DmsServerFixture>
    {
        readonly DmsServerFixture dms;

        public LoginTests(DmsServerFixture dms)
        {
            this.dms = dms;
        }

        [Fact]
        public void CommandLineLoginKeepsProfileFromDms()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                Assert.True(form.isLoggedIn());
                PostingProfile profile = form.formAuthorization.mcProfile;
                Assert.Equal(dms.Domain, profile.sDomen);
                Assert.Equal("sales@bayviewmotors.example", profile.Email);
                Assert.Equal(300, profile.MonthlyLimit);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Theory]
        [InlineData(false, "wrong", "Wrong login data")]
        [InlineData(true, DmsServerFixture.Password, "Login failed")]
        public void RefusedLoginStaysLoggedOut(bool unreachable, string password, string message)
        {
            Form_Main form = Ui.OpenMain();
            try
            {
                string domain = unreachable ? "127.0.0.1:1" : dms.Domain;
                Assert.False(form.formAuthorization.Login(domain, DmsServerFixture.Login, password));
                Assert.Contains(message, Assert.Single(Ui.Messages));
                Assert.False(form.isLoggedIn());
                Assert.False(File.Exists(ApplicationSettings.ApplicationPath_Profiles));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        /// <summary>
        /// A saved profile of the same dealer gets the new password and becomes the last one used;
        /// the next start chooses it, with the password decrypted.
        /// </summary>
        [Fact]
        public void ProfilesAreSavedEncryptedAndRestored()
        {
            Form_Main form = Ui.OpenMain();
            try
            {
                var saved = new PostingProfiles();
                saved.Add(dms.Profile("old"));
                saved[0].bLast = false;
                saved.Add(new PostingProfile("other", "otherpass", "example.com", true));
                saved.Save();

                using (var login = new Form_Authorization())
                {
                    Assert.True(login.Login(dms.Domain, DmsServerFixture.Login, DmsServerFixture.Password));
                }

                string file = File.ReadAllText(ApplicationSettings.ApplicationPath_Profiles);
                Assert.Contains("example.com", file);
                Assert.DoesNotContain(DmsServerFixture.Password, file);
                Assert.DoesNotContain("otherpass", file);
                // A start without an error log, as the first one, reads the same file.
                File.Delete(ApplicationSettings.ApplicationErrorPath);
                ApplicationSettings.Init();
                PostingProfiles restored = new PostingProfiles().Restore();
                Assert.Equal(new[] { "dealer secret True", "other otherpass False" },
                    restored.Select(x => x.sUser + " " + x.sPass + " " + x.bLast));
                using (var next = new Form_Authorization())
                {
                    Assert.Equal(0, Ui.Get<ComboBox>(next, "comboBoxProfiles").SelectedIndex);
                    Assert.Equal(DmsServerFixture.Password, Ui.Get<TextBox>(next, "textBoxPassword").Text);
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
