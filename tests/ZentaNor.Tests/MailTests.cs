/*
 * Mail tests against an SMTP sink built on a TcpListener. The constructor first restores the
 * client configuration system, then reads the sink's host and port from appSettings. It starts a
 * background thread that takes one connection at a time, answers every command with success and
 * records each line it gets. The tests look in the recorded dialogue for the sender and recipient
 * lines. One test sends a report through the Reports dialog and its preview, with the sink left
 * listening or stopped before Send; the other calls MessagesMaster directly. Dispose stops the
 * listener, which ends the serving thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZentaNor.App_Code;

namespace ZentaNor.Tests
{
    /// <summary>
    /// The report's mail and MessagesMaster against a small SMTP sink on the SmtpHost and SmtpPort of the
    /// tests' App.config.
    /// </summary>
    public class MailTests : IDisposable
    {
        readonly TcpListener sink;
        readonly List<string> received = new List<string>();

        public MailTests()
        {
            // Has to run before the appSettings are read on the next line, or the host and port
            // can come back empty.
            UseTestAppConfig();
            sink = new TcpListener(IPAddress.Parse(ConfigurationManager.AppSettings["SmtpHost"]), int.Parse(ConfigurationManager.AppSettings["SmtpPort"]));
            ApplicationSettings.Init();
            // xUnit builds a new instance for each test. ReuseAddress lets the new listener bind
            // the same port soon after the previous one was stopped.
            sink.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            sink.Start();
            // A background thread, so one still blocked in AcceptTcpClient does not keep the test
            // process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            sink.Stop();
        }

        /// <summary>
        /// Under Mono, once System.Web is used (HttpUtility in PostingHistory) its configuration
        /// system takes over, and in the runner's AppDomain it reads the runner's config instead of
        /// this assembly's App.config, so appSettings come back empty: this puts the client one back.
        /// </summary>
        internal static void UseTestAppConfig()
        {
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(Type.GetType("System.Configuration.ClientConfigurationSystem, System.Configuration"), true));
        }

        /// <summary>
        /// Answers every command with success and keeps the lines it gets.
        /// </summary>
        void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = sink.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        writer.WriteLine("220 sink");
                        bool data = false;
                        for (string line; (line = reader.ReadLine()) != null;)
                        {
                            lock (received)
                            {
                                received.Add(line);
                            }
                            // Inside DATA every line is message text and gets no reply. Only a
                            // lone "." ends it, and that line gets the 250 answer.
                            if (data)
                            {
                                data = line != ".";
                                if (!data)
                                    writer.WriteLine("250 queued");
                                continue;
                            }
                            // Outside DATA, "DATA" gets 354 and switches mode, QUIT gets 221 and
                            // anything else gets 250.
                            data = line == "DATA";
                            writer.WriteLine(data ? "354 go on" : line == "QUIT" ? "221 bye" : "250 ok");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// Joins the lines under the same lock that the serving thread holds while adding to them.
        /// </summary>
        string Received()
        {
            lock (received)
            {
                return string.Join("\n", received);
            }
        }

        /// <summary>
        /// Tools → Reports, Create, then Send in the preview, as the user does. The site can't be reached here, so
        /// the report has no items.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ReportSend_MailsThePreviewAndClosesIt_OrKeepsItOpenWhenTheSendFails(bool serverListening)
        {
            Form_Main main = Ui.OpenMain();
            try
            {
                // The profile's domain points at a port with no server, so the report comes out
                // empty. Its Email is the sender address checked below.
                main.formAuthorization.mcProfile = new PostingProfile("dealer", "secret", "127.0.0.1:1", true) { Email = "reports@bayviewmotors.example" };
                main.postingAccounts.Add(new PostingAccount { cl_login = "poster@bayviewmotors.example", cl_pass = "pass" });
                bool previewSent = false, previewOpen = false;
                Ui.OnDialog = dialog =>
                {
                    if (dialog is Form_Reports)
                    {
                        Ui.Get<ComboBox>(dialog, "comboBoxEmail").Text = "sales@bayviewmotors.example";
                        Ui.Get<Button>(dialog, "buttonCreate").PerformClick();
                        return;
                    }
                    // Any dialog other than Form_Reports is the preview. Send is pressed only
                    // after its body has finished loading.
                    Ui.WaitFor(() => !Ui.Get<BackgroundWorker>(dialog, "backgroundWorkerLoadBody").IsBusy);
                    if (!serverListening)
                    {
                        // Stopping the sink before Send makes the send fail, so the preview has to
                        // stay open.
                        sink.Stop();
                    }
                    Ui.Get<Button>(dialog, "buttonCommit").PerformClick();
                    // The send counts as done when the preview closed or its main panel came back.
                    // The wait allows up to 60 seconds for the failing connection.
                    previewSent = Ui.WaitFor(() => !dialog.Visible || Ui.Get<Panel>(dialog, "panel_main").Visible, 60000);
                    previewOpen = dialog.Visible;
                    // Both dialogs are closed here so that the modal menu handler below can
                    // return.
                    dialog.Close();
                    Application.OpenForms.OfType<Form_Reports>().Single().Close();
                };
                // The menu handler is called directly and returns only after its modal dialogs
                // close, so the flags are set by then.
                Ui.Call(main, "reportsMenuItem_Click", null, EventArgs.Empty);
                Assert.True(previewSent);
                Assert.Equal(!serverListening, previewOpen);
                string mail = Received();
                Assert.Equal(serverListening, mail.Contains("MAIL FROM:<reports@bayviewmotors.example>"));
                Assert.Equal(serverListening, mail.Contains("RCPT TO:<sales@bayviewmotors.example>"));
                Assert.Empty(Ui.Messages);
            }
            finally
            {
                Ui.Close(main);
            }
        }

        [Fact]
        public void MessagesMaster_SendsFromTheReportsAddress()
        {
            // Called with no window open and no profile set up in this test; the expected sender
            // is a fixed reports address.
            MessagesMaster.SendToEmail("sales@bayviewmotors.example", "Posting report", "<p>done</p>");
            string mail = Received();
            Assert.Contains("MAIL FROM:<cl_reports@mailer.example>", mail);
            Assert.Contains("RCPT TO:<sales@bayviewmotors.example>", mail);
        }
    }
}
