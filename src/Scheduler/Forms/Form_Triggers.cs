/*
 * Builds and edits scheduled posting tasks: the user picks regions, vehicles or vehicle filters
 * and a start time and repeat pattern, and on Done the form validates its inputs, builds a trigger
 * through TaskController and saves a task and a container through CLToolTasksInvoker. One instance
 * is reused: ShowForm() resets it for a new task, and ShowForm(container) refills it from a saved
 * container. checkedVehicles and checkedRegions hold the ids and region names, and their list
 * boxes show matching entries at the same indexes. Every filter control calls
 * refreshExpectedVehiclesList, so the preview list always reflects the current settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZentaNor.Scheduler.Triggers;
using ZentaNor.App_Code;

namespace ZentaNor.Scheduler.Forms
{
    public partial class Form_Triggers : Form
    {
        /// <summary>
        /// True after ShowForm() and false after ShowForm(container); decides whether Done
        /// allocates a new container id.
        /// </summary>
        bool isNew;
        /// <summary>
        /// Id passed to CreateContainer; for a new task it is TasksBrowserController.CurrentId + 1,
        /// and for an edit it is the loaded container's id.
        /// </summary>
        int containerId;
        /// <summary>
        /// Row under the last mouse press or the selected row, or -1 for none; the context menu
        /// handler reads it later.
        /// </summary>
        int vehicleIndex;
        int regionIndex;
        /// <summary>
        /// Kept for the form's lifetime and passed to TaskController.BuildTrigger, so the weekly or
        /// monthly choices made through the Set button carry into the trigger.
        /// </summary>
        Form_RepeatPicker repeatPickerForm = new Form_RepeatPicker();
        /// <summary>
        /// Region names, in the same order as regionsListbox items.
        /// </summary>
        List<string> checkedRegions = new List<string>();
        /// <summary>
        /// Vehicle ids; vehiclesListbox shows their titles at the same indexes.
        /// </summary>
        List<string> checkedVehicles = new List<string>();
        class regionsComparer : IEqualityComparer<string>
        {
         public bool Equals(string x, string y)
            {
                if (x.GetHashCode() == y.GetHashCode()) return true;
                else return false;
            }
        public int GetHashCode(string obj)
            {
                return GetHashCode();
            }
        }
        /// <summary>
        /// RepeatsValues fills the combobox in its own order; other handlers rely on indexes 0 to 3
        /// of that array.
        /// </summary>
        public Form_Triggers()
        {
            InitializeComponent();
            repeatCombobox.Items.Clear();
            repeatCombobox.Items.AddRange(TaskController.RepeatsValues);
        }
        /// <summary>
        /// Copies the main form's checked regions into this form. When called off the UI thread it
        /// re-invokes itself through the list box.
        /// </summary>
        public void RefreshCheckedRegions()
        {
            if (regionsListbox.InvokeRequired)
            {
                Action act = RefreshCheckedRegions;
                regionsListbox.Invoke(act);
            }
            else
            {
                checkedRegions.Clear();
                checkedRegions.AddRange(Program.MainForm.GetCheckedRegionsList());
                regionsListbox.Items.Clear();
                regionsListbox.Items.AddRange(checkedRegions.ToArray());
            }
        }
        /// <summary>
        /// Copies the main form's checked vehicle ids, shows each one's title from LoadedVehicles,
        /// then rebuilds the preview.
        /// </summary>
        public void RefreshCheckedVehicles()
        {
            if (vehiclesListbox.InvokeRequired)
            {
                Action act = RefreshCheckedVehicles;
                regionsListbox.Invoke(act);
            }
            else
            {
                checkedVehicles.Clear();
                checkedVehicles.AddRange(Program.MainForm.GetCheckedCars().Select(x => x.id));
                vehiclesListbox.Items.Clear();
                vehiclesListbox.Items.AddRange(checkedVehicles.Select(x => Program.MainForm.LoadedVehicles.FirstOrDefault(y => y.id == x).title).ToArray());
                refreshExpectedVehiclesList();
            }
        }
        /// <summary>
        /// True when the tag filter is off, or when it is on but no tag is chosen.
        /// </summary>
        bool withoutTag() { return !withTag.Checked || (withTag.Checked && tagCombobox.Text == ""); }
        /// <summary>
        /// True only in the bad case where the owner filter is on but no owner is chosen; isValid
        /// rejects that case.
        /// </summary>
        bool withoutOwner() { if (withOwner.Checked && ownerCombobox.Text == "") return true; else return false; }
        bool withoutChecks() { return !notPosted.Checked && !oldVehicles.Checked; }
        /// <summary>
        /// Manual selection counts only when the box is ticked and at least one vehicle is in the
        /// list.
        /// </summary>
        bool withoutManuallyChecks() { return (!manuallyChecked.Checked || (manuallyChecked.Checked && checkedVehicles.Count < 1)); }

        /// <summary>
        /// True when no vehicle source or filter is active at all. A ticked owner box counts as a
        /// source even with no owner chosen; withoutOwner catches that case separately.
        /// </summary>
        bool isInvalidVehiclesSelection()
        {
            return withoutChecks() && withoutManuallyChecks() && withoutTag() && !withOwner.Checked && !filterByDate.Checked && !withImages.Checked && !usedVehicles.Checked;
        }

        /// <summary>
        /// Done: validate, build the trigger, create the task and container, refresh the task grid
        /// and hide. Any exception is logged and the form stays open with its inputs.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            if (isValid())
            {
                try
                {
                    DateTime date = CLToolTasksInvoker.GetDateTime(dayPicker.Value, timePicker.Value);
                    ClToolTrigger trigger = null;
                    string CRONRepeats = string.Empty;
                    // Returns null when the repeat settings can't form a trigger; CRONRepeats is
                    // filled through ref for the container.
                    trigger = TaskController.BuildTrigger(repeatCombobox.Text, date, repeatPickerForm, ref CRONRepeats);
                    string triggerName = taskName.Text;
                        if (trigger != null)
                        {
                            if (isNew)
                            {
                                // The id is only reserved here; CurrentId is raised after the
                                // container is saved, so a failure in between leaves the counter
                                // unchanged.
                                containerId = TasksBrowserController.CurrentId + 1;
                            }
                            CLToolTasksInvoker.CreateTask(taskName.Text, loginBox.Text, passBox.Text, triggerName, trigger);

                            // The raw limit is stored, so 0 is saved as 0, while the preview
                            // treats 0 as no limit. The date bounds are DateTime.MinValue when the
                            // date filter is off.
                            CLToolTasksInvoker.CreateContainer(taskName.Text, manuallyChecked.Checked, withOwner.Checked,
                            ownerCombobox.Text, withTag.Checked, tagCombobox.Text, withImages.Checked, notPosted.Checked, oldVehicles.Checked, usedVehicles.Checked, triggerName, trigger, date,
                            repeatCombobox.Text, checkedVehicles, checkedRegions, CRONRepeats, containerId, (int)limitSetter.Value, getPostedOnStart(),getPostedOnEnd(), "", "Waiting");
                            TasksBrowserController.RefreshDatagrid(Program.MainForm.TriggersBrowserForm.dataGridView1);
                            if (isNew)
                            {
                                TasksBrowserController.CurrentId++;
                            }
                            Hide();
                        }
                        else MessageBox.Show("Wrong repeat settings");
                }
                catch (Exception ex)
                {
                    LogController.AddError(ex);
                }
            }
        }

        /// <summary>
        /// The checks run in order, and only the first failure is shown. Names shorter than six
        /// characters fail, so a five-character name such as "ab_12" is rejected and a
        /// six-character name passes.
        /// </summary>
        bool isValid()
        {
            if (taskName.Text.Length < 6)
            {
                MessageBox.Show("Task name length must be greater than 6 letters");
                return false;
            }
            else
            if (checkedRegions.Count < 1)
            {
                MessageBox.Show("You must check regions to post");
                return false;
            }
            else
            if (isInvalidVehiclesSelection())
            {
                MessageBox.Show("You must check some vehicles to post");
                return false;
            }
            else
            if (withoutOwner())
            {
                MessageBox.Show("You must check owner from dropbox");
                return false;
            }

            return true;
        }

        private void withOwner_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box clears the owner text, so code that restores a saved owner must set
            // Checked before Text.
            ownerCombobox.Enabled = withOwner.Checked;
            if (withOwner.Checked)
            {
                ownerCombobox.Text = "";
            }
            refreshExpectedVehiclesList();
        }

        private void withTag_CheckedChanged(object sender, EventArgs e)
        {
            tagCombobox.Enabled = withTag.Checked;
            // Unticking the box clears the tag, so a stale tag never reaches the preview.
            if (!withTag.Checked)
            {
                tagCombobox.Text = "";
            }
            refreshExpectedVehiclesList();
        }

        private void Form_Triggers_Load(object sender, EventArgs e)
        {
            // loginBox is read-only, so the current Windows user name is always the one submitted.
            loginBox.Text = Environment.UserName;
        }
        /// <summary>
        /// New task: clear the main form's checks, reset every field, then show the window or bring
        /// it to the front.
        /// </summary>
        public void ShowForm()
        {
            Program.MainForm.UncheckAll();
            Restore();
            isNew = true;
            if (Visible)
            {
                Focus();
            }
            else Show();
        }
        /// <summary>
        /// Edit mode. isNew is set before marshalling, and the rest runs on the UI thread.
        /// </summary>
        public void ShowForm(TaskPostsContainer container)
        {
            isNew = false;
            if (InvokeRequired)
            {
                Action<TaskPostsContainer> act = ShowForm;
                Invoke(act, container);
            }
            else
            {
                // Restore empties both lists first, so the AddRange calls below don't append to
                // entries left from a previous task.
                Restore();

                checkedVehicles.Clear();
                checkedRegions.Clear();
                checkedVehicles.AddRange(container.CheckedVehicles);
                checkedRegions.AddRange(container.CheckedRegions);
                // A vehicle that is no longer loaded is listed by its id.
                vehiclesListbox.Items.AddRange(checkedVehicles.ToArray().Select(x => Program.MainForm.LoadedVehicles.FirstOrDefault(y => y.id == x)?.title ?? x).ToArray());
                regionsListbox.Items.AddRange(checkedRegions.ToArray());
                containerId = container.Id;
                // An empty string means no owner was saved. Checked is set before Text because the
                // CheckedChanged handler clears the text.
                if (container.Owner != "")
                {
                    withOwner.Checked = true;
                    ownerCombobox.Text = container.Owner;
                }
                if (container.Tag != "")
                {
                    withTag.Checked = true;
                    tagCombobox.Text = container.Tag;
                }
                // DateTime.MinValue in either bound marks "no date filter", matching what
                // getPostedOnStart and getPostedOnEnd return when the filter is off.
                if (!(container.PostedOnStart == DateTime.MinValue || container.PostedOnEnd == DateTime.MinValue))
                {
                    filterByDate.Enabled = true;
                    filterByDate.Checked = true;
                    dateFilterStart.Value = container.PostedOnStart;
                    dateFilterEnd.Value = container.PostedOnEnd;
                }
                // The task name can't be changed while editing, because it identifies the existing
                // task.
                taskName.Enabled = false;
                taskName.Text = container.Name;
                dayPicker.Value = container.DateTime;
                timePicker.Value = container.DateTime;
                notPosted.Checked = container.NotPosted;
                withImages.Checked = container.WithImages;
                oldVehicles.Checked = container.OldPosts;
                usedVehicles.Checked = container.UsedVehicles;
                limitSetter.Value = container.Limit;
                // Manual selection is turned on only if the container stored any vehicle ids.
                manuallyChecked.Checked = container.CheckedVehicles.Count > 0;
                repeatCombobox.Text = container.Repeat;
                if (Visible)
                {
                    Focus();
                }
                else Show();
            }
        }

        /// <summary>
        /// Resets every control to its default for a new task. Setting the check boxes fires their
        /// handlers, which rebuild the preview along the way.
        /// </summary>
        void Restore()
        {
            dateFilterEnd.Enabled = false;
            dateFilterEnd.Value = DateTime.Now;
            taskName.Enabled = true;
            filterByDate.Checked = false;
            dateFilterStart.Enabled = false;
            dateFilterStart.Value = DateTime.Now;
            dayPicker.Value = DateTime.Now;
            timePicker.Value = DateTime.Now;
            // Suggested name: the profile's sDomen, an underscore, then the next id; with
            // CurrentId = 4 the suffix is "_5".
            taskName.Text = Program.MainForm.formAuthorization.mcProfile.sDomen + "_" + (TasksBrowserController.CurrentId + 1);
            passBox.Text = string.Empty;
            notPosted.Checked = false;
            withImages.Checked = false;
            oldVehicles.Checked = false;
            usedVehicles.Checked = false;
            limitSetter.Value = 0;
            manuallyChecked.Checked = false;
            withOwner.Checked = false;
            withTag.Checked = false;
            if (Program.schedulerOptions.PCPassword != null && Program.schedulerOptions.PCPassword != string.Empty)
                passBox.Text = Program.schedulerOptions.PCPassword;
            // Index 0 of RepeatsValues is one of the two values that disable the Set button.
            repeatCombobox.Text = TaskController.RepeatsValues[0];
            tagCombobox.Items.Clear();
            tagCombobox.Items.AddRange(TaskController.TagsList.ToArray());

            ownerCombobox.Items.Clear();
            ownerCombobox.Items.AddRange(TaskController.OwnersList.ToArray());

            checkedRegions.Clear();
            checkedVehicles.Clear();
            regionsListbox.Items.Clear();
            vehiclesListbox.Items.Clear();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Closing is turned into hiding, so the single instance and its repeat picker survive for
        /// reuse.
        /// </summary>
        private void Form_Triggers_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        private void Form_Triggers_Shown(object sender, EventArgs e)
        {

        }

        private void Form_Triggers_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Index 2 opens the picker in weekly mode and index 3 in monthly mode; other values do
        /// nothing here.
        /// </summary>
        private void setRepeatButton_Click(object sender, EventArgs e)
        {
            if (repeatCombobox.Text == TaskController.RepeatsValues[2])
            {
                repeatPickerForm.ShowForm(PickerMode.WeeklyMode);
            }
            else if (repeatCombobox.Text == TaskController.RepeatsValues[3])
            {
                repeatPickerForm.ShowForm(PickerMode.MonthlyMode);
            }
        }

        private void repeatCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Values 0 and 1 need no extra settings, so the Set button is disabled for them.
            if (repeatCombobox.Text == TaskController.RepeatsValues[0] || repeatCombobox.Text == TaskController.RepeatsValues[1])
            {
                setRepeatButton.Enabled = false;
            }
            else
            {
                setRepeatButton.Enabled = true;
            }
        }

        private void manuallyChecked_CheckedChanged(object sender, EventArgs e)
        {
            vehiclesListbox.Enabled = manuallyChecked.Checked;
            refreshExpectedVehiclesList();
        }

        /// <summary>
        /// vehicleIndex comes from the last mouse press; the bounds check protects against a stale
        /// index after the list has changed.
        /// </summary>
        private void deleteThisVehicleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vehicleIndex > -1 && vehicleIndex < checkedVehicles.Count)
                deleteSelectedVehicleByIndex(vehicleIndex);
            refreshExpectedVehiclesList();
        }

        /// <summary>
        /// Unchecks the vehicle in the main form, then removes the same index from the list box and
        /// from checkedVehicles, both by index, so the two stay aligned.
        /// </summary>
        void deleteSelectedVehicleByIndex(int index)
        {
            Program.MainForm.SetCheckedStatusOfVehicles(new List<string> { checkedVehicles[index] }, false);
            vehiclesListbox.Items.RemoveAt(index);
            checkedVehicles.RemoveAt(index);
        }
        private void vehiclesListbox_MouseDown(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 below the last item, so the menu opens only over a real
            // row.
            vehicleIndex = vehiclesListbox.IndexFromPoint(e.Location);
            if (e.Button == MouseButtons.Right && vehicleIndex > -1)
            {
                this.vehiclesListContextMenu.Show(vehiclesListbox, e.X, e.Y);
            }
        }

        private void vehiclesListbox_KeyDown(object sender, KeyEventArgs e)
        {
            vehicleIndex = vehiclesListbox.SelectedIndex;
            if (e.KeyCode == Keys.Delete && vehicleIndex > -1)
            {
                deleteSelectedVehicleByIndex(vehicleIndex);
                refreshExpectedVehiclesList();
            }
        }

        private void uncheckThisRegionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (regionIndex > -1 && regionIndex < checkedRegions.Count)
                uncheckRegionByIndex(regionIndex);
        }
        /// <summary>
        /// Removes the name from the list box and unchecks it in the main form's region list.
        /// checkedRegions is not changed here; it is rebuilt only by RefreshCheckedRegions,
        /// ShowForm and Restore.
        /// </summary>
        void uncheckRegionByIndex(int index)
        {
            regionsListbox.Items.Remove(checkedRegions[index]);
            int id = Program.MainForm.getRegionIdInListview(checkedRegions[index]);
            Program.MainForm.RegionCheck(id, false);
        }
        private void regionsListbox_MouseDown(object sender, MouseEventArgs e)
        {
            regionIndex = regionsListbox.IndexFromPoint(e.Location);
            if (regionIndex > -1 && regionIndex < checkedRegions.Count && e.Button == MouseButtons.Right)
            {
                regionsListContextMenu.Show(regionsListbox, e.Location);
            }
        }

        private void regionsListbox_KeyDown(object sender, KeyEventArgs e)
        {
            regionIndex = regionsListbox.SelectedIndex;
            if (e.KeyCode == Keys.Delete && regionIndex > -1 && regionIndex < checkedRegions.Count)
            {
                uncheckRegionByIndex(regionIndex);
            }
        }

        private void notPosted_CheckedChanged(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void oldVehicles_CheckedChanged(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void tagCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void usedVehicles_CheckedChanged(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void withImages_CheckedChanged(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void ownerCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the preview from the current filters. A filter whose box is off is passed as an
        /// empty owner or tag, or an empty id list. The ids returned by CheckingVehicleInspector
        /// are turned into titles from _vehiclesList.
        /// </summary>
        public void refreshExpectedVehiclesList()
        {
            string owner = withOwner.Checked ? ownerCombobox.Text : "";
            string tag = withTag.Checked ? tagCombobox.Text : "";
            List<string> _checkedVehicles = manuallyChecked.Checked ? checkedVehicles : new List<string>();
            // A limit of 0 means no cap, so it becomes int.MaxValue. A value of 10 keeps at most
            // 10 vehicles; limitSetter allows up to 99999.
            int _limit = (int)limitSetter.Value == 0 ? int.MaxValue : (int)limitSetter.Value;
            DateTime start = getPostedOnStart();
            DateTime end = getPostedOnEnd();
            ExpectedVehicles.Items.Clear();
            ExpectedVehicles.Items.AddRange(
                CheckingVehicleInspector.GetAllCheckingVehiclesIds(
                    Program.MainForm._vehiclesList, 
                    _checkedVehicles, 
                    notPosted.Checked, 
                    oldVehicles.Checked, 
                    tag, 
                    owner, 
                    usedVehicles.Checked, 
                    withImages.Checked, 
                    _limit, 
                    start, 
                    end).
                Select
                (x => Program.MainForm._vehiclesList.
                FirstOrDefault(y => y.id == x)).
                ToArray().
                Select(x => x.title).ToArray());
            totalExpectedVehicles.Text = "Total: " + ExpectedVehicles.Items.Count;
        }

        /// <summary>
        /// DateTime.MinValue is the "no date filter" marker that is passed on and stored.
        /// </summary>
        DateTime getPostedOnStart()
        {
            if(filterByDate.Checked)
            {
                return dateFilterStart.Value;
            }
            return DateTime.MinValue;
        }

        DateTime getPostedOnEnd()
        {
            if (filterByDate.Checked)
            {
                return dateFilterEnd.Value;
            }
            return DateTime.MinValue;
        }

        private void ownerCombobox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void tagCombobox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void limitSetter_ValueChanged(object sender, EventArgs e)
        {
            refreshExpectedVehiclesList();
        }

        private void filterByDate_CheckedChanged(object sender, EventArgs e)
        {
            dateFilterStart.Enabled = filterByDate.Checked;
            dateFilterEnd.Enabled = filterByDate.Checked;
            refreshExpectedVehiclesList();
        }
        /// <summary>
        /// Compares only the date parts, so the same day with different times passes. The warning
        /// doesn't stop the change, and the preview is rebuilt anyway.
        /// </summary>
        private void dateFilterStart_ValueChanged(object sender, EventArgs e)
        {
            if (dateFilterEnd.Value.Date < dateFilterStart.Value.Date)
                MessageBox.Show("Please select end date greater of start date");
            refreshExpectedVehiclesList();
        }

        /// <summary>
        /// Same check as dateFilterStart_ValueChanged, raised by the end-date picker.
        /// </summary>
        private void dateFilterEnd_ValueChanged(object sender, EventArgs e)
        {
            if (dateFilterEnd.Value.Date < dateFilterStart.Value.Date)
                MessageBox.Show("Please select end date greater of start date");
            refreshExpectedVehiclesList();
        }
     }
}
