/*
 * Builds DpmWizardVM from a map of wizard pages to control names and a DataSet whose Controls
 * table gives each control's visibility. Wizard makes one row per DpmWizardPages value and marks
 * the given pages hidden. One test walks the result with Next and Back. The other shows that a
 * page without a row makes construction fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.ViewModels;
using Xunit;

namespace GALNENIA.SpeechExec.DPM.Tests
{
    /// <summary>
    /// The DPM wizard's pages come from the control states: a page whose tab is hidden is left out,
    /// Next and Back walk the pages that are left, in their order.
    /// </summary>
    public class DpmWizardVMTests
    {
        private static DpmWizardVM Wizard(params DpmWizardPages[] hidden)
        {
            // Each page is mapped to the name of its row, so the view model can find the row for
            // every page it knows.
            var map = new Dictionary<DpmWizardPages, string>();
            var table = new DataTable("Controls");
            DataColumn name = table.Columns.Add("Name", typeof(string));
            table.Columns.Add("IsVisible", typeof(string));
            // Name is the primary key, which keeps control names unique and lets a row be found by
            // name.
            table.PrimaryKey = new[] { name };
            foreach (DpmWizardPages page in Enum.GetValues(typeof(DpmWizardPages)))
            {
                map[page] = "tabPage" + page;
                // IsVisible is text, "True" or "False", not a boolean column.
                table.Rows.Add("tabPage" + page, hidden.Contains(page) ? "False" : "True");
            }

            var states = new DataSet();
            states.Tables.Add(table);
            return new DpmWizardVM(map, states);
        }

        [Fact]
        public void NextAndBackWalkTheVisiblePagesOnly()
        {
            // Only Appearance is hidden, so the asserted sequence is the visible pages in their
            // order with Appearance missing.
            DpmWizardVM vm = Wizard(DpmWizardPages.Appearance);
            var changed = new List<string>();
            // Records the property names raised, to show that moving between pages announces
            // CurrentPage.
            vm.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.Equal(DpmWizardPages.Welcome, vm.CurrentPage);
            vm.Next();
            Assert.Equal(DpmWizardPages.DpmSettings, vm.CurrentPage);
            vm.Next();
            Assert.Equal(DpmWizardPages.RecordingFormats, vm.CurrentPage);
            vm.Back();
            Assert.Equal(DpmWizardPages.DpmSettings, vm.CurrentPage);
            Assert.Contains("CurrentPage", changed);

            // Twenty Next calls go past the last page, and the wizard stays on Finish instead of
            // moving beyond it.
            for (int i = 0; i < 20; i++)
            {
                vm.Next();
            }

            Assert.Equal(DpmWizardPages.Finish, vm.CurrentPage);
            Assert.False(vm.IsNextVisible);
        }

        [Fact]
        public void AMissingControlStateRowIsAnError()
        {
            var map = new Dictionary<DpmWizardPages, string>();
            foreach (DpmWizardPages page in Enum.GetValues(typeof(DpmWizardPages)))
            {
                map[page] = "tabPage" + page;
            }

            // The table has the right columns and key but no rows, so no page has a control state.
            var table = new DataTable("Controls");
            DataColumn name = table.Columns.Add("Name", typeof(string));
            table.Columns.Add("IsVisible", typeof(string));
            table.PrimaryKey = new[] { name };
            var states = new DataSet();
            states.Tables.Add(table);

            Assert.ThrowsAny<Exception>(() => new DpmWizardVM(map, states));
        }
    }
}
