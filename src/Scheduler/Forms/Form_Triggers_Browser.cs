/*
 * Shows scheduled posting tasks in a read-only grid and sends new, edit and delete actions to
 * TasksBrowserController, which also fills the grid. Closing only hides the window, so one
 * instance lives on and ShowForm reloads and reshows it. Edit and delete find their task by the
 * Name cell of a row. The context menu uses the row under the last grid click, kept in index,
 * while the buttons use the first selected row. The grid is reloaded after every delete attempt
 * and on Refresh.
 */
using System;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor.Scheduler.Forms
{
    public partial class Form_Triggers_Browser : Form
    {

        public Form_Triggers_Browser()
        {
            InitializeComponent();

        }
        private void RefreshDataGrid ()
        {
            TasksBrowserController.RefreshDatagrid(dataGridView1);
        }
        /// <summary>
        /// Cancelling the close keeps the form and its controls alive for the next ShowForm, so
        /// closing the window never disposes it.
        /// </summary>
        private void Form_Triggers_Browser_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }
        /// <summary>
        /// Reloads the grid on every call, then focuses the window if it is already open or shows
        /// it otherwise.
        /// </summary>
        public void ShowForm()
        {
            RefreshDataGrid();
            if (this.Visible) this.Focus();
            else base.Show();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        #region DataGridPopupMenu
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }
        /// <summary>
        /// Row under the last click on the grid, or -1 when the click hit a header or empty space;
        /// the context-menu edit and delete read it.
        /// </summary>
        int index;
        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            index = dataGridView1.HitTest(e.X, e.Y).RowIndex;

            if (e.Button == MouseButtons.Right)//check for right button press
            {
                #region Contex menu items state

                // Items 2 and 3 are Edit trigger and Delete trigger in the menu's item order, so
                // they are disabled when no row was hit and index is negative.
                if (index < 0)
                {
                    contextMenuStrip2.Items[2].Enabled = false;
                    contextMenuStrip2.Items[3].Enabled = false;
                }
                else
                {
                    contextMenuStrip2.Items[2].Enabled = true;
                    contextMenuStrip2.Items[3].Enabled = true;
                }
                #endregion

                contextMenuStrip2.Show(dataGridView1, e.Location);
            }
        }

        private void addNewTriggerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.MainForm.ShowTriggerForm();
        }
        /// <summary>
        /// Opens the same trigger form as adding does; no row is passed.
        /// </summary>
        private void editTriggerToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            Program.MainForm.ShowTriggerForm();
        }
        #endregion

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void refreshToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        private void addNewTriggerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TasksBrowserController.NewTask();
            
        }

        private void editTriggerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TasksBrowserController.EditTask((string)dataGridView1.Rows[index].Cells["Name"].Value);
        }

        private void deleteTriggerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you really want to delete this trigger?", "Confirm delete", MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
            {
                TasksBrowserController.DeleteTask((string)dataGridView1.Rows[index].Cells["Name"].Value);
            }
            // Runs whether or not the user confirmed.
            RefreshDataGrid();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void newTaskButton_Click(object sender, EventArgs e)
        {
            TasksBrowserController.NewTask();
        }


        private void editTaskButton_Click(object sender, EventArgs e)
        {
            // The toolbar buttons use the selection rather than index, and do nothing when no row
            // is selected.
            if (dataGridView1.SelectedRows.Count == 0) return;
            TasksBrowserController.EditTask((string)dataGridView1.SelectedRows[0].Cells["Name"].Value);
        }

        private void deleteTaskButton_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            if (MessageBox.Show("Are you really want to delete this trigger?", "Confirm delete", MessageBoxButtons.YesNo) ==
                            DialogResult.Yes)
            {
                TasksBrowserController.DeleteTask((string)dataGridView1.SelectedRows[0].Cells["Name"].Value);
            }
            RefreshDataGrid();
        }

        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header's row index is -1.
            if (e.RowIndex < 0) return;
            TasksBrowserController.EditTask((string)dataGridView1.Rows[e.RowIndex].Cells["Name"].Value);
        }
    }
}
