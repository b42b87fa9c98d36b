/*
 * Tests for the main form's region list. Each test opens the form against a shared DMS fixture,
 * drives it through the load-regions menu item and closes it in a finally block. They check that a
 * load fills both the list view and the form's region collection and saves them for a later
 * restore. They also check that a refused load shows one message and leaves every store empty, and
 * that regions checked before closing are checked again after the form reopens.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZentaNor.App_Code;

namespace ZentaNor.Tests
{
    public class RegionsTests : IClassFixture<DmsServerFixture>
    {
        /// <summary>
        /// xUnit creates the fixture once for the class and hands it to each test instance through
        /// the constructor.
        /// </summary>
        readonly DmsServerFixture dms;

        public RegionsTests(DmsServerFixture dms)
        {
            this.dms = dms;
        }

        /// <summary>
        /// Looks the list view up by control name, so renaming the control breaks every test that
        /// uses this helper.
        /// </summary>
        static ListView Regions(Form_Main form)
        {
            return Ui.Get<ListView>(form, "listViewRegions");
        }

        [Fact]
        public void RegionsLoadFromDmsAndAreSaved()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                Ui.Get<ToolStripMenuItem>(form, "loadRegionsMenuItem").PerformClick();
                Assert.Equal(12, Regions(form).Items.Count);
                PostingRegion first = form.postingRegions[0];
                Assert.Equal(new object[] { 1, "sfbay", "SF bay area - san francisco", "sfc", 1, "sfbay.craigslist.org" },
                    new object[] { first.id, first.cl_id, first.full_name, first.subarea, first.subarea_index, first.domain });
                // A region with no subarea holds an empty string, not null.
                Assert.Equal("", form.postingRegions.GetRegionByAbb("sandiego").subarea);
                // Restore reads back what the load saved, and comparing full names in sequence
                // also checks that saving kept their order.
                Assert.Equal(form.postingRegions.Select(x => x.full_name), new PostingRegions().Restore().Select(x => x.full_name));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void RefusedRegionsLeaveListEmpty()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                // A wrong password in the profile makes the DMS refuse the request.
                form.formAuthorization.mcProfile.sPass = "wrong";
                Ui.Get<ToolStripMenuItem>(form, "loadRegionsMenuItem").PerformClick();
                // Assert.Single fails on zero or several messages, so the refusal must be reported
                // exactly once.
                Assert.Equal("The DMS returned no regions.", Assert.Single(Ui.Messages));
                Assert.Empty(form.postingRegions);
                Assert.Empty(Regions(form).Items);
                Assert.Empty(new PostingRegions().Restore());
            }
            finally
            {
                Ui.Close(form);
            }
        }

        /// <summary>
        /// The regions checked in the list are checked again at the next start.
        /// </summary>
        [Fact]
        public void CheckedRegionsAreRestoredAtNextStart()
        {
            Form_Main form = Ui.OpenMain(dms);
            try
            {
                Ui.Get<ToolStripMenuItem>(form, "loadRegionsMenuItem").PerformClick();
                form.RegionCheck(form.getRegionIdInListview("san diego"), true);
                form.RegionCheck(form.getRegionIdInListview("orange county"), true);
                Ui.Close(form, true);

                // No fixture is passed here, so the regions and their checks must come from what
                // was saved before closing.
                form = Ui.OpenMain(null, false);
                Assert.Equal(12, Regions(form).Items.Count);
                Assert.Equal(new[] { "san diego", "orange county" }, form.GetCheckedRegionsList());
            }
            finally
            {
                // form now refers to the reopened form; the first one was already closed.
                Ui.Close(form);
            }
        }
    }
}
