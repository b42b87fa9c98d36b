/*
 * Tests the scheduler end to end. Each test drives Windows Forms windows through reflection on
 * private fields and handlers, lets the program register tasks with schtasks, and reads back the
 * key=value record written for each task under a temporary SCHTASKS_DIR made for that test. The
 * constructor points configuration and that directory at the test setup. Dispose resets every
 * static the tests touch (Program's main form, the browser's id counter, CLToolTasksConfig,
 * Program.Arguments) and deletes the saved containers and the records, so each test must add every
 * container name it creates to the containers list. messageShownBy answers modal message boxes
 * from a WinForms timer, and the two second-launch tests run the program's single-instance
 * callback, one through a real child process and one on a thread of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZentaNor.App_Code;
using ZentaNor.Scheduler;
using ZentaNor.Scheduler.Forms;
using ZentaNor.Scheduler.Triggers;

namespace ZentaNor.Tests
{
    /// <summary>
    /// Scheduled tasks through the schtasks stand-in (SchtasksPath in the test App.config, records in
    /// SCHTASKS_DIR), containers in the runner's Tasks folder, scheduled and second launches.
    /// </summary>
    public class SchedulerTests : IDisposable
    {
        /// <summary>
        /// Private instance members; used by field and by the reflective GetMethod calls on private
        /// form handlers.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// xUnit makes one instance per test, so each test writes its records to a directory of its
        /// own; Dispose deletes it with everything in it.
        /// </summary>
        readonly string schtasksDir = Path.Combine(Path.GetTempPath(), "schtasks-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Dispose deletes the container file of every name listed here, so a test that saves a
        /// container without adding its name leaves the file behind.
        /// </summary>
        readonly List<string> containers = new List<string>();
        /// <summary>
        /// Set by openMain or by the main-thread test; when it is non-null, Dispose also disposes
        /// the trigger and browser forms it holds.
        /// </summary>
        Form_Main main;

        public SchedulerTests()
        {
            // The test configuration must be loaded before ApplicationSettings.Init reads it, and
            // the variable must be set before any task is created so the records land in this
            // test's directory.
            MailTests.UseTestAppConfig();
            ApplicationSettings.Init();
            Environment.SetEnvironmentVariable("SCHTASKS_DIR", schtasksDir);
            Program.schedulerOptions = new SchedulerOptions();
        }

        public void Dispose()
        {
            if (main != null)
            {
                // The trigger and browser forms are disposed explicitly before main itself.
                main.TriggerForm.Dispose();
                main.TriggersBrowserForm.Dispose();
                main.Dispose();
            }
            // Clearing Program's static main form keeps a later test from reaching this test's
            // disposed window.
            typeof(Program).GetField("formMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Clears the static counter that the first test reads through CurrentId to predict the
            // next task id.
            typeof(TasksBrowserController).GetField("currentId", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Program.schedulerOptions = null;
            Program.Arguments = string.Empty;
            // Parsing -login and -container writes these statics, so they are reset before the
            // next test asserts on them.
            CLToolTasksConfig.Container = new TaskPostsContainer();
            CLToolTasksConfig.Domain = CLToolTasksConfig.Login = CLToolTasksConfig.Password = CLToolTasksConfig.Master = null;
            CLToolTasksConfig.MayBeLogged = CLToolTasksConfig.MayBeStarted = false;
            // File.Delete does not throw for a missing file, so names whose container was never
            // written are harmless here.
            containers.ForEach(x => File.Delete(ContainersFilesHelper.GetContainerFile(x)));
            if (Directory.Exists(schtasksDir))
            {
                Directory.Delete(schtasksDir, true);
            }
            Environment.SetEnvironmentVariable("SCHTASKS_DIR", null);
        }

        /// <summary>
        /// The task the stand-in recorded under name, or null.
        /// </summary>
        Dictionary<string, string> recorded(string name)
        {
            // The record file is the task name with backslashes turned into underscores, plus
            // .task; for example, "Tasks\SchedDone1" is read from Tasks_SchedDone1.task.
            string file = Path.Combine(schtasksDir, name.Replace('\\', '_') + ".task");
            // Each line is split at its first '=', so a command line that itself contains '=' is
            // kept whole; a repeated key would make ToDictionary throw.
            return File.Exists(file) ? File.ReadAllLines(file).ToDictionary(x => x.Split('=')[0], x => x.Substring(x.IndexOf('=') + 1)) : null;
        }

        static T field<T>(object owner, string name)
        {
            // If no private instance field has that name, GetField returns null and the call fails
            // with a NullReferenceException.
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        void saveContainer(string name, string status, params string[] regions)
        {
            // The name is listed before the create call, so cleanup covers it even if creation
            // fails midway.
            containers.Add(name);
            // A one-time trigger for 2 January 2030 at 03:04, matching the cron text "4 3 2 1 *"
            // (minute 4, hour 3, day 2, month 1) passed below.
            ClToolTrigger trigger = new ClToolTrigger(new DateTime(2030, 1, 2, 3, 4, 0), "ONCE", new string[0]);
            // Only the name, the regions and the status differ between callers; the tests save
            // "Waiting" or "Started".
            CLToolTasksInvoker.CreateContainer(name, false, false, "", false, "", false, true, false, false, name, trigger, trigger.Start,
                "Once", new List<string>(), regions.ToList(), "4 3 2 1 *", 7, 0, DateTime.MinValue, DateTime.MinValue, "", status);
        }

        /// <summary>
        /// The main window shown, logged in if asked (no server needed), with one region checked if asked.
        /// </summary>
        void openMain(bool withRegion, bool loggedIn = true)
        {
            main = new Form_Main();
            // The code under test reaches the main window through Program's static formMain, so
            // the new form must be stored there.
            typeof(Program).GetField("formMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
            main.Show();
            if (loggedIn)
            {
                main.formAuthorization.mcProfile = new PostingProfile(DmsServerFixture.Login, DmsServerFixture.Password, "127.0.0.1:1", true);
            }
            if (withRegion)
            {
                // One checked region lets region validation pass; it shows up as "Test region" in
                // the browser row and in the trigger form.
                field<ListView>(main, "listViewRegions").Items.Add("Test region").Checked = true;
            }
        }

        /// <summary>
        /// The trigger form opened as the Scheduler menu opens it.
        /// </summary>
        Form_Triggers openTriggerForm(bool withRegion)
        {
            openMain(withRegion);
            main.ShowTriggerForm();
            return main.TriggerForm;
        }

        /// <summary>
        /// The task browser opened from the menu, with the row of the named task selected.
        /// </summary>
        Form_Triggers_Browser openBrowserAt(string name)
        {
            // Invoking the private menu handler creates and fills the browser form whose grid is
            // read next.
            typeof(Form_Main).GetMethod("taskBrowserMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
            DataGridView grid = main.TriggersBrowserForm.dataGridView1;
            // Selection is cleared first so that only the named row is selected; Single throws if
            // that name is missing or appears twice.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(x => (string)x.Cells["Name"].Value == name).Selected = true;
            return main.TriggersBrowserForm;
        }

        /// <summary>
        /// Runs action and answers the MessageBox it shows, if any; returns that box's text.
        /// </summary>
        internal static string messageShownBy(Action action, DialogResult answer = DialogResult.OK)
        {
            string message = null;
            // A WinForms timer ticks on this thread's message loop, which keeps running inside a
            // modal MessageBox, so the tick can find and answer the box while action is still
            // blocked in it.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The box is found by its type name; its text is read from msgbox_text, or
                    // from the window title if that field is absent.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        message = box.GetType().GetField("msgbox_text", Private)?.GetValue(box) as string ?? box.Text;
                        // Setting DialogResult closes the modal box and makes the call return
                        // answer; if no box ever appears, message stays null, which the tests use
                        // to mean no error.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return message;
        }

        [Fact]
        public void TaskBrowser_NewRegistersTheTask_EditLoadsItBack_DeleteRemovesIt()
        {
            // Logged in, with one region checked, so the new task passes validation.
            openMain(true);
            typeof(Form_Main).GetMethod("taskBrowserMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
            field<Button>(main.TriggersBrowserForm, "newTaskButton").PerformClick();
            Form_Triggers form = main.TriggerForm;
            Assert.True(form.Visible);
            // The browser should give the new task the id one above the current counter.
            int id = TasksBrowserController.CurrentId + 1;
            // Listed before saving so that cleanup deletes the container the Done button writes.
            containers.Add("SchedDone1");
            field<TextBox>(form, "taskName").Text = "SchedDone1";
            field<CheckBox>(form, "notPosted").Checked = true;
            field<CheckBox>(form, "usedVehicles").Checked = true;
            field<NumericUpDown>(form, "limitSetter").Value = 5;
            field<ComboBox>(form, "repeatCombobox").Text = "Daily";
            // passBox takes the PC password; the record's User is then the current Windows user.
            field<MaskedTextBox>(form, "passBox").Text = "pc-pass";
            // buttonDone_Click validates and registers the task; a null message means no
            // validation box was shown.
            Assert.Null(messageShownBy(() => form.GetType().GetMethod("buttonDone_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty })));

            // The task is registered under the Tasks folder prefix.
            Dictionary<string, string> task = recorded("Tasks\\SchedDone1");
            Assert.Equal("DAILY", task["Schedule"]);
            Assert.Equal(Environment.UserName, task["User"]);
            // The command ends with the profile's host, login and password, then the container
            // path relative to the runner.
            Assert.EndsWith("\" -login 127.0.0.1:1 dealer secret -container Tasks\\SchedDone1.xml", task["Command"]);
            DataRow row = ((DataTable)main.TriggersBrowserForm.dataGridView1.DataSource).Rows.Cast<DataRow>().Single(x => (string)x["Name"] == "SchedDone1");
            // The new row shows the predicted id, the repeat, the checked region and the Waiting
            // status.
            Assert.Equal(new object[] { id, "Daily", "Test region", "Waiting" }, new[] { row["Id"], row["Repeat"], row["Regions"], row["Status"] });
            Assert.Equal(id, TasksBrowserController.CurrentId);
            Assert.False(form.Visible);

            // A new task starts without the last one's filters; an edited one gets its own back, and a vehicle
            // that is no longer loaded by its id.
            field<Button>(main.TriggersBrowserForm, "newTaskButton").PerformClick();
            // A fresh task must not inherit the filters of the task just saved.
            Assert.False(field<CheckBox>(form, "usedVehicles").Checked);
            Assert.Equal(0, field<NumericUpDown>(form, "limitSetter").Value);
            form.Hide();
            // An id that no loaded vehicle has is added to the saved container; the edit must
            // still list it.
            TaskPostsContainer saved = ContainersFilesHelper.GetContainer("Tasks\\SchedDone1.xml");
            saved.CheckedVehicles.Add("999999");
            ContainersFilesHelper.SaveContainer("SchedDone1", saved);
            Form_Triggers_Browser browser = openBrowserAt("SchedDone1");
            // A double click on a header's text (Windows raises it with row -1, Mono not at all) edits nothing.
            browser.GetType().GetMethod("dataGridView1_CellContentDoubleClick", Private).Invoke(browser, new object[] { null, new DataGridViewCellEventArgs(1, -1) });
            // The header double click must not open the trigger form.
            Assert.False(form.Visible);
            field<Button>(browser, "editTaskButton").PerformClick();
            Assert.True(form.Visible);
            Assert.Equal("SchedDone1", field<TextBox>(form, "taskName").Text);
            // When a task is edited, its name is shown but cannot be changed.
            Assert.False(field<TextBox>(form, "taskName").Enabled);
            Assert.True(field<CheckBox>(form, "notPosted").Checked);
            Assert.True(field<CheckBox>(form, "usedVehicles").Checked);
            Assert.Equal(5, field<NumericUpDown>(form, "limitSetter").Value);
            Assert.Equal(new object[] { "999999" }, field<ListBox>(form, "vehiclesListbox").Items.Cast<object>());
            Assert.Equal("Daily", field<ComboBox>(form, "repeatCombobox").Text);
            Assert.Equal(new object[] { "Test region" }, field<ListBox>(form, "regionsListbox").Items.Cast<object>());

            // Answering Yes confirms the delete, which must remove the record, the container file
            // and the grid row.
            Assert.Equal("Are you really want to delete this trigger?",
                messageShownBy(() => field<Button>(browser, "deleteTaskButton").PerformClick(), DialogResult.Yes));
            Assert.Null(recorded("Tasks\\SchedDone1"));
            Assert.False(File.Exists(ContainersFilesHelper.GetContainerFile("SchedDone1")));
            Assert.DoesNotContain("SchedDone1", ((DataTable)browser.dataGridView1.DataSource).Rows.Cast<DataRow>().Select(x => (string)x["Name"]));
        }

        [Fact]
        public void TaskBrowserEdit_BeforeLogin_AsksToLogInFirst()
        {
            // Not logged in: the authorization form gets no profile.
            openMain(false, false);
            saveContainer("SchedEdit1", "Waiting", "Region A");
            Form_Triggers_Browser browser = openBrowserAt("SchedEdit1");
            // Edit refuses with this message and leaves the trigger form hidden.
            Assert.Equal("Please log in first.", messageShownBy(() => field<Button>(browser, "editTaskButton").PerformClick()));
            Assert.False(main.TriggerForm.Visible);
        }

        [Theory]
        [InlineData("SchedOk1", true, true, false, null)]
        [InlineData("ab_12", true, true, false, "Task name length must be greater than 6 letters")]
        [InlineData("SchedOk1", false, true, false, "You must check regions to post")]
        [InlineData("SchedOk1", true, false, false, "You must check some vehicles to post")]
        [InlineData("SchedOk1", true, true, true, "You must check owner from dropbox")]
        public void TriggerForm_RefusesBadInputWithItsMessage(string name, bool region, bool notPosted, bool ownerFilter, string expected)
        {
            // Each row changes one input from a valid baseline; "ab_12" is too short, and checking
            // withOwner without picking an owner fails too.
            Form_Triggers form = openTriggerForm(region);
            field<TextBox>(form, "taskName").Text = name;
            field<CheckBox>(form, "notPosted").Checked = notPosted;
            field<CheckBox>(form, "withOwner").Checked = ownerFilter;
            bool valid = false;
            // isValid shows a box only when it fails, so a null message must go with a true
            // result.
            Assert.Equal(expected, messageShownBy(() => valid = (bool)form.GetType().GetMethod("isValid", Private).Invoke(form, null)));
            Assert.Equal(expected == null, valid);
        }

        [Fact]
        public void ScheduledStart_OneTimeTaskArguments_LogInLoadContainerAndDeleteTheTask()
        {
            openTriggerForm(false);
            // Saved as Started; after -container loads it, the container reports Waiting.
            saveContainer("SchedOnce1", "Started", "Region A");
            ClToolTrigger trigger = new ClToolTrigger(new DateTime(2030, 1, 2, 3, 4, 0), "ONCE", new string[0]);
            // Registers a one-time task for the container, with the current user and the PC
            // password.
            CLToolTasksInvoker.CreateTask("SchedOnce1", Environment.UserName, "pc-pass", "SchedOnce1", trigger);
            Dictionary<string, string> task = recorded("Tasks\\SchedOnce1");
            // StartTime is recorded as HH:mm and StartDate as MM/dd/yyyy.
            Assert.Equal(new[] { "ONCE", "03:04", "01/02/2030" }, new[] { task["Schedule"], task["StartTime"], task["StartDate"] });

            string command = task["Command"];
            // Takes everything after the quoted executable path, splits it on spaces and appends
            // "-master m" as a caller could.
            string[] args = command.Substring(command.IndexOf("\" ") + 2).Split(' ').Concat(new[] { "-master", "m" }).ToArray();
            // A one-time task's command carries -delete, so the task removes itself when it runs.
            Assert.Equal(new[] { "-login", "127.0.0.1:1", "dealer", "secret", "-container", "Tasks\\SchedOnce1.xml", "-delete", "-master", "m" }, args);
            ParametersParser.Parse(args);
            Assert.Equal(new[] { "127.0.0.1:1", "dealer", "secret", "m" },
                new[] { CLToolTasksConfig.Domain, CLToolTasksConfig.Login, CLToolTasksConfig.Password, CLToolTasksConfig.Master });
            Assert.True(CLToolTasksConfig.MayBeLogged && CLToolTasksConfig.MayBeStarted);
            Assert.Equal("SchedOnce1", CLToolTasksConfig.Container.Name);
            Assert.Equal(new[] { "Region A" }, CLToolTasksConfig.Container.CheckedRegions);
            Assert.Equal("Waiting", CLToolTasksConfig.Container.Status);
            // Parsing -delete removed the task the command belongs to.
            Assert.Null(recorded("Tasks\\SchedOnce1"));
        }

        [Theory]
        [InlineData("", true, true)]
        [InlineData("-delete", false, true)]
        [InlineData("-rescheduled", true, false)]
        public void ScheduledStart_DeletesOnlyTheTaskItsFlagNames(string flag, bool taskKept, bool rescheduledKept)
        {
            // Each row passes one flag: none keeps both tasks, -delete removes the container's
            // task, and -rescheduled removes only rescheduledTask.
            saveContainer("SchedDel1", "Waiting");
            ClToolTrigger trigger = new ClToolTrigger(new DateTime(2030, 1, 2, 3, 4, 0), "DAILY", new string[0]);
            string output;
            CLToolScheduler.Create("Tasks\\SchedDel1", "run", trigger, "", "", out output);
            CLToolScheduler.Create("rescheduledTask", "run", trigger, "", "", out output);
            ParametersParser.Parse(new[] { "-container", "Tasks\\SchedDel1.xml", flag });
            Assert.Equal(taskKept, recorded("Tasks\\SchedDel1") != null);
            Assert.Equal(rescheduledKept, recorded("rescheduledTask") != null);
        }

        [Fact]
        public void SecondLaunch_HandsItsArgumentsToTheFirstInstance_WhichQueuesTheTask()
        {
            // A running ZentaNor would take this launch and end the test run: the probe throws instead.
            Type ipcServer = Type.GetType("System.Runtime.Remoting.Channels.Ipc.IpcServerChannel, System.Runtime.Remoting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
            ((IChannelReceiver)Activator.CreateInstance(ipcServer, "probe", "ZentaNor")).StopListening(null);
            // Container A is saved as Started and set as the current container; the second
            // launches queue their container names into its NextTask.
            saveContainer("SchedRunA", "Started");
            CLToolTasksConfig.Container = ContainersFilesHelper.GetContainer("Tasks\\SchedRunA.xml");
            CLToolTasksConfig.Container.Status = "Started";
            // Binds the program's private static callback, the same one the instance manager calls
            // when another launch arrives.
            var callback = (EventHandler<InstanceCallbackEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<InstanceCallbackEventArgs>),
                typeof(Program).GetMethod("SecondInstanceCreationCallback", BindingFlags.NonPublic | BindingFlags.Static));
            // Registers this test process as the first "ZentaNor" instance, so the launches below
            // hand their arguments to it and exit.
            Assert.True(ApplicationInstanceManager.CreateSingleInstance("ZentaNor", callback));
            try
            {
                // The task's own path, then a bare file name.
                foreach (string container in new[] { "Tasks\\SchedRunB.xml", "SchedRunC.xml" })
                {
                    string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZentaNor.exe");
                    // The real executable runs under mono with the container path quoted, as a
                    // scheduled task would start it.
                    var launch = new ProcessStartInfo("mono", "\"" + exe + "\" -login d l p -container \"" + container + "\"") { UseShellExecute = false };
                    using (Process second = Process.Start(launch))
                    {
                        // Waits up to 20 seconds; a hung child is killed so it cannot outlive the
                        // test.
                        bool exited = second.WaitForExit(20000);
                        if (!exited)
                        {
                            second.Kill();
                        }
                        Assert.True(exited && second.ExitCode == 0);
                    }
                    // The expected NextTask is the bare name: "Tasks\SchedRunB.xml" gives
                    // SchedRunB, and "SchedRunC.xml" gives SchedRunC.
                    string name = container.Replace("Tasks\\", "").Replace(".xml", "");
                    // The callback runs apart from the child's exit, so the saved container is
                    // polled for up to 100 × 100 ms = 10 seconds.
                    for (int i = 0; i < 100 && ContainersFilesHelper.GetContainer("Tasks\\SchedRunA.xml").NextTask != name; i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Equal(name, ContainersFilesHelper.GetContainer("Tasks\\SchedRunA.xml").NextTask);
                }
                Assert.True(CLToolTasksConfig.MayBeStarted);
            }
            finally
            {
                // Unregistering the channel lets a later test become the first instance again.
                ChannelServices.UnregisterChannel(ChannelServices.GetChannel("ZentaNor"));
            }
        }

        /// <summary>
        /// A launch without a task reaches the running program's callback, on a thread of its own as the instance
        /// manager runs it, while the main window runs its loop on another. The user answers OK, the PC password
        /// and OK: the task is registered an hour ahead with the program's arguments, marked once, and both
        /// threads' loops end.
        /// </summary>
        [Fact]
        public void SecondLaunchWithoutTask_Reschedule_RegistersTaskAnHourAheadAndEndsTheProgram()
        {
            // These arguments must come back in the rescheduled task's command, followed by
            // -rescheduled.
            Program.Arguments = " -login d l p";
            // Taken before the run; the recorded start is checked to within 1.5 minutes of this
            // time.
            DateTime expected = DateTime.Now.AddHours(1);
            var shown = new ManualResetEventSlim();
            // The main window runs its own message loop on an STA thread, so the callback and its
            // dialogs can run on another thread.
            var mainThread = new Thread(() =>
            {
                main = new Form_Main();
                typeof(Program).GetField("formMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
                main.Shown += (s, e) => shown.Set();
                Application.Run(main);
            });
            mainThread.SetApartmentState(ApartmentState.STA);
            mainThread.Start();
            Assert.True(shown.Wait(10000));
            var callback = (EventHandler<InstanceCallbackEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<InstanceCallbackEventArgs>),
                typeof(Program).GetMethod("SecondInstanceCreationCallback", BindingFlags.NonPublic | BindingFlags.Static));
            var launch = new Thread(() =>
            {
                try
                {
                    // An empty argument array, so no -container: the launch has no task to queue.
                    callback(null, new InstanceCallbackEventArgs(false, new string[0]));
                }
                catch (Exception)
                {
                    // As the instance manager, which logs it.
                }
            });
            launch.SetApartmentState(ApartmentState.STA);
            launch.Start();
            var answered = new List<string>();
            var handled = new HashSet<Form>();
            // Polls the open forms every 50 ms until the launch thread ends or 30 seconds pass.
            for (var watch = Stopwatch.StartNew(); launch.IsAlive && watch.ElapsedMilliseconds < 30000; Thread.Sleep(50))
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Visible && !handled.Contains(x)).ToList())
                {
                    // Each form is answered only once, because it stays in OpenForms while it
                    // closes.
                    handled.Add(form);
                    if (form is Form_RescheduleAskPassword)
                    {
                        // BeginInvoke runs the answer on the form's own thread, not on this
                        // polling thread.
                        form.BeginInvoke(new Action(() =>
                        {
                            field<TextBox>(form, "passBox").Text = "pc-pass";
                            // As a mouse click, focus leaves the box (and its caret) before OK acts.
                            field<Button>(form, "buttonOk").Focus();
                            field<Button>(form, "buttonOk").PerformClick();
                        }));
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        answered.Add(field<string>(form, "msgbox_text"));
                        // OK accepts both the reschedule question and the final notice.
                        form.BeginInvoke(new Action(() => form.DialogResult = DialogResult.OK));
                    }
                }
            }
            // Both loops must have ended: the callback's thread, and the main window's thread
            // within 10 seconds.
            Assert.False(launch.IsAlive);
            Assert.True(mainThread.Join(10000));
            // The two boxes must appear in this order.
            Assert.Equal(new[] { "Application is already run, do u want to reschedule it for 1 hour?", "Ok, application is reschedulled" }, answered);
            Dictionary<string, string> task = recorded("rescheduledTask");
            Assert.Equal("ONCE", task["Schedule"]);
            Assert.Equal(Environment.UserName, task["User"]);
            // Rebuilds the start time from the recorded MM/dd/yyyy date and HH:mm time.
            DateTime start = DateTime.ParseExact(task["StartDate"] + " " + task["StartTime"], "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            Assert.InRange((start - expected).TotalMinutes, -1.5, 1.5);
            Assert.EndsWith("\" -login d l p -rescheduled", task["Command"]);
        }

        [Theory]
        [InlineData("Once", true, "ONCE", "", "30 14 17 5 *")]
        [InlineData("Daily", true, "DAILY", "", "30 14 * * *")]
        [InlineData("Weekly", true, "WEEKLY", "MON,FRI", "30 14 * * MON,FRI")]
        [InlineData("Monthly", true, "MONTHLY", "1,15", "30 14 1,15 * *")]
        [InlineData("Weekly", false, null, null, "unchanged")]
        [InlineData("Hourly", true, null, null, "unchanged")]
        public void BuildTrigger_ForEachRepeat(string repeat, bool daysPicked, string schedule, string days, string cron)
        {
            // For the Weekly and Monthly rows, the picker supplies Monday and Friday, or days 1
            // and 15.
            var picker = new Form_RepeatPicker();
            if (daysPicked)
            {
                picker.WeekDays.AddRange(new[] { DayOfWeek.Monday, DayOfWeek.Friday });
                picker.MonthDays.AddRange(new[] { 1, 15 });
            }
            DateTime start = new DateTime(2030, 5, 17, 14, 30, 0);
            // A marker value: the rows that build no trigger expect it untouched.
            string cronRepeats = "unchanged";
            // For a start of 17 May 2030 at 14:30, Once gives "30 14 17 5 *"; Weekly without
            // picked days and Hourly give a null trigger.
            ClToolTrigger trigger = TaskController.BuildTrigger(repeat, start, picker, ref cronRepeats);
            picker.Dispose();
            Assert.Equal(cron, cronRepeats);
            Assert.Equal(schedule, trigger?.Schedule);
            Assert.Equal(days, trigger == null ? null : string.Join(",", trigger.Days));
            Assert.Equal(schedule == null ? (DateTime?)null : start, trigger?.Start);
        }

        [Theory]
        [InlineData("", false, false, "", "", false, false, 99, 0, "1,2,3,4")]
        [InlineData("3", false, false, "", "", false, false, 99, 0, "3")]
        [InlineData("", true, false, "", "", false, false, 99, 0, "1,4")]
        [InlineData("", false, true, "", "", false, false, 99, 0, "2")]
        [InlineData("", false, false, "hot", "", false, false, 99, 0, "2,3")]
        [InlineData("2", true, false, "", "", false, false, 99, 0, "1,2,4")]
        [InlineData("", false, false, "", "ann", false, false, 99, 0, "1,3")]
        [InlineData("", false, false, "", "", true, false, 99, 0, "2,3,4")]
        [InlineData("", false, false, "", "", false, true, 99, 0, "1,3,4")]
        [InlineData("", false, false, "", "", false, false, 2, 0, "1,2")]
        [InlineData("", false, false, "", "", false, false, 99, 5, "3")]
        [InlineData("", true, false, "", "bob", false, false, 99, 0, "4")]
        public void CheckingVehicleInspector_EachFilter(string checkedIds, bool notPosted, bool old, string tag, string owner,
            bool used, bool withImages, int limit, int postedInLastDays, string expected)
        {
            // last_posted holds Unix seconds as text; d days before now.
            Func<int, string> daysAgo = d => DateTimeOffset.Now.AddDays(-d).ToUnixTimeSeconds().ToString();
            // Vehicle 1 has an empty last_posted and vehicle 4 has "0", and the notPosted row
            // shows both count as never posted. Vehicle 3's condition "used " still passes the
            // used filter.
            var vehicles = new VehiclesList
            {
                new Vehicle { id = "1", last_posted = "", owner = "ann", condition = "New", pic_count = 3, tag = "" },
                new Vehicle { id = "2", last_posted = daysAgo(40), owner = "bob", condition = "Used", pic_count = 0, tag = "hot" },
                new Vehicle { id = "3", last_posted = daysAgo(2), owner = "ann", condition = "used ", pic_count = 5, tag = "hot" },
                new Vehicle { id = "4", last_posted = "0", owner = "bob", condition = "Used", pic_count = 1, tag = "" }
            };
            // Zero days sets both bounds to MinValue, which the rows show as no date filter; 5
            // days keeps only vehicle 3, which was posted 2 days ago.
            DateTime start = postedInLastDays == 0 ? DateTime.MinValue : DateTime.Now.AddDays(-postedInLastDays);
            DateTime end = postedInLastDays == 0 ? DateTime.MinValue : DateTime.Now;
            // Checked ids are added to what the filters pass: "2" together with notPosted gives
            // "1,2,4".
            List<string> ids = checkedIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            Assert.Equal(expected, string.Join(",", CheckingVehicleInspector.GetAllCheckingVehiclesIds(vehicles, ids, notPosted, old, tag, owner,
                used, withImages, limit, start, end)));
        }
    }
}
