/*
 * The main window. On load it prepares the settings paths, restores the saved regions, proxies and
 * posting accounts, shows the grid columns from the saved grid options and reads the command line,
 * which may log in and start a scheduled task ("container"). After a login the inventory and the
 * posting accounts come from the DMS. Posting queues one post for each checked vehicle in each
 * checked region and runs them one at a time, each in its own UF_TabPost tab; the next post
 * starts when the previous tab is disposed. Other windows reach the grid, the region list and the
 * log through the public members here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZentaNor.App_Code;
using ZentaNor.Scheduler;
using ZentaNor.Scheduler.Forms;

namespace ZentaNor
{
    public partial class Form_Main : Form
    {
        public Form_Authorization formAuthorization;
        public VehiclesList _vehiclesList = new VehiclesList();
        public PostingRegions postingRegions = new PostingRegions();
        /// <summary>
        /// Open posting tabs; a tab leaves the list when it is disposed.
        /// </summary>
        public List<UF_TabPost> tabPageRegions = new List<UF_TabPost>();

        private string[] parameters = new string[] { };
        public PostingAccounts postingAccounts = new PostingAccounts();
        private McProxies mcProxies = new McProxies();
        private Queue<Tuple<Vehicle, PostingRegion>> postQueue = new Queue<Tuple<Vehicle, PostingRegion>>();
        private int postsStarted;
        /// <summary>
        /// True while the queue was filled by StartTrigger, so its end finishes the container.
        /// </summary>
        private bool containerRunning;

        public Form_Main()
        {
            InitializeComponent();
        }

        public string[] Parameters
        {
            set { parameters = value; }
        }

        public Form_Triggers TriggerForm { get; private set; }

        public Form_Triggers_Browser TriggersBrowserForm { get; private set; }

        public UC_DataGridView_Inventory InventoryGrid
        {
            get { return grid; }
        }

        public IEnumerable<Vehicle> LoadedVehicles
        {
            get { return _vehiclesList; }
        }

        public bool isLoggedIn()
        {
            return formAuthorization != null && formAuthorization.mcProfile != null;
        }

        private void Form_Main_Load(object sender, EventArgs e)
        {
            ApplicationSettings.Init();
            formAuthorization = new Form_Authorization();
            TriggerForm = new Form_Triggers();
            TriggersBrowserForm = new Form_Triggers_Browser();
            try
            {
                postingRegions = postingRegions.Restore();
                mcProxies = new McProxies().RestoreFromXML();
                postingAccounts = postingAccounts.Restore();
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
            }
            fillRegions();
            grid.UpdateGridColumn();
            try
            {
                ParametersParser.Parse(parameters);
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                ErrorBox.ShowWarning("Wrong command line: " + ex.Message);
            }
            if (CLToolTasksConfig.MayBeLogged)
            {
                AutoLogin();
            }
        }

        #region Login and DMS

        /// <summary>
        /// Logs in with the command-line data. It may be called from another launch's thread, so
        /// it runs itself on the UI thread.
        /// </summary>
        public void AutoLogin()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(AutoLogin));
                return;
            }
            if (formAuthorization.Login(CLToolTasksConfig.Domain, CLToolTasksConfig.Login, CLToolTasksConfig.Password))
            {
                loggedIn();
            }
        }

        private void loginMenuItem_Click(object sender, EventArgs e)
        {
            if (formAuthorization.ShowDialog(this) == DialogResult.OK)
            {
                loggedIn();
            }
        }

        private void loggedIn()
        {
            PostingProfile profile = formAuthorization.mcProfile;
            statusLabelUser.Text = "Logged in: " + profile.sUser + " @ " + profile.sDomen;
            SetMessage("Logged in as " + profile.sUser + " @ " + profile.sDomen);
            loadInventory();
            PostingAccounts accounts = new PostingAccounts();
            accounts.LoadAccounts();
            if (accounts.Count > 0)
            {
                postingAccounts = accounts;
                postingAccounts.Save();
            }
            SetMessage("Posting accounts loaded: " + postingAccounts.Count);
            if (CLToolTasksConfig.MayBeStarted)
            {
                StartTrigger();
            }
        }

        private bool requireLogin()
        {
            if (!isLoggedIn())
            {
                ErrorBox.ShowWarning("Please log in first.");
            }
            return isLoggedIn();
        }

        /// <summary>
        /// The grid fills its rows on a task of its own, so they show up shortly after this returns.
        /// </summary>
        private void loadInventory()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _vehiclesList = new VehiclesList(new WebClientEx().DownloadString(DomainPostingInfo.DmsUrl("vehiclelist", formAuthorization.mcProfile)));
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                ErrorBox.ShowWarning("Can't load the inventory: " + ex.Message);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            ShowVehicles(_vehiclesList);
            SetMessage("Inventory loaded: " + _vehiclesList.Count + " vehicles");
        }

        private void loadInventoryMenuItem_Click(object sender, EventArgs e)
        {
            if (requireLogin())
            {
                loadInventory();
            }
        }

        private void loadRegionsMenuItem_Click(object sender, EventArgs e)
        {
            if (!requireLogin())
            {
                return;
            }
            PostingRegions regions = new PostingRegions();
            try
            {
                if (!regions.LoadRegions(DomainPostingInfo.DmsUrl("regions", formAuthorization.mcProfile)) || regions.Count == 0)
                {
                    ErrorBox.ShowWarning("The DMS returned no regions.");
                    return;
                }
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                ErrorBox.ShowWarning("Can't load regions: " + ex.Message);
                return;
            }
            postingRegions = regions;
            postingRegions.Save();
            fillRegions();
            SetMessage("Regions loaded: " + postingRegions.Count);
        }

        #endregion

        #region Menu

        private void gridOptionsMenuItem_Click(object sender, EventArgs e)
        {
            using (Form_VehicleGridOptions form = new Form_VehicleGridOptions())
            {
                if (form.ShowDialog(this) == DialogResult.Yes)
                {
                    ShowVehicles(_vehiclesList);
                }
            }
        }

        private void findMenuItem_Click(object sender, EventArgs e)
        {
            SearchEngine.ShowFindForm();
        }

        private void postingOptionsMenuItem_Click(object sender, EventArgs e)
        {
            new Form_PostingOptions().ShowDialog();
        }

        private void proxiesMenuItem_Click(object sender, EventArgs e)
        {
            new Form_Proxies().ShowDialog();
            mcProxies = new McProxies().RestoreFromXML();
        }

        private void postCheckedMenuItem_Click(object sender, EventArgs e)
        {
            if (!requireLogin())
            {
                return;
            }
            if (!GetCheckedCars().Any() || !GetCheckedRegionsList().Any())
            {
                ErrorBox.ShowWarning("Check the vehicles and the regions to post.");
                return;
            }
            startPosting();
        }

        private void taskBrowserMenuItem_Click(object sender, EventArgs e)
        {
            TriggersBrowserForm.ShowForm();
        }

        private void reportsMenuItem_Click(object sender, EventArgs e)
        {
            if (requireLogin())
            {
                new Form_Reports().ShowDialog();
            }
        }

        private void priceUpdaterMenuItem_Click(object sender, EventArgs e)
        {
            if (requireLogin())
            {
                new Form_PriceUpdater().Show();
            }
        }

        #endregion

        #region Posting

        /// <summary>
        /// Queues every checked vehicle in every checked region, then starts the first post unless
        /// a tab is still posting.
        /// </summary>
        private void startPosting()
        {
            List<PostingRegion> regions = GetCheckedRegionsList().Select(x => postingRegions.GetRegionByFullName(x)).ToList();
            foreach (Vehicle vehicle in GetCheckedCars())
            {
                foreach (PostingRegion region in regions)
                {
                    postQueue.Enqueue(Tuple.Create(vehicle, region));
                }
            }
            SetMessage("Posts queued: " + postQueue.Count);
            if (tabPageRegions.Count == 0)
            {
                postNext();
            }
        }

        /// <summary>
        /// Opens the tab of the next queued post. Checked proxies are used in turn; without one the
        /// post goes direct through an empty proxy.
        /// </summary>
        private void postNext()
        {
            if (postQueue.Count == 0)
            {
                postingFinished();
                return;
            }
            Tuple<Vehicle, PostingRegion> post = postQueue.Dequeue();
            McProxies proxies = mcProxies.GetAllCheckedItem();
            McProxy proxy = proxies.Count > 0 ? proxies[postsStarted % proxies.Count] : new McProxy();
            postsStarted++;

            UF_TabPost tab = new UF_TabPost();
            tab.Text = post.Item2.full_name;
            UC_PostContainer_CefSharp container = new UC_PostContainer_CefSharp(tab, post.Item2,
                PostingAccount.GetAccount(post.Item1.id), post.Item1, proxy);
            container.Dock = DockStyle.Fill;
            tab.Controls.Add(container);
            tab.Disposed += postTab_Disposed;
            tabPageRegions.Add(tab);
            tabControlPosts.TabPages.Add(tab);
            tabControlPosts.SelectedTab = tab;
            SetMessage("Posting " + post.Item1.title + " in " + post.Item2.full_name);
            container.StartPostingProcess();
        }

        private void postTab_Disposed(object sender, EventArgs e)
        {
            UF_TabPost tab = (UF_TabPost)sender;
            tabPageRegions.Remove(tab);
            if (!IsDisposed && !Disposing)
            {
                tabControlPosts.TabPages.Remove(tab);
                BeginInvoke(new Action(postNext));
            }
        }

        /// <summary>
        /// At the end of a container's queue the container is marked finished; at the end of any
        /// queue a task launched meanwhile is started.
        /// </summary>
        private void postingFinished()
        {
            SetMessage("Posting finished.");
            TaskPostsContainer container = CLToolTasksConfig.Container;
            if (containerRunning)
            {
                containerRunning = false;
                container.Status = "Finished";
                ContainersFilesHelper.SaveContainer(container.Name, container);
            }
            if (!string.IsNullOrEmpty(container.NextTask))
            {
                StartTrigger();
            }
        }

        /// <summary>
        /// Starts CLToolTasksConfig.Container, or the task launched meanwhile when the container has
        /// finished already or was never loaded (a launch during a posting of checked vehicles). After
        /// a fresh inventory load the grid is still filling on its own task, so the start waits (at
        /// most 30 s) for the rows first.
        /// </summary>
        public void StartTrigger()
        {
            CLToolTasksConfig.MayBeStarted = false;
            TaskPostsContainer container = CLToolTasksConfig.Container;
            if ((container.Status == "Finished" || container.Name == null) && !string.IsNullOrEmpty(container.NextTask))
            {
                string nextTask = container.NextTask;
                container.NextTask = string.Empty;
                ContainersFilesHelper.SaveContainer(container.Name, container);
                try
                {
                    CLToolTasksConfig.Container = ContainersFilesHelper.GetContainer(ContainersFilesHelper.GetContainerPath(nextTask));
                }
                catch (Exception ex)
                {
                    LogController.AddError(ex);
                    SetMessage("Task " + nextTask + " can't be read.");
                    return;
                }
            }
            else if (container.Name == null)
            {
                return;
            }
            Task.Factory.StartNew(() =>
            {
                SpinWait.SpinUntil(() => grid.Cache != null && grid.Cache.Rows.Count > 0, 30000);
                Invoke(new Action(startContainer));
            });
        }

        private void startContainer()
        {
            TaskPostsContainer container = CLToolTasksConfig.Container;
            foreach (ListViewItem item in listViewRegions.Items)
            {
                item.Checked = container.CheckedRegions.Contains(item.Text);
            }
            // The same choice of vehicles as the task form's preview; a limit of 0 means none.
            UncheckAll();
            SetCheckedStatusOfVehicles(CheckingVehicleInspector.GetAllCheckingVehiclesIds(_vehiclesList, container.CheckedVehicles,
                container.NotPosted, container.OldPosts, container.Tag, container.Owner, container.UsedVehicles, container.WithImages,
                container.Limit == 0 ? int.MaxValue : container.Limit, container.PostedOnStart, container.PostedOnEnd).ToList(), true);
            container.Status = "Started";
            ContainersFilesHelper.SaveContainer(container.Name, container);
            containerRunning = true;
            SetMessage("Task " + container.Name + " started.");
            startPosting();
        }

        /// <summary>
        /// True while the vehicle still has queued posts, so its check mark stays after a post.
        /// </summary>
        public bool IsActualId(string vehicleId)
        {
            return postQueue.Any(x => x.Item1.id == vehicleId);
        }

        #endregion

        #region Grid

        public int GetRowIndexByCarId(string vehicleId)
        {
            return grid.getRowIdByVehicleID(vehicleId);
        }

        public object GetNeedCell(string column, int row)
        {
            return grid.GetCell(column, row);
        }

        public void RefreshNeedCell(string column, int row, object value)
        {
            grid.RefreshCell(column, row, value);
            grid.Refresh();
        }

        public IEnumerable<Vehicle> GetCheckedCars()
        {
            return grid.GetCheckedVehicles(_vehiclesList);
        }

        public void UncheckAll()
        {
            grid.UncheckAll();
            CounterSingleton.Instance.UniqueVehicles = 0;
            ShowTotalCounters();
        }

        public void SetCheckedStatusOfVehicles(List<string> vehicleIds, bool isChecked)
        {
            foreach (string vehicleId in vehicleIds)
            {
                grid.RefreshCell("Checked", grid.getRowIdByVehicleID(vehicleId), isChecked);
            }
            grid.Refresh();
        }

        public void ShowTotalCounters()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ShowTotalCounters));
                return;
            }
            statusLabelCounters.Text = "Loaded: " + CounterSingleton.Instance.Loaded + "   Shown: " + CounterSingleton.Instance.Showed
                + "   Checked: " + CounterSingleton.Instance.UniqueVehicles;
        }

        /// <summary>
        /// Fills the grid with the vehicles (the loaded ones, or a find's filter) from the first page.
        /// </summary>
        public void ShowVehicles(VehiclesList vehicles)
        {
            grid.PageNumber = 0;
            grid.UpdateGridData(vehicles);
            showPageNumber();
        }

        private void showPageNumber()
        {
            labelPage.Text = "Page " + (grid.PageNumber + 1) + " of " + Math.Max(grid.PageCount, 1);
        }

        private void buttonPageBack_Click(object sender, EventArgs e)
        {
            if (grid.PageNumber > 0)
            {
                grid.PageNumber--;
                showPage();
            }
        }

        private void buttonPageForward_Click(object sender, EventArgs e)
        {
            if (grid.PageNumber < grid.PageCount - 1)
            {
                grid.PageNumber++;
                showPage();
            }
        }

        private void showPage()
        {
            grid.RefreshRowCount();
            grid.Refresh();
            showPageNumber();
            ShowTotalCounters();
        }

        #endregion

        #region Regions

        private void fillRegions()
        {
            listViewRegions.Items.Clear();
            foreach (PostingRegion region in postingRegions)
            {
                listViewRegions.Items.Add(region.full_name).Checked = region.isChecked;
            }
        }

        public IEnumerable<string> GetCheckedRegionsList()
        {
            return listViewRegions.CheckedItems.Cast<ListViewItem>().Select(x => x.Text).ToList();
        }

        /// <summary>
        /// Index of the region's row in the list, or -1.
        /// </summary>
        public int getRegionIdInListview(string regionName)
        {
            foreach (ListViewItem item in listViewRegions.Items)
            {
                if (item.Text == regionName)
                {
                    return item.Index;
                }
            }
            return -1;
        }

        public void RegionCheck(int id, bool isChecked)
        {
            if (id > -1)
            {
                listViewRegions.Items[id].Checked = isChecked;
            }
        }

        private void listViewRegions_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            postingRegions.GetRegionByFullName(e.Item.Text).isChecked = e.Item.Checked;
            postingRegions.Save();
            TriggerForm.RefreshCheckedRegions();
        }

        #endregion

        #region Scheduler

        public void ShowTriggerForm()
        {
            if (requireLogin())
            {
                TriggerForm.ShowForm();
                TriggerForm.RefreshCheckedRegions();
            }
        }

        public void ShowTriggerForm(TaskPostsContainer container)
        {
            if (requireLogin())
            {
                TriggerForm.ShowForm(container);
            }
        }

        #endregion

        #region Messages

        public void SetMessage(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetMessage), message);
                return;
            }
            statusLabelMessage.Text = message;
            ShowTimeAndAction(message);
        }

        /// <summary>
        /// Returns the action prefixed with the current time, and adds that line to the log.
        /// </summary>
        public string ShowTimeAndAction(string action)
        {
            string message = DateTime.Now.ToString("HH:mm:ss") + " " + action;
            if (textBoxLog.InvokeRequired)
            {
                textBoxLog.BeginInvoke(new Action(() => textBoxLog.AppendText(message + Environment.NewLine)));
            }
            else
            {
                textBoxLog.AppendText(message + Environment.NewLine);
            }
            return message;
        }

        #endregion
    }
}
