/*
 * Tests of the main window's inventory grid: paging, header sorting, row checking, a refused
 * reload, the grid options dialog and thumbnail loading. Each test opens the window through
 * Ui.OpenMain with the shared DmsServerFixture. That call logs in from the command line and waits
 * until the grid cache has rows. Each test closes the window in a finally block, so its saved
 * files are removed even when an assertion fails. Private fields and handlers are reached by
 * reflection through Ui. The checks compare the whole filtered cache (grid.Cache) with the single
 * page that the DataGridView shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using ZentaNor.App_Code;
using ZentaNor.Scheduler;

namespace ZentaNor.Tests
{
    /// <summary>
    /// xUnit builds the fixture once for the whole class and hands the same instance to each test's
    /// constructor, so every test talks to one server.
    /// </summary>
    public class InventoryTests : IClassFixture<DmsServerFixture>
    {
        readonly DmsServerFixture dms;

        public InventoryTests(DmsServerFixture dms)
        {
            this.dms = dms;
        }

        /// <summary>
        /// Reads the private grid control inside the inventory user control. It holds only the
        /// current page, while Cache holds every row that passed the filter.
        /// </summary>
        static DataGridView View(Form_Main form)
        {
            return Ui.Get<DataGridView>(form.InventoryGrid, "dataGridView1");
        }

        /// <summary>
        /// Text of the status bar label that shows the loaded, shown and checked counts in one
        /// string.
        /// </summary>
        static string Counters(Form_Main form)
        {
            return Ui.Get<ToolStripStatusLabel>(form, "statusLabelCounters").Text;
        }

        /// <summary>
        /// 120 vehicles make two pages; the default "Inventory" filter keeps 102 rows, so the
        /// second page shows 2 and a page past the end shows none.
        /// </summary>
        [Fact]
        public void InventoryPagesForwardAndBack()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                UC_DataGridView_Inventory grid = form.InventoryGrid;
                Button forward = Ui.Get<Button>(form, "buttonPageForward");
                Label page = Ui.Get<Label>(form, "labelPage");
                // The first page shows 100 of the cached rows, and the 2 that are left need a
                // second page, so PageCount is 2.
                Assert.Equal(120, form._vehiclesList.Count);
                Assert.Equal(new[] { 2, 102, 100 }, new[] { grid.PageCount, grid.Cache.Rows.Count, View(form).RowCount });
                Assert.Equal("Page 1 of 2", page.Text);

                // After two clicks the label still reads page 2 of 2, so the second click does not
                // move past the last page.
                forward.PerformClick();
                forward.PerformClick();
                Assert.Equal("Page 2 of 2", page.Text);
                Assert.Equal(2, View(form).RowCount);
                // The second row of page 2 is cache row 101, the last one: a page offset of 100
                // plus view row index 1.
                Assert.Equal(grid.Cache.Rows[101]["Car ID"], View(form).Rows[1].Cells["Car ID"].Value);
                Assert.Equal("Loaded: 120   Shown: 2   Checked: 0", Counters(form));

                // PageNumber counts from zero, so going back from the second page gives 0. The
                // shared counter's Showed follows the 100 rows now shown.
                Ui.Get<Button>(form, "buttonPageBack").PerformClick();
                Assert.Equal(new[] { 0, 100, 100 }, new[] { grid.PageNumber, View(form).RowCount, CounterSingleton.Instance.Showed });
            }
            finally
            {
                Ui.Close(form);
            }
        }

        /// <summary>
        /// Orders DBNull before any value, so empty cells can take part in the order check. Other
        /// values are cast to IComparable and compared with the other side as they are.
        /// </summary>
        static int Compare(object a, object b)
        {
            return a is DBNull ? (b is DBNull ? 0 : -1) : b is DBNull ? 1 : ((IComparable)a).CompareTo(b);
        }

        /// <summary>
        /// A header click sorts the whole cache descending (the direction flips before each sort),
        /// the next one ascending; the page shows the sorted rows and row lookups follow the order.
        /// </summary>
        [Theory]
        [InlineData("Price")]
        [InlineData("LastPosted")]
        public void HeaderClickSortsWholeInventory(string column)
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                UC_DataGridView_Inventory grid = form.InventoryGrid;
                DataGridView view = View(form);
                // A left-button click on the column's header cell; a row index of -1 marks the
                // header rather than a data row.
                var click = new DataGridViewCellMouseEventArgs(view.Columns[column].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // The first click must sort descending, which sign -1 checks by turning each
                // neighbour comparison around; the second click must sort ascending.
                foreach (int sign in new[] { -1, 1 })
                {
                    Ui.Call(grid, "dataGridView1_ColumnHeaderMouseClick", view, click);
                    List<object> values = grid.Cache.Rows.Cast<DataRow>().Select(x => x[column]).ToList();
                    Assert.Equal(102, values.Count);
                    // Every neighbouring pair must be in order. With sign -1 this needs Compare(a,
                    // b) >= 0, so a price of 9500 followed by 8000 passes and 8000 followed by
                    // 9500 fails.
                    Assert.True(values.Zip(values.Skip(1), (a, b) => sign * Compare(a, b) <= 0).All(x => x));
                    // The first and last values must differ, so a column holding a single value
                    // everywhere cannot pass as sorted.
                    Assert.NotEqual(0, Compare(values.First(), values.Last()));
                    string lastId = (string)grid.Cache.Rows[101]["Car ID"];
                    // The lookup by vehicle id must give the row's position in the sorted cache,
                    // not its position in load order.
                    Assert.Equal(101, grid.getRowIdByVehicleID(lastId));
                    Assert.Equal(grid.Cache.Rows[0]["Car ID"], view.Rows[0].Cells["Car ID"].Value);
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        /// <summary>
        /// A click in the check column toggles the row at the page offset; the header box checks
        /// every row of every page; the counters and the checked vehicles follow.
        /// </summary>
        [Fact]
        public void CheckingRowsUpdatesCounters()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                UC_DataGridView_Inventory grid = form.InventoryGrid;
                DataGridView view = View(form);
                // Column 0 is the check column. Row 5 on the first page is cache row 5, because
                // the page offset is 0.
                Ui.Call(grid, "dataGridView1_CellContentClick", view, new DataGridViewCellEventArgs(0, 5));
                Ui.Get<Button>(form, "buttonPageForward").PerformClick();
                // On the second page, view row 1 is cache row 101, so the click has to be mapped
                // through the page offset.
                Ui.Call(grid, "dataGridView1_CellContentClick", view, new DataGridViewCellEventArgs(0, 1));
                Assert.Equal(new[] { grid.Cache.Rows[5]["Car ID"], grid.Cache.Rows[101]["Car ID"] }, form.GetCheckedCars().Select(x => x.id));
                Assert.Equal(true, view.Rows[1].Cells[0].Value);
                Assert.EndsWith("Checked: 2", Counters(form));

                // A second click on the same row unchecks it, which leaves one checked vehicle.
                Ui.Call(grid, "dataGridView1_CellContentClick", view, new DataGridViewCellEventArgs(0, 1));
                Assert.Equal(1, CounterSingleton.Instance.UniqueVehicles);

                // The header box is the only CheckBox control hosted inside the grid. Setting it
                // checks the rows of both pages, not only the 100 shown.
                view.Controls.OfType<CheckBox>().Single().Checked = true;
                Assert.Equal(102, form.GetCheckedCars().Count());
                Assert.EndsWith("Checked: 102", Counters(form));

                // Unchecking must clear the checked list and the counter together.
                form.UncheckAll();
                Assert.Empty(form.GetCheckedCars());
                Assert.EndsWith("Checked: 0", Counters(form));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        /// <summary>
        /// A refused reload keeps the inventory already shown.
        /// </summary>
        [Fact]
        public void RefusedReloadKeepsInventory()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                // A wrong password on the live profile makes the next reload fail at the server.
                form.formAuthorization.mcProfile.sPass = "wrong";
                Ui.Get<ToolStripMenuItem>(form, "loadInventoryMenuItem").PerformClick();
                // The failure shows exactly one message box, which Ui's timer records and closes.
                Assert.StartsWith("Can't load the inventory", Assert.Single(Ui.Messages));
                // The vehicle list and the cache still hold what the first login loaded.
                Assert.Equal(120, form._vehiclesList.Count);
                Assert.Equal(102, form.InventoryGrid.Cache.Rows.Count);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        /// <summary>
        /// The options dialog opened from the menu: after Save the grid shows the chosen vehicles
        /// and columns.
        /// </summary>
        [Theory]
        [InlineData("rbPending", 18, "cbVin", "VIN")]
        [InlineData("rbBoth", 120, "cbPrice", "Price")]
        public void GridOptionsChangeGridAfterSave(string filter, int rows, string checkBox, string column)
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                bool shown = View(form).Columns.Contains(column);
                // The dialog is modal, so this handler runs from Ui's timer after the dialog
                // appears. It picks a filter, flips one column check box and saves.
                Ui.OnDialog = dialog =>
                {
                    Ui.Get<RadioButton>(dialog, filter).Checked = true;
                    CheckBox box = Ui.Get<CheckBox>(dialog, checkBox);
                    box.Checked = !box.Checked;
                    Ui.Get<Button>(dialog, "btnSave").PerformClick();
                };
                Ui.Get<ToolStripMenuItem>(form, "gridOptionsMenuItem").PerformClick();
                // Waits for the grid to have rows again after the save before counting them.
                Assert.True(Ui.WaitFor(() => form.InventoryGrid.Cache.Rows.Count > 0));
                Assert.Equal("Options saved!", Assert.Single(Ui.Messages));
                Assert.Equal(rows, form.InventoryGrid.Cache.Rows.Count);
                // The check box was flipped, so the column is present exactly when it was absent
                // before, in both the view and the cache.
                Assert.Equal(!shown, View(form).Columns.Contains(column));
                Assert.Equal(!shown, form.InventoryGrid.Cache.Columns.Contains(column));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        /// <summary>
        /// Grid options saved with the image column and the "Both" filter, followed by a reload,
        /// make the grid fetch thumbnails that replace the logo placeholder in every row.
        /// </summary>
        [Fact]
        public void ThumbnailsReplacePlaceholder()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                // Written to the options file that the reload reads; with the "Both" filter all
                // 120 vehicles stay in the cache.
                new VehicleGridOptions(false, true, true, true, false, false, true, true, true, true, false, false, false, true, "Both").Save();
                Ui.Get<ToolStripMenuItem>(form, "loadInventoryMenuItem").PerformClick();
                Assert.True(Ui.WaitFor(() => form.InventoryGrid.Cache.Rows.Count == 120));
                // The private placeholder image that rows hold until their thumbnail arrives.
                Image placeholder = Ui.Get<Image>(form.InventoryGrid, "resizedLogo");
                // A reference comparison: each row's Image must become a different object from the
                // placeholder.
                Assert.True(Ui.WaitFor(() => form.InventoryGrid.Cache.Rows.Cast<DataRow>().All(x => x["Image"] != placeholder)));
                var thumbnail = (Image)View(form).Rows[0].Cells["Image"].Value;
                Assert.Equal(new Size(80, 50), thumbnail.Size);
                // The view cell holds the very Image object of the cache row, as Assert.Same
                // checks.
                Assert.Same(form.InventoryGrid.Cache.Rows[0]["Image"], thumbnail);
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
