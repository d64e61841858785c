// Stand-in for Infragistics.Win.UltraWinGrid column filtering (ColumnFilter, ColumnFiltersCollection, FilterRow): the
// conditions of each column of a band, combined within a column by its logical operator and across columns with And;
// the grid hides the rows they leave out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Imitates a band's column filters. A filter is made the first time its key is asked for. Each
    /// change to an operator or condition goes through the owning collection to the grid, which
    /// reapplies filtering. A row passes only when every column filter passes it.
    /// </summary>
    public enum FilterLogicalOperator { And, Or }

    public class ColumnFilter
    {
        internal ColumnFilter(ColumnFiltersCollection owner, string key)
        {
            Owner = owner;
            Key = key;
            FilterConditions = new FilterConditionsCollection(this);
        }

        internal ColumnFiltersCollection Owner { get; }
        internal string Key { get; }
        public FilterConditionsCollection FilterConditions { get; }

        private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;
        public FilterLogicalOperator LogicalOperator
        {
            get => logicalOperator;
            set { logicalOperator = value; Owner.Changed(); }
        }

        public void ClearFilterConditions() { FilterConditions.Clear(); }

        /// <summary>True when the row meets the column's conditions (all of them with And, one with Or); true without conditions.</summary>
        public bool MeetsCriteria(UltraGridRow row)
        {
            if (FilterConditions.Count == 0) return true;
            return LogicalOperator == FilterLogicalOperator.Or
                ? FilterConditions.Any(c => c.MeetsCriteria(row))
                : FilterConditions.All(c => c.MeetsCriteria(row));
        }
    }

    public class FilterConditionsCollection : IEnumerable<FilterCondition>
    {
        private readonly List<FilterCondition> items = new List<FilterCondition>();
        private readonly ColumnFilter owner;
        internal FilterConditionsCollection(ColumnFilter owner) { this.owner = owner; }
        public int Count => items.Count;
        public FilterCondition this[int index] => items[index];
        public void Add(FilterCondition condition) { items.Add(condition); owner.Owner.Changed(); }
        public void Clear() { items.Clear(); owner.Owner.Changed(); }
        public IEnumerator<FilterCondition> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>A band's column filters, one per column key, made on first use.</summary>
    public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
    {
        private readonly UltraGridBand band;
        private readonly List<ColumnFilter> items = new List<ColumnFilter>();
        internal ColumnFiltersCollection(UltraGridBand band) { this.band = band; }

        public int Count => items.Count;

        public ColumnFilter this[string key]
        {
            get
            {
                var filter = items.FirstOrDefault(f => string.Equals(f.Key, key, StringComparison.OrdinalIgnoreCase));
                if (filter == null) { filter = new ColumnFilter(this, key); items.Add(filter); }
                return filter;
            }
        }

        public ColumnFilter this[UltraGridColumn column] => this[column.Key];

        /// <summary>The position of the column's filter; -1 when the band has no such column.</summary>
        public int IndexOf(string key)
        {
            if (!band.Columns.Exists(key)) return -1;
            var filter = this[key];
            return items.IndexOf(filter);
        }

        public void ClearAllFilters()
        {
            // The filter objects themselves are dropped, so a ColumnFilter fetched earlier no
            // longer counts in RowMeets. The library clears the conditions of its filters and
            // keeps the filters.
            items.Clear();
            Changed();
        }

        internal bool RowMeets(UltraGridRow row) => items.All(f => f.MeetsCriteria(row));

        internal void Changed() { band.Grid?.ApplyColumnFilters(); }

        public IEnumerator<ColumnFilter> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class FilterRowEventArgs : EventArgs
    {
        public FilterRowEventArgs(UltraGridRow row, bool rowFilteredOut) { Row = row; RowFilteredOut = rowFilteredOut; }
        public UltraGridRow Row { get; }
        public bool RowFilteredOut { get; set; }
    }
    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; }
    }
    public delegate void BandEventHandler(object sender, BandEventArgs e);

    public class RowScrollRegionEventArgs : EventArgs
    {
        public RowScrollRegionEventArgs(RowScrollRegion region) { RowScrollRegion = region; }
        public RowScrollRegion RowScrollRegion { get; }
    }

    public class ColScrollRegionEventArgs : EventArgs
    {
        public ColScrollRegionEventArgs(ColScrollRegion region) { ColScrollRegion = region; }
        public ColScrollRegion ColScrollRegion { get; }
    }
}
