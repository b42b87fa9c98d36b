using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZentaNor.Scheduler
{
    /// <summary>
    /// Lists the saved containers in the task browser and opens, edits or deletes them.
    /// </summary>
    public static class TasksBrowserController
    {
        static int? currentId;

        /// <summary>
        /// Id of the last container made; starts as the highest id among the saved containers.
        /// </summary>
        public static int CurrentId
        {
            get
            {
                if (currentId == null)
                {
                    currentId = ContainersFilesHelper.GetContainers().Select(x => x.Id).DefaultIfEmpty(0).Max();
                }
                return currentId.Value;
            }
            set
            {
                currentId = value;
            }
        }

        public static void RefreshDatagrid(DataGridView grid)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Start", typeof(DateTime));
            table.Columns.Add("Repeat", typeof(string));
            table.Columns.Add("Regions", typeof(string));
            table.Columns.Add("Status", typeof(string));
            foreach (TaskPostsContainer container in ContainersFilesHelper.GetContainers().OrderBy(x => x.Id))
            {
                table.Rows.Add(container.Id, container.Name, container.DateTime, container.Repeat,
                    string.Join(", ", container.CheckedRegions), container.Status);
            }
            grid.DataSource = table;
        }

        public static void NewTask()
        {
            Program.MainForm.ShowTriggerForm();
        }

        public static void EditTask(string name)
        {
            Program.MainForm.ShowTriggerForm(ContainersFilesHelper.GetContainer(ContainersFilesHelper.GetContainerPath(name)));
        }

        /// <summary>
        /// Removes the scheduled task and the container file.
        /// </summary>
        public static void DeleteTask(string name)
        {
            CLToolScheduler.DeleteTrigger(ContainersFilesHelper.GetContainerPath(name).Replace(".xml", ""));
            File.Delete(ContainersFilesHelper.GetContainerFile(name));
        }
    }
}
