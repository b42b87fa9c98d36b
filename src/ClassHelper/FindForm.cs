/*
 * The vehicle search window of SearchEngine: searches the loaded vehicles in one field with one
 * method, then either highlights the found rows in the inventory grid (Select) or shows only them
 * (Filter). The form is kept by SearchEngine, so closing only hides it.
 */
using System;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor.ClassHelper
{
    public partial class FindForm : Form
    {
        /// <summary>
        /// Set while the grid shows only the found vehicles.
        /// </summary>
        private bool filtered;

        public FindForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SearchEngine builds this form in its static constructor before its value lists are
        /// set, so the lists are read when the form is first shown.
        /// </summary>
        private void FindForm_Load(object sender, EventArgs e)
        {
            comboBoxWhere.Items.AddRange(SearchEngine.SelectFilterValues);
            comboBoxWhere.SelectedItem = SearchEngine.DefaultSelectFilter;
            comboBoxMethod.Items.AddRange(SearchEngine.MethodsValues);
            comboBoxMethod.SelectedItem = SearchEngine.DefaultMethod;
            comboBoxMode.Items.AddRange(SearchEngine.Modes);
            comboBoxMode.SelectedIndex = 0;
            textBoxText.Text = SearchEngine.DefaultText;
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            var vehicles = Program.MainForm._vehiclesList;
            var found = SearchEngine.Find((string)comboBoxWhere.SelectedItem, (string)comboBoxMethod.SelectedItem, textBoxText.Text, vehicles);
            labelFound.Text = "Found: " + found.Count;
            if (vehicles == null || vehicles.Count == 0)
                return;

            var grid = Program.MainForm.InventoryGrid;
            if ((string)comboBoxMode.SelectedItem == SearchEngine.Modes[0])
            {
                grid.SelectRows(found);
            }
            else
            {
                var list = new VehiclesList();
                list.AddRange(found);
                Program.MainForm.ShowVehicles(list);
                filtered = true;
            }
        }

        /// <summary>
        /// Brings back every loaded vehicle after a filter, or clears the highlight after a select.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            var vehicles = Program.MainForm._vehiclesList;
            labelFound.Text = string.Empty;
            if (vehicles == null || vehicles.Count == 0)
                return;

            if (filtered)
            {
                Program.MainForm.ShowVehicles(vehicles);
                filtered = false;
            }
            else
            {
                Program.MainForm.InventoryGrid.UnselectRows();
            }
        }

        private void FindForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
