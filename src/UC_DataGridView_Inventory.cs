/*
 * Shows one page of inventory vehicles in a virtual-mode grid that reads its values from an
 * in-memory DataTable cache. UpdateGridData rebuilds the column schema from saved grid options,
 * fills the cache from a vehicle list and sizes the grid to the current page. After that, the grid
 * pulls each cell from the cache through cellNeeded. The cache's "Checked" column holds check
 * state and SelectionList holds the IDs of highlighted rows; Refresh re-applies both to the grid.
 * Counters go to CounterSingleton and the main form after each change, and thumbnails load
 * asynchronously, replacing the placeholder logo cell by cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZentaNor.App_Code;
using ZentaNor.Properties;

namespace ZentaNor
{
    public class UC_DataGridView_Inventory : UserControl
    {
        private IContainer components;
        private DataGridViewObnelio dataGridView1;

        #region Properties

        /// <summary>
        /// Backing rows for all pages. Column 0 is always "Checked" and column 1 is always "Car
        /// ID", in the order getDataTableConstruction adds them. Sorting replaces this table with a
        /// reordered copy.
        /// </summary>
        public DataTable Cache
        {
            get; set;
        }

        /// <summary>
        /// Zero-based page index; the first cache row shown is PageNumber * PageCapacity.
        /// </summary>
        public int PageNumber
        {
            get; set;
        }

        public int PageCapacity
        {
            get; set;
        }

        /// <summary>
        /// Set by UpdateGridData to the vehicle count divided by PageCapacity, rounded up.
        /// </summary>
        public int PageCount
        {
            get; set;
        }

        /// <summary>
        /// Rows on the current page, as computed by RefreshRowCount. It can go negative past the
        /// last page; only the grid's row count is clamped to zero.
        /// </summary>
        public int CurrentCapacity
        {
            get; set;
        }

        /// <summary>
        /// IDs of vehicles whose grid rows Refresh highlights, compared as strings with the hidden
        /// "Car ID" cell.
        /// </summary>
        public List<string> SelectionList
        {
            get; set;
        }
 
        #endregion

        /// <summary>
        /// Walks the grid rows on the UI thread and selects each row exactly when its "Car ID" is
        /// in SelectionList, then repaints the control. The "Car ID" column must exist, because its
        /// index is read before the loop.
        /// </summary>
        public void Refresh()
        {
            var vehicleIdColumnIndex = dataGridView1.Columns["Car ID"].Index;
            dataGridView1.Invoke(new Action(() =>
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    var dataGridViewRow = dataGridView1.Rows[i];
                    string dataGridViewRowId = Convert.ToString(dataGridViewRow.Cells[vehicleIdColumnIndex].Value);
                    if (SelectionList.Contains(dataGridViewRowId))
                        dataGridView1.Rows[i].Selected = true;
                    else
                        dataGridView1.Rows[i].Selected = false;
                }
            }));
            this.Invoke(new Action(() => base.Refresh()));
        }
        
        /// <summary>
        /// A single 80x50 placeholder, shared by every "Image" cell until that vehicle's thumbnail
        /// arrives.
        /// </summary>
        private Image resizedLogo = ImageProcessing.ResizeImage(Resources.craigslist_logo, new Size(80, 50));

        private AbortableBackgroundWorker backgroundWorker_updates = new AbortableBackgroundWorker(); 
        /// <summary>
        /// Suffix appended to the column name in the DataView sort expression. It flips on every
        /// header click, whichever column is clicked.
        /// </summary>
        string direction = " ASC";

        #region Public

        /// <summary>
        /// PageNumber starts at 0, so the first 100 cache rows are shown.
        /// </summary>
        public UC_DataGridView_Inventory()
        {
            InitializeComponent();

            SelectionList = new List<string>();

            PageCapacity = 100;
        }

        /// <summary>
        /// Example with 250 cached rows and PageCapacity 100: page 2 gives Math.Min(50, 100) = 50
        /// rows. Page 3 gives -50, which goes to the counter unchanged but leaves the grid with 0
        /// rows.
        /// </summary>
        public void RefreshRowCount()
        {
            if (Cache == null)
                CurrentCapacity = 0;
            else CurrentCapacity = Math.Min(Cache.Rows.Count - PageNumber*PageCapacity, PageCapacity);
            CounterSingleton.Instance.Showed = CurrentCapacity;
            dataGridView1.Invoke(new Action(() =>
            {
                try
                {
                    // Clearing before setting RowCount replaces all existing rows rather than
                    // extending or trimming them.
                    dataGridView1.Rows.Clear();
                    dataGridView1.RowCount = CurrentCapacity > 0 ? CurrentCapacity : 0;
                }
                catch (Exception e)
                {
                    // Errors are logged and rethrown, so they reach the caller through Invoke.
                    LogController.AddError(e);
                    throw;
                }
            }));
        }

        /// <summary>
        /// Replaces the selection with the given vehicles' IDs rather than adding to it.
        /// </summary>
        public void SelectRows(List<Vehicle> vehicles)
        {
            SelectionList.Clear();
            foreach (Vehicle vehicle in vehicles)
            {
                SelectionList.Add(vehicle.id);
            }
            Refresh();
        }

        public void UnselectRows()
        {
            SelectionList.Clear();
            Refresh();
        }

        private VehicleGridOptions vehicleGridOptions;
        /// <summary>
        /// Loads the saved column options, or uses a fixed default set of flags plus "Inventory"
        /// when Restore yields null. It then replaces Cache with an empty table of the chosen
        /// columns and rebuilds the grid's columns from it on the UI thread. Any rows previously in
        /// Cache are dropped.
        /// </summary>
        public void UpdateGridColumn()
        {
            vehicleGridOptions = new VehicleGridOptions();
            // Restore's result replaces the fresh instance, so null here means no saved options
            // were found.
            vehicleGridOptions = vehicleGridOptions.Restore();
            if (vehicleGridOptions == null)
                vehicleGridOptions = new VehicleGridOptions(
                    false,
                    true,
                    true,
                    true,
                    false,
                    false,
                    true,
                    true,
                    true,
                    false,
                    false,
                    false,
                    false,
                    true,
                    "Inventory");
            
            Cache = getDataTableConstruction();
            dataGridView1.Invoke(new Action(() =>
            {
                    PrepareTable(Cache);
            }));
        }

        /// <summary>
        /// rowIndex is a position in Cache, not in the grid; -1 (vehicle not found) skips the
        /// write. Failures are logged and swallowed, and the checked counter is recomputed either
        /// way.
        /// </summary>
        public void RefreshCell(string column, int rowIndex, object value)
        {
            try
            {
                if (rowIndex > -1 && Cache.Rows[rowIndex][column] != null)
                {
                    Cache.Rows[rowIndex][column] = value;
                }
            }
            catch (Exception e)
            {
                LogController.AddError(e);
                Console.WriteLine(e.Message);
            }
            getCountCheckedRows();
            Program.MainForm.ShowTotalCounters();
        }

        /// <summary>
        /// Handles the header checkbox. When the grid has rows, every cached row's check state is
        /// set to match it; the counters are refreshed in both cases.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;
            if (dataGridView1.Rows.Count > 0)
                {
                selectAll(checkBox);
                Program.MainForm.TriggerForm.RefreshCheckedVehicles();
            }
                getCountCheckedRows();
                Program.MainForm.ShowTotalCounters();
        }

        /// <summary>
        /// Covers every page of the cache, not just the visible one.
        /// </summary>
        private void selectAll(CheckBox checkBox)
        {
            foreach (DataRow dr in Cache.Rows)
            {
                dr["Checked"] = checkBox.Checked;
            }
            Refresh();
        }

        #endregion

        #region Update Grid

        /// <summary>
        /// Order matters here. The grid is detached, the columns and an empty Cache are rebuilt,
        /// and PageCount is computed (250 vehicles at 100 per page gives 3). Any running background
        /// worker is cancelled and aborted, and only then is the cache filled on a task. A null
        /// list leaves PageCount unchanged.
        /// </summary>
        public void UpdateGridData(VehiclesList _vehiclesList)
        {
            dataGridView1.DataSource = null;
            UpdateGridColumn();
            if (_vehiclesList != null)
            {
                PageCount = (int) Math.Ceiling(_vehiclesList.Count/(double) PageCapacity);
            }
            if (backgroundWorker_updates.IsBusy)
            {
                backgroundWorker_updates.CancelAsync();
                backgroundWorker_updates.Abort();
            }
            // The task marshals straight back to the UI thread inside updateGridData.
            Task.Factory.StartNew(() => { updateGridData(_vehiclesList); });
        }

        /// <summary>
        /// Runs on the UI thread, re-invoking itself through Invoke when called from another
        /// thread. It fills Cache, sizes the grid and hooks cellNeeded. It also lays a select-all
        /// checkbox over the "Checked" header and applies column styles and widths.
        /// </summary>
        private void updateGridData(VehiclesList _vehiclesList)
        {
            try
            {
                if (dataGridView1.InvokeRequired)
                {
                    Action<VehiclesList> action = new Action<VehiclesList>(updateGridData);
                    dataGridView1.Invoke(action, _vehiclesList);
                    return;
                }
                if (_vehiclesList != null)
                {
                    CounterSingleton.Instance.Loaded = _vehiclesList.Count;
                }

                if (_vehiclesList != null)
                {
                    dataGridView1.DataSource = null;
                    Cache = fillDataTable(Cache, _vehiclesList);
                    RefreshRowCount();
                    // From here on, the grid in virtual mode asks cellNeeded for every displayed
                    // cell value.
                    dataGridView1.CellValueNeeded += cellNeeded;
                }

                if (dataGridView1.Columns["Checked"] != null)
                {
                    var checkBox = new CheckBox();
                    // Column 0 is the "Checked" column, since it is always added first; the
                    // checkbox sits 3,4 pixels inside that header cell.
                    Rectangle rect = dataGridView1.GetCellDisplayRectangle(0, -1, true);
                    checkBox.Size = new Size(13, 13);
                    Point point = new Point(rect.X + 3, rect.Y + 4);
                    checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
                    // The blank header text leaves room for the overlaid checkbox.
                    dataGridView1.Columns["Checked"].HeaderText = " ";
                    dataGridView1.Columns["Checked"].Width = 20;
                    dataGridView1.Columns["Checked"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    checkBox.Location = point;
                    dataGridView1.Controls.Add(checkBox);
                }

                foreach (DataGridViewColumn dataGridViewColumn in dataGridView1.Columns)
                {
                    var dataGridViewCellStyle = new DataGridViewCellStyle();
                    dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewColumn.HeaderCell.Style = dataGridViewCellStyle;

                    //TitleColumn making bold
                    if (dataGridViewColumn.HeaderText == "Title")
                    {
                        var dataGridViewCellStyleTitle = new DataGridViewCellStyle();
                        dataGridViewCellStyleTitle.Font = new Font(Font, FontStyle.Bold);
                        dataGridViewColumn.DefaultCellStyle = dataGridViewCellStyleTitle;
                    }
                    
                    if (dataGridViewColumn.HeaderText == "Year")
                    {
                        var dataGridViewCellStyleYear = new DataGridViewCellStyle();
                        dataGridViewCellStyleYear.Font = new Font(Font, FontStyle.Bold);
                        dataGridViewCellStyleYear.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewColumn.DefaultCellStyle = dataGridViewCellStyleYear;
                    }
                    // 80 matches the width that thumbnails and the placeholder are resized to.
                    if ((dataGridViewColumn.HeaderText == "Image") || (dataGridViewColumn.HeaderText == ""))
                    {
                        dataGridViewColumn.MinimumWidth = 80;
                    }

                    // Every column except Title, Year and any with an empty header gets a centered
                    // cell style. This includes the "Image" column and the checkbox column, whose
                    // header is now " ".
                    if ((dataGridViewColumn.HeaderText != "") && (dataGridViewColumn.HeaderText != "Title") &&
                        (dataGridViewColumn.HeaderText != "Year"))
                    {
                        var dataGridViewCellStyleColumn = new DataGridViewCellStyle();
                        dataGridViewCellStyleColumn.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridViewColumn.DefaultCellStyle = dataGridViewCellStyleColumn;
                    }
                }

                // "Car ID" is kept only as a lookup key for selection and thumbnails, so it is
                // hidden.
                if (dataGridView1.Columns["Car ID"] != null) dataGridView1.Columns["Car ID"].Visible = false;
                if (dataGridView1.Columns["Ads"] != null) dataGridView1.Columns["Ads"].Width = 30;
                if (dataGridView1.Columns["Title"] != null) dataGridView1.Columns["Title"].Width = 200;
                if (dataGridView1.Columns["Price"] != null) dataGridView1.Columns["Price"].Width = 60;
                if (dataGridView1.Columns["Days"] != null) dataGridView1.Columns["Days"].Width = 40;
                if (dataGridView1.Columns["LastPosted"] != null) dataGridView1.Columns["LastPosted"].Width = 140;
                getCountCheckedRows();
                Program.MainForm.ShowTotalCounters();
            }
            catch (ThreadAbortException)
            {
                // An abort of the thread running this method ends here, and the abort is logged.
                OnAirDebugLogger.Println("aborted");
            }
        }

        /// <summary>
        /// Maps a grid row to a cache row by page offset: on page 1, grid row 5 reads cache row
        /// 105. The cache column is found by the grid column's name, which PrepareTable set to the
        /// data column's name.
        /// </summary>
        private void cellNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var index = (PageNumber*PageCapacity) + e.RowIndex;
            if (e.RowIndex < Cache.Rows.Count) { e.Value = Cache.Rows[index][dataGridView1.Columns[e.ColumnIndex].Name]; }
        }

        /// <summary>
        /// Creates one grid column per DataTable column, in the same order, so grid column indexes
        /// match cache column indexes. "Checked" becomes a checkbox column, "Image" an image
        /// column, and every other column a text column named after its data column.
        /// </summary>
        public void PrepareTable(DataTable dataTable)
        {
            if (dataGridView1.Columns.Count > 0) dataGridView1.Columns.Clear();

            var columns = new DataColumn[dataTable.Columns.Count];
            dataTable.Columns.CopyTo(columns, 0);
            foreach (DataColumn column in columns)
            {
                try
                {
                    if (column.ColumnName == "Checked")
                    {
                        var checkBoxColumn = new DataGridViewCheckBoxColumn();
                        checkBoxColumn.HeaderText = "Checked";
                        checkBoxColumn.Name = "Checked";
                        dataGridView1.Columns.Add(checkBoxColumn);
                    }
                    else if (column.ColumnName == "Image")
                    {
                        var imageColumn = new DataGridViewImageColumn();
                        imageColumn.Name = "Image";
                        imageColumn.HeaderText = "Image";
                        // A null NullValue shows an empty cell instead of the default
                        // missing-image glyph.
                        imageColumn.DefaultCellStyle.NullValue = null;
                        imageColumn.MinimumWidth = 80;
                        dataGridView1.Columns.Add(imageColumn);
                    }
                    else
                    {
                        dataGridView1.Columns.Add(column.ColumnName, column.ColumnName);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #endregion

        #region DataTable/Rows/Invoke

        /// <summary>
        /// Builds the cache schema from vehicleGridOptions, so UpdateGridColumn must set those
        /// options first. "Checked" and "Car ID" are always present and come first. The optional
        /// columns follow in a fixed order, which also becomes the grid's column order.
        /// </summary>
        private DataTable getDataTableConstruction()
        {
            var table = new DataTable();
            table.Columns.Add("Checked", typeof (bool));
            table.Columns.Add("Car ID");
            if (vehicleGridOptions.Status)
            {
            table.Columns.Add("Status");
            }
            
            if (vehicleGridOptions.Image)
            {
            table.Columns.Add("Image", typeof (Image));
            }

            if (vehicleGridOptions.Year)
            {
            table.Columns.Add("Year", typeof (int));
            }
            
            if (vehicleGridOptions.Ads)
            {
            table.Columns.Add("Ads", typeof (int));
            }
            
            if (vehicleGridOptions.Title)
            {
            table.Columns.Add("Title", typeof(MakeModelType));
            }
            if (vehicleGridOptions.Vin)
            {
            table.Columns.Add("VIN");
            }
            if (vehicleGridOptions.Odometer)
            {
            table.Columns.Add("Odometer", typeof(int));
            }
            if (vehicleGridOptions.TitleDop)
            {
                table.Columns.Add("Condition");
            }

            if (vehicleGridOptions.Price)
            {
            table.Columns.Add("Price", typeof(int));
            }
            
            if (vehicleGridOptions.Stock)
            {
            table.Columns.Add("Stock");
            }
            
            if (vehicleGridOptions.Days)
            {
            table.Columns.Add("Days", typeof (int));
            }

            if (vehicleGridOptions.PicturesCount)
            {
                table.Columns.Add("Pictures count", typeof(int));
            }

            if (vehicleGridOptions.Owner)
            {
                table.Columns.Add("Owner");
            }
            
            if (vehicleGridOptions.LastPosted)
            {
            table.Columns.Add("LastPosted", typeof (DateTimeEx));
            }

            return table;
        }

        /// <summary>
        /// Empties the table but keeps its columns, then adds one row for each vehicle that passes
        /// GetRow's status filter. AcceptChanges then marks the added rows as unchanged.
        /// </summary>
        private DataTable fillDataTable(DataTable dTable, VehiclesList _vehiclesList)
        {
            dTable.Clear();
            
            if (_vehiclesList != null)
                for (int i = 0; i < _vehiclesList.Count; i++)
                {
                    DataRow row = GetRow(dTable, _vehiclesList[i]);
                    // GetRow returns an untouched row for filtered-out vehicles, so a null
                    // "Checked" value in column 0 marks a row to skip.
                    if (!row.IsNull(0))
                    {
                        dTable.Rows.Add(row);
                    }
                }
            dTable.AcceptChanges();
            return dTable;
        }

        /// <summary>
        /// Fills a row only when the vehicle's status matches the filter in
        /// vehicleGridOptions.Pending, or when Pending is "Both"; otherwise the row stays empty.
        /// Only columns enabled in the options are written, matching the schema from
        /// getDataTableConstruction.
        /// </summary>
        public DataRow GetRow(DataTable table, Vehicle vehicle)
        {
            var row = table.NewRow();
            var condition = string.Empty;
            // Example: Pending set to "Pending" keeps only vehicles whose status is exactly
            // "PENDING".
            switch (vehicleGridOptions.Pending)
            {
                case "Inventory":
                    condition = "INVENTORY";
                    break;
                case "Pending":
                    condition = "PENDING";
                    break;
                case "Both":
                    condition = "BOTH";
                    break;
            }
            if ((vehicle.status == condition) || (vehicleGridOptions.Pending == "Both"))
            {
                try
                {
                    row["Checked"] = false;
                    row["Car ID"] = vehicle.id;
                    if (vehicleGridOptions.Year)
                    {
                        row["Year"] = vehicle.year;
                    }
                    if (vehicleGridOptions.Ads)
                    {
                        row["Ads"] = vehicle.ads;
                    }
                    if (vehicleGridOptions.Title)
                    {
                        row["Title"] = new MakeModelType(vehicle.make, vehicle.model, vehicle.trim, vehicle.title);
                    }
                    if (vehicleGridOptions.Status)
                    {
                        row["Status"] = (vehicle.status);
                    }
                    if (vehicleGridOptions.TitleDop)
                    {
                        row["Condition"] = (vehicle.condition);
                    }
                    if (vehicleGridOptions.Vin)
                    {
                        row["VIN"] = vehicle.vin;
                    }
                    if (vehicleGridOptions.Odometer)
                    {
                        row["Odometer"] = vehicle.odometer;
                    }
                    if (vehicleGridOptions.Price)
                    {
                        row["Price"] = vehicle.price;
                    }
                    if (vehicleGridOptions.Stock)
                    {
                        row["Stock"] = vehicle.stock;
                    }
                    
                    if (vehicleGridOptions.LastPosted)
                    {
                        // LastPosted stays null when the source text is empty or whitespace.
                        if (!string.IsNullOrEmpty(vehicle.last_posted) && !string.IsNullOrWhiteSpace(vehicle.last_posted))
                        {
                            row["LastPosted"] = CommonFunctions.UnixTimeStampToDateTime(vehicle.last_posted);
                        }
                    }
                    if (vehicleGridOptions.Days)
                    {
                        row["Days"] = vehicle.days;
                    }
                    if (vehicleGridOptions.PicturesCount)
                    {
                        row["Pictures count"] = vehicle.pic_count;
                    }
                    if (vehicleGridOptions.Owner)
                    {
                        row["Owner"] = vehicle.owner;
                    }
                    if (vehicleGridOptions.Image)
                    {
                        // A PictureBox that is never shown downloads the thumbnail asynchronously.
                        // Its Tag carries the vehicle ID so that pictureBox_LoadCompleted can find
                        // the row, and the cell shows the shared placeholder until then.
                        var thumbnailPicture = new PictureBox
                        {
                            WaitOnLoad = false
                        };
                        
                        thumbnailPicture.Tag = vehicle.id;
                        thumbnailPicture.LoadCompleted += pictureBox_LoadCompleted;
                        thumbnailPicture.LoadAsync(vehicle.thumbnail);
                        thumbnailPicture.SizeMode = PictureBoxSizeMode.StretchImage;
                        row["Image"] = resizedLogo;
                    }
                }
                catch (Exception e)
                {
                    // A failure leaves the row partly filled; it is still returned, and
                    // fillDataTable adds it as long as "Checked" was set.
                    LogController.AddError(e);
                    Console.WriteLine(e.Message);
                }
            }
            return row;
        }

        /// <summary>
        /// Runs when a thumbnail finishes loading. It copies the image, resizes it to 80x50 and
        /// stores it in the matching cache row. If that row is on the current page, it then asks the
        /// grid to redraw its cell on the UI thread. Any failure, including a
        /// load that produced no image, is logged and skipped.
        /// </summary>
        private void pictureBox_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                var pictureBox = (PictureBox) sender;
                var vehicleId = Convert.ToInt32(pictureBox.Tag);
                var bmp2 = new Bitmap(pictureBox.Image);
                var rowId = getRowIdByVehicleID(vehicleId.ToString());
                var imageColumn = dataGridView1.Columns["Image"];
                if (imageColumn != null)
                {
                    int columnId = imageColumn.Index;
                    Image bmp = ImageProcessing.ResizeImage(bmp2, new Size(80, 50));
                    bmp2.Dispose();
                    RefreshCell("Image", rowId, bmp);
                    // rowId is a cache position, shown on the current page at gridRow; rows off
                    // that page are updated in the cache only.
                    int gridRow = rowId - PageNumber * PageCapacity;
                    if ((rowId > -1) && (gridRow > -1) && (gridRow < dataGridView1.RowCount))
                        {
                        dataGridView1.Invoke(new Action(() =>
                        {
                            try
                            {
                                dataGridView1.UpdateCellValue(columnId, gridRow);
                            }
                            catch (Exception exception)
                            {
                                OnAirDebugLogger.Exception(exception);
                            }
                        }));
                    }
                }
            }
            catch (Exception exception)
            {
                LogController.AddError(exception);
            }
        }

        /// <summary>
        /// Linear scan that returns the vehicle's position in Cache.Rows under the current sort, or
        /// -1 when the vehicle is absent.
        /// </summary>
        public int getRowIdByVehicleID(string vehicleID)
        {
            int rowId = 0;
            foreach (DataRow row in Cache.Rows)
            {
                if (row["Car ID"].ToString() == vehicleID) return rowId;
                rowId++;
            }
            return -1;
        }
        #endregion

        #region DataGridEvents

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// A click in column 0 toggles the "Checked" value of the cache row at the page offset; for
        /// example, page 2 row 3 is cache row 203. A click in any other column clears the
        /// selection. The trigger form and counters are refreshed in both cases.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
            var checkValue = ((bool)Cache.Rows[PageCapacity * PageNumber + e.RowIndex]["Checked"]);
            Cache.Rows[PageCapacity * PageNumber + e.RowIndex]["Checked"] = !checkValue;
            }
            else
            {
                UnselectRows();
            }

            Program.MainForm.TriggerForm.RefreshCheckedVehicles();
            getCountCheckedRows();
            Program.MainForm.ShowTotalCounters();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Returns the vehicles from the given list whose IDs are checked in Cache, in the list's
        /// order. IDs that don't parse to a positive int are skipped, and a null Cache gives an
        /// empty list.
        /// </summary>
        public VehiclesList GetCheckedVehicles(VehiclesList _vehiclesList)
        {
            var result = new VehiclesList();
            var checkedVehiclesID = new List<int>();
            
            if (Cache == null) return result;
            foreach (DataRow row in Cache.Rows)
            {
                if ((bool)row[0])
                {
                    int carID = 0;
                    int.TryParse(row["Car ID"].ToString(), out carID);
                    if (carID > 0)
                        checkedVehiclesID.Add(carID);
                }
            }

            // Matching compares each checked ID's decimal string with the vehicle's id string.
            result.AddRange(_vehiclesList
                    .Where(i => checkedVehiclesID.FindIndex(x => x.ToString().Equals(i.id)) > -1));
            return result;
        }

        #endregion

        #region Check/Uncheck

        /// <summary>
        /// Recounts checked rows across the whole cache, not just the current page, into
        /// UniqueVehicles.
        /// </summary>
        private void getCountCheckedRows()
        {
            CounterSingleton.Instance.UniqueVehicles = 0;
            if (Cache != null && Cache.Rows.Count > 0)
            {
                    foreach (DataRow row in Cache.Rows)
                    {
                        if ((bool) row["Checked"])
                        {
                            CounterSingleton.Instance.UniqueVehicles++;
                        }
                    }
            }
        }

        /// <summary>
        /// Reads a cache value on the UI thread, marshalling through Invoke when needed. A
        /// successful lookup returns the value at once; only when the lookup throws are the
        /// counters refreshed and null returned.
        /// </summary>
        public object GetCell(string column, int rowIndex)
        {
            if (dataGridView1.InvokeRequired)
            {
                Func<string, int, object> d = new Func<string, int, object>(GetCell);
                return dataGridView1.Invoke(d, column, rowIndex);
            }
            else
            {
                try
                {
                    if (Cache.Rows[rowIndex][column] != null)
                    {
                        return Cache.Rows[rowIndex][column];
                    }
                }
                catch (Exception e)
                {
                    LogController.AddError(e);
                    Console.WriteLine(e.Message);
                }
                getCountCheckedRows();
                Program.MainForm.ShowTotalCounters();
            }
            return null;
        }

        /// <summary>
        /// Sets the listed vehicle IDs to checked after unchecking every other row.
        /// </summary>
        public void CheckThisVehicles(List<string> listToCheck, AutoResetEvent waitHandle)
        {
            CheckThisVehicles(listToCheck, true, waitHandle);
        }

        /// <summary>
        /// Resets the wait handle, unchecks every row, sets column 0 of each found row to value,
        /// refreshes, and then signals the handle. A waiting thread therefore continues only after
        /// the checks are applied. IDs not found in Cache are ignored.
        /// </summary>
        public void CheckThisVehicles(List<string> listToCheck, bool value, AutoResetEvent waitHandle)
        {
            waitHandle.Reset();
            UncheckAll();
            foreach (var vehicleId in listToCheck)
            {
                int rowId = getRowIdByVehicleID(vehicleId);
                if (rowId > -1)
                    Cache.Rows[rowId][0] = value;
            }
            Refresh();
            waitHandle.Set();
            ConsoleLogger.Log("Vehicles is checked");
        }

        /// <summary>
        /// Clears check state across the whole cache and refreshes the grid; Cache must not be
        /// null.
        /// </summary>
        public void UncheckAll()
        {
            if (Cache.Rows.Count > 0)
            {
                foreach (DataRow row in Cache.Rows)
                {
                    if ((bool)(row["Checked"]))
                    {
                        row["Checked"] = false;
                    }
                }
            }
            Refresh();
        }

        #endregion

        /// <summary>
        /// Sorts the whole cache by the clicked column, which relies on grid and cache column
        /// indexes matching. ToTable replaces Cache with a sorted copy, so the cache row positions
        /// used by paging, getRowIdByVehicleID and RefreshCell follow the new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (direction == " ASC")
                direction = " DESC";
            else
                direction = " ASC";

            try
            {
                if (Cache != null)
                {
                    Cache.DefaultView.Sort = Cache.Columns[e.ColumnIndex].ColumnName + direction;
                    Cache = Cache.DefaultView.ToTable();
                    Refresh();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// VirtualMode makes the grid take cell values from CellValueNeeded. EditProgrammatically
        /// stops users from editing cells directly, so check state changes only through
        /// CellContentClick and the header checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridViewObnelio();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new Size(945, 516);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.VirtualMode = true;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // UC_DataGridView_Inventory
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "UC_DataGridView_Inventory";
            this.Size = new Size(945, 516);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
