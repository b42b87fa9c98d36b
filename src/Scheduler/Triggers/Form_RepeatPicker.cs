/*
 * Shows a modal checklist of week or month days and keeps the checked ones between openings.
 * ShowForm stores the mode, refills the list with the days kept earlier already checked, then
 * blocks in ShowDialog. The OK handler uses that mode to choose which list to replace, so the
 * other list is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZentaNor.Scheduler.Triggers
{
    public enum PickerMode
    {
        WeeklyMode,
        MonthlyMode
    }

    /// <summary>
    /// Lets the user pick the week days or month days of a repeat. One instance lives with the
    /// trigger form; OK keeps the picked days for TaskController.BuildTrigger, Cancel keeps the
    /// earlier ones.
    /// </summary>
    public partial class Form_RepeatPicker : Form
    {
        /// <summary>
        /// Lists Monday first, whereas DayOfWeek's own numbering starts at Sunday.
        /// </summary>
        static readonly DayOfWeek[] weekOrder = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday,
            DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
        PickerMode mode;

        public List<DayOfWeek> WeekDays { get; private set; }
        public List<int> MonthDays { get; private set; }

        public Form_RepeatPicker()
        {
            InitializeComponent();
            WeekDays = new List<DayOfWeek>();
            MonthDays = new List<int>();
        }

        public void ShowForm(PickerMode mode)
        {
            this.mode = mode;
            daysListbox.Items.Clear();
            if (mode == PickerMode.WeeklyMode)
            {
                Text = "Weekly repeat";
                foreach (DayOfWeek day in weekOrder)
                {
                    daysListbox.Items.Add(day, WeekDays.Contains(day));
                }
            }
            else
            {
                Text = "Monthly repeat";
                for (int day = 1; day <= 31; day++)
                {
                    daysListbox.Items.Add(day, MonthDays.Contains(day));
                }
            }
            ShowDialog();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (mode == PickerMode.WeeklyMode)
            {
                // The cast works because the items were added as DayOfWeek values; checking Monday
                // and Friday gives [Monday, Friday].
                WeekDays = daysListbox.CheckedItems.Cast<DayOfWeek>().ToList();
            }
            else
            {
                // Items are boxed ints 1 to 31; checking 1 and 15 gives [1, 15], which
                // BuildTrigger joins as "1,15".
                MonthDays = daysListbox.CheckedItems.Cast<int>().ToList();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
