/*
 * Checks vehicle search both directly and through its find window. The direct tests download the
 * vehicle list from the shared server fixture and check how many vehicles SearchEngine.Find
 * returns and which id comes first. The UI tests open the main form and fill in the find window's
 * controls as a user would. They then check the inventory grid's selected or filtered rows, and
 * that Reset undoes them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using ZentaNor.App_Code;
using ZentaNor.ClassHelper;

namespace ZentaNor.Tests
{
    public class SearchTests : IClassFixture<DmsServerFixture>
    {
        /// <summary>
        /// Supplies the server domain used for both the vehicle list request and opening the main
        /// form.
        /// </summary>
        readonly DmsServerFixture dms;

        public SearchTests(DmsServerFixture dms)
        {
            this.dms = dms;
        }

        VehiclesList Vehicles()
        {
            // Every call downloads the list again, passing the fixture's domain both as host and
            // as a query parameter, with fixed test credentials.
            return new VehiclesList(new WebClient().DownloadString("http://" + dms.Domain
                + "/dms/exchange/api/craigslist/vehiclelist/?domain=" + dms.Domain + "&login=dealer&pass=secret"));
        }

        /// <summary>
        /// Case is ignored; "less than" and "greater than" compare numbers as numbers.
        /// </summary>
        [Theory]
        [InlineData("Stock #", "contains", "b100", 9, "1001")]
        [InlineData("Stock #", "not contains", "10", 10, "1111")]
        [InlineData("Stock #", "equal", "b1003", 1, "1003")]
        [InlineData("Condition", "not equal", "used", 12, "1004")]
        [InlineData("Price", "less than", "5000", 16, "1003")]
        [InlineData("Odometer", "greater than", "100000", 22, "1001")]
        [InlineData("Vin", "begins with", "d9pc", 1, "1001")]
        [InlineData("Vin", "ends with", "HRD2D", 1, "1001")]
        public void FindMatchesFieldByMethod(string where, string method, string text, int count, string firstId)
        {
            List<Vehicle> found = SearchEngine.Find(where, method, text, Vehicles());
            Assert.Equal(count, found.Count);
            // The first id pins the result order, e.g. "contains b100" must give 9 vehicles with
            // 1001 first.
            Assert.Equal(firstId, found.Select(x => x.id).FirstOrDefault());
        }

        /// <summary>
        /// With no vehicles, or none loaded, nothing is found.
        /// </summary>
        [Fact]
        public void FindWithEmptyTextNoMatchOrNoVehicles()
        {
            Assert.Empty(SearchEngine.Find("Stock #", "contains", "", new List<Vehicle>()));
            // A null list must also yield an empty result rather than throw.
            Assert.Empty(SearchEngine.Find("Stock #", "contains", "", null));
        }

        /// <summary>
        /// Fills the find window as a user would and presses Find.
        /// </summary>
        static FindForm Find(string where, string method, string text, string mode)
        {
            SearchEngine.ShowFindForm();
            // The form is read from SearchEngine's static _findForm field, so the test drives the
            // same instance the app shows.
            var form = Ui.Get<FindForm>(typeof(SearchEngine), "_findForm");
            Ui.Get<ComboBox>(form, "comboBoxWhere").SelectedItem = where;
            Ui.Get<ComboBox>(form, "comboBoxMethod").SelectedItem = method;
            Ui.Get<TextBox>(form, "textBoxText").Text = text;
            // Mode decides what Find does with the matches: "Select" marks grid rows, "Filter"
            // narrows the grid.
            Ui.Get<ComboBox>(form, "comboBoxMode").SelectedItem = mode;
            Ui.Get<Button>(form, "buttonFind").PerformClick();
            return form;
        }

        [Fact]
        public void FindSelectHighlightsFoundRows()
        {
            Form_Main main = Ui.OpenMain(dms);
            FindForm find = null;
            try
            {
                find = Find("Stock #", "equal", "B1003", "Select");
                DataGridView view = Ui.Get<DataGridView>(main.InventoryGrid, "dataGridView1");
                Assert.Equal("Found: 1", Ui.Get<Label>(find, "labelFound").Text);
                // Exactly one row must be selected, and its Car ID cell must hold 1003.
                Assert.Equal("1003", Assert.Single(view.SelectedRows.Cast<DataGridViewRow>()).Cells["Car ID"].Value);

                Ui.Get<Button>(find, "buttonReset").PerformClick();
                Assert.Empty(view.SelectedRows);
            }
            finally
            {
                // Runs even after a failed assertion, so the find window is hidden and the main
                // form closed either way.
                find?.Hide();
                Ui.Close(main);
            }
        }

        /// <summary>
        /// The grid keeps its own Inventory filter: 62 vehicles are newer than 2020, 51 of them in
        /// inventory.
        /// </summary>
        [Fact]
        public void FindFilterShowsOnlyFoundRows()
        {
            Form_Main main = Ui.OpenMain(dms);
            FindForm find = null;
            try
            {
                UC_DataGridView_Inventory grid = main.InventoryGrid;
                find = Find("Year", "greater than", "2020", "Filter");
                // The grid's Cache fills after the click, not during it, so this polls before
                // counting.
                Assert.True(Ui.WaitFor(() => grid.Cache.Rows.Count > 0));
                Assert.Equal("Found: 62", Ui.Get<Label>(find, "labelFound").Text);
                Assert.Equal(51, grid.Cache.Rows.Count);
                // The Year cell is unboxed as int, so the column must hold ints.
                Assert.All(grid.Cache.Rows.Cast<System.Data.DataRow>(), x => Assert.True((int)x["Year"] > 2020));

                Ui.Get<Button>(find, "buttonReset").PerformClick();
                // After Reset the grid shows all 102 rows again, once it has refreshed.
                Assert.True(Ui.WaitFor(() => grid.Cache.Rows.Count == 102));
            }
            finally
            {
                find?.Hide();
                Ui.Close(main);
            }
        }
    }
}
