using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;
using ZentaNor.App_Code;

namespace ZentaNor.Tests
{
    /// <summary>
    /// MailSender and MessagesMaster against a small SMTP sink on the SmtpHost and SmtpPort of the
    /// tests' App.config.
    /// </summary>
    public class MailTests : IDisposable
    {
        readonly TcpListener sink;
        readonly List<string> received = new List<string>();

        public MailTests()
        {
            UseTestAppConfig();
            sink = new TcpListener(IPAddress.Parse(ConfigurationManager.AppSettings["SmtpHost"]), int.Parse(ConfigurationManager.AppSettings["SmtpPort"]));
            ApplicationSettings.Init();
            sink.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            sink.Start();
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
                            if (data)
                            {
                                data = line != ".";
                                if (!data)
                                    writer.WriteLine("250 queued");
                                continue;
                            }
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

        string Received()
        {
            lock (received)
            {
                return string.Join("\n", received);
            }
        }

        [Fact]
        public void MailSender_SendsToEveryAddressOfTheLists()
        {
            var sender = new MailSender("reports@bayviewmotors.example", "sales@bayviewmotors.example; boss@bayviewmotors.example",
                "cc@bayviewmotors.example", "", "Posting report", "<b>Total - 2 cars</b>");
            Assert.True(sender.SendMail());
            string mail = Received();
            Assert.Contains("MAIL FROM:<reports@bayviewmotors.example>", mail);
            foreach (string to in new[] { "sales", "boss", "cc" })
                Assert.Contains("RCPT TO:<" + to + "@bayviewmotors.example>", mail);
            Assert.Contains("text/html", mail);
        }

        [Fact]
        public void MailSender_WithNoServerListening_ReturnsFalse()
        {
            sink.Stop();
            Assert.False(new MailSender("reports@bayviewmotors.example", "sales@bayviewmotors.example", "", "", "Report", "body").SendMail());
        }

        [Fact]
        public void MessagesMaster_SendsFromTheReportsAddress()
        {
            MessagesMaster.SendToEmail("sales@bayviewmotors.example", "Posting report", "<p>done</p>");
            string mail = Received();
            Assert.Contains("MAIL FROM:<cl_reports@mailer.example>", mail);
            Assert.Contains("RCPT TO:<sales@bayviewmotors.example>", mail);
        }
    }
}
