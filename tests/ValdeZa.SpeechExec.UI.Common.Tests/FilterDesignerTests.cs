/*
 * Builds filters in two ways, by driving the designer form's grid and buttons or directly through
 * GridFilterManager, and checks them against real rows. GridFilterStringFactory turns a filter
 * plus the column definitions into a condition string that is set as a DataView RowFilter, so each
 * test ends by asserting which table rows survive. One test instead applies a single filter item
 * to an UltraGrid column filter. The LocalPreferences collection attribute makes xUnit run these
 * tests one after another with the preferences tests, never in parallel with them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms;
using Xunit;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The filter designer of the worklist's filter panel: conditions built in its grid become a GridFilter, and its
    /// filter string selects the matching dictations.
    /// </summary>
    [Collection("LocalPreferences")]
    public class FilterDesignerTests
    {
        /// <summary>
        /// Gives each filter column a data type, and the type decides how a value is written into
        /// the condition: the string column gets a quoted like pattern and the integer column gets
        /// a bare number, as in "[AUTHOR] like '*mit*' AND [PRIORITY] &gt;= 3".
        /// </summary>
        private static GridColumnCollection Columns()
        {
            var columns = new GridColumnCollection();
            columns.Add(new GridColumn("AUTHOR", "Author") { Datatype = enGridColumnDataTypes.STRING });
            columns.Add(new GridColumn("PRIORITY", "Priority") { Datatype = enGridColumnDataTypes.INTEGER });
            return columns;
        }

        /// <summary>
        /// Searches child controls at every depth; Single throws when no control or more than one
        /// control has the name, so a renamed designer control fails the test here.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Adds a condition with the Add button, picks its field in the list it opens, then its operator and value.</summary>
        private static void AddCondition(FrmFilterDesigner designer, string fieldText, FilterOperatorEnum op, string value)
        {
            var grid = Find<UltraGrid>(designer, "gri");
            // The Add button appends a row and opens its field cell for editing, so the text typed
            // next goes into that new row.
            Find<Button>(designer, "btnAddCondition").PerformClick();
            grid.EditingControl.Text = fieldText;
            // Leaving edit mode commits the typed field name; only after this is the new row
            // complete, so the last row is read afterwards.
            grid.PerformAction(UltraGridAction.ExitEditMode);
            UltraGridRow row = grid.Rows[grid.Rows.Count - 1];
            // The operator cell takes the operator's localized display text, not the enum value.
            row.Cells["FIT_OPERATORNAME"].Value = FilteringHelper.getFilterOperatorStringLocalized(op);
            row.Cells["FIT_VALUE"].Value = value;
            // Lets the form process pending messages so the cell edits are applied before the next
            // condition or the OK click.
            Application.DoEvents();
        }

        [Fact]
        public void TwoConditionsBuiltInTheDesignerSelectTheMatchingRows()
        {
            GridColumnCollection columns = Columns();
            GridFilter filter;
            using (var designer = new FrmFilterDesigner(new List<string>(), null, false))
            {
                designer.SelectableColumns = columns;
                // Showing the form and pumping messages creates its controls and handles before
                // the test clicks and types into them.
                designer.Show();
                Application.DoEvents();
                AddCondition(designer, "Author", FilterOperatorEnum.CONTAINS, "mit");
                AddCondition(designer, "Priority", FilterOperatorEnum.GREATER_OR_EQUALS, "3");
                Find<RadioButton>(designer, "radAND").Checked = true;
                Find<Control>(designer, "txtFilterName").Text = "Urgent from Smith";

                // Clicking OK builds the designer's Filter from the grid rows, the AND/OR choice
                // and the name, and sets the dialog result.
                Find<Button>(designer, "btnOk").PerformClick();

                Assert.Equal(DialogResult.OK, designer.DialogResult);
                filter = designer.Filter;
            }

            Assert.Equal("Urgent from Smith", filter.Name);
            Assert.Equal(FilterLogicalOperatorEnum.AND, filter.LogicalOperator);
            Assert.Equal(new[] { "AUTHOR", "PRIORITY" }, filter.FilterItems.Select(i => i.UniqueID));
            Assert.Equal(new[] { FilterOperatorEnum.CONTAINS, FilterOperatorEnum.GREATER_OR_EQUALS }, filter.FilterItems.Select(i => i.Operator).ToArray());

            StringCollection errors = null;
            string condition = GridFilterStringFactory.createGridFilterString(filter, columns, ref errors);
            // The errors collection stays null when every item converted, so a non-null value
            // means a condition was dropped or rejected.
            Assert.Null(errors);
            Assert.Equal("[AUTHOR] like '*mit*' AND [PRIORITY] >= 3", condition);

            var table = new DataTable();
            table.Columns.Add("AUTHOR", typeof(string));
            table.Columns.Add("PRIORITY", typeof(int));
            // Trace: both SMITH rows contain "mit" because DataTable comparisons ignore case by
            // default, but only priority 5 passes ">= 3". MILLER/7 has no "mit", and Smithers/3
            // passes both since 3 >= 3.
            table.Rows.Add("SMITH", 5);
            table.Rows.Add("SMITH", 1);
            table.Rows.Add("MILLER", 7);
            table.Rows.Add("Smithers", 3);
            var view = new DataView(table) { RowFilter = condition };
            Assert.Equal(new[] { "SMITH/5", "Smithers/3" }, view.Cast<DataRowView>().Select(r => r["AUTHOR"] + "/" + r["PRIORITY"]));

            // Opened again on the filter, the designer shows the same conditions.
            using (var designer = new FrmFilterDesigner(new List<string>(), filter, false))
            {
                designer.SelectableColumns = columns;
                designer.Show();
                Application.DoEvents();
                // The name is typed in again before reading Filter back from the reopened
                // designer.
                Find<Control>(designer, "txtFilterName").Text = "Urgent from Smith";
                GridFilter reread = designer.Filter;
                // The same Guid shows that reopening keeps the filter's identity instead of making
                // a new one.
                Assert.Equal(filter.Guid, reread.Guid);
                Assert.Equal(filter.FilterItems.Select(i => i.UniqueID + i.Operator + i.Value), reread.FilterItems.Select(i => i.UniqueID + i.Operator + i.Value));
            }
        }

        [Fact]
        public void AnEndsWithConditionSelectsTheRowsEndingInTheValue()
        {
            // Builds the filter without the form: the logical operator, the items, a name and a
            // new Guid as the identifier.
            GridFilter filter = GridFilterManager.createGridFilter(FilterLogicalOperatorEnum.AND, new[]
            {
                new GridFilterItem("AUTHOR", "Author", FilterOperatorEnum.ENDS_WITH, "ith") { Datatype = enGridColumnDataTypes.STRING },
            }, "Authors ending in ith", Guid.NewGuid().ToString());

            StringCollection errors = null;
            string condition = GridFilterStringFactory.createGridFilterString(filter, Columns(), ref errors);
            Assert.Null(errors);

            var table = new DataTable();
            table.Columns.Add("AUTHOR", typeof(string));
            // Trace for ENDS_WITH "ith": SMITH ends in "ITH" and matches without regard to case,
            // "ithaca" only starts with it and is dropped, and Keith ends in it.
            table.Rows.Add("SMITH");
            table.Rows.Add("ithaca");
            table.Rows.Add("Keith");
            var view = new DataView(table) { RowFilter = condition };
            Assert.Equal(new[] { "SMITH", "Keith" }, view.Cast<DataRowView>().Select(r => (string)r["AUTHOR"]));
        }

        [Fact]
        public void NumberConditionsTypedWithADecimalCommaSelectTheRowsOfTheirValues()
        {
            GridColumnCollection columns = Columns();
            columns.Add(new GridColumn("RATE", "Rate") { Datatype = enGridColumnDataTypes.FLOAT });
            GridFilter filter = GridFilterManager.createGridFilter(FilterLogicalOperatorEnum.OR, new[]
            {
                new GridFilterItem("RATE", "Rate", FilterOperatorEnum.EQUALS, "1,5") { Datatype = enGridColumnDataTypes.FLOAT },
                new GridFilterItem("RATE", "Rate", FilterOperatorEnum.EQUALS, "1234567,5") { Datatype = enGridColumnDataTypes.FLOAT },
            }, "Two rates", Guid.NewGuid().ToString());

            CultureInfo culture = CultureInfo.CurrentCulture;
            string condition;
            try
            {
                // The values were typed with German decimal commas, so both strings are built
                // under de-DE; the finally block restores the culture so later tests are
                // unaffected.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                StringCollection errors = null;
                condition = GridFilterStringFactory.createGridFilterString(filter, columns, ref errors);
                Assert.Null(errors);
                // The displayed string keeps the comma, and it shows 1234567,5 as 1234568, rounded
                // to seven significant digits.
                Assert.Equal("Rate = 1,5 OR Rate = 1234568", GridFilterStringFactory.createGridFilterLocalizedDisplayedString(filter, columns));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            var table = new DataTable();
            table.Columns.Add("RATE", typeof(double));
            foreach (double rate in new[] { 1.5, 2.5, 1234567.5, 1234568 })
                table.Rows.Add(rate);
            // The RowFilter is applied after the culture is restored, and DataView expressions
            // read numbers with a decimal point, so the stored condition must hold invariant
            // numbers. Only 1.5 and 1234567.5 match; 1234568 is left out, so the condition keeps
            // the unrounded value that the display string drops.
            var view = new DataView(table) { RowFilter = condition };
            Assert.Equal(new[] { 1.5, 1234567.5 }, view.Cast<DataRowView>().Select(r => (double)r["RATE"]));
        }

        [Fact]
        public void AnEndsWithConditionOnTheGridShowsTheRowsEndingInTheValue()
        {
            var table = new DataTable();
            table.Columns.Add("AUTHOR", typeof(string));
            table.Rows.Add("SMITH");
            table.Rows.Add("ithaca");
            table.Rows.Add("Keith");
            using (var form = new Form())
            using (var grid = new UltraGrid { DataSource = table })
            {
                form.Controls.Add(grid);
                form.Show();
                UltraGridBand band = grid.DisplayLayout.Bands[0];
                var item = new GridFilterItem("AUTHOR", "Author", FilterOperatorEnum.ENDS_WITH, "ith") { Datatype = enGridColumnDataTypes.STRING };
                // as the worklist's file list sets a filter's condition on its column
                band.ColumnFilters["AUTHOR"].FilterConditions.Add(item.GetFilterCondition(band.Columns["AUTHOR"]));
                Assert.Equal(new[] { "SMITH", "Keith" }, grid.Rows.Cast<UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => (string)r.Cells["AUTHOR"].Value));
            }
        }

        [Fact]
        public void ADateNotEqualConditionAndedWithAnotherSelectsOnlyRowsMatchingBoth()
        {
            GridColumnCollection columns = Columns();
            columns.Add(new GridColumn("RECEIVED", "Received") { Datatype = enGridColumnDataTypes.DATE });
            // The AUTHOR item sets no Datatype, while the date item is typed DATE. Its value is a
            // short date in the current culture, as a user would enter it.
            GridFilter filter = GridFilterManager.createGridFilter(FilterLogicalOperatorEnum.AND, new[]
            {
                new GridFilterItem("AUTHOR", "Author", FilterOperatorEnum.EQUALS, "SMITH"),
                new GridFilterItem("RECEIVED", "Received", FilterOperatorEnum.NOT_EQUALS, new DateTime(2020, 3, 5).ToShortDateString()) { Datatype = enGridColumnDataTypes.DATE },
            }, "Smith, not on the 5th", Guid.NewGuid().ToString());

            StringCollection errors = null;
            string condition = GridFilterStringFactory.createGridFilterString(filter, columns, ref errors);
            Assert.Null(errors);

            var table = new DataTable();
            table.Columns.Add("AUTHOR", typeof(string));
            table.Columns.Add("RECEIVED", typeof(DateTime));
            // Each row has a time of 9:00. NOT_EQUALS has to compare whole days, because a plain
            // inequality against midnight would also keep the 9:00 row on the excluded day. The
            // AUTHOR equality then removes the third row, which leaves only the first.
            table.Rows.Add("SMITH", new DateTime(2020, 3, 4, 9, 0, 0));
            table.Rows.Add("SMITH", new DateTime(2020, 3, 5, 9, 0, 0));
            table.Rows.Add("MILLER", new DateTime(2020, 3, 6, 9, 0, 0));
            var view = new DataView(table) { RowFilter = condition };
            Assert.Equal(new[] { "SMITH/4" }, view.Cast<DataRowView>().Select(r => r["AUTHOR"] + "/" + ((DateTime)r["RECEIVED"]).Day));
        }
    }
}
