using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
    /// <summary>
    /// A list of GridFilter instances which are used to filter a grid.
    /// The content is serializable into a string.
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class FilterList
    {
        /// <summary>
        /// Created once by the parameterless constructor and never replaced. Setters copy into it,
        /// so its Guid and name stay fixed and references held elsewhere stay valid.
        /// </summary>
        private GridFilter m_QuickFilter;
        /// <summary>
        /// Empty when no default is chosen. ApplyQuickFilter resets it to empty when the quick
        /// filter has no items.
        /// </summary>
        private string m_DefaultFilterGuid = "";
        private List<GridFilter> m_FiltersSystem = new List<GridFilter>();
        private List<GridFilter> m_FiltersUser = new List<GridFilter>();

        #region --- construction ---

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterList"/> class.
        /// </summary>
        public FilterList()
        {
            Trace.LogEnter("FilterList", "FilterList");

            // Add default quick filter
            m_QuickFilter = new GridFilter(FilterLogicalOperatorEnum.AND, null, UICommonStrings.FILTER_QUICK_FILTER,
                                           "00000000-0000-0000-0000-000000000000");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterList"/> class.
        /// </summary>
        /// <param name="systemFilters">System (read only) filters</param>
        /// <param name="userFilters">User (writable) filters</param>
        /// <param name="defaultFilterGuid">Default filter Guid</param>
        public FilterList(GridFilter[] systemFilters, GridFilter[] userFilters, string defaultFilterGuid) : this()
        {
            Trace.LogEnter("FilterList", "FilterList", "{0}", new object[] { defaultFilterGuid });

            // this() has already run, so the quick filter exists here. Null arrays leave the lists
            // empty.
            SystemFilters = systemFilters;
            UserFilters = userFilters;
            DefaultFilterGuid = defaultFilterGuid;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterList"/> class.
        /// </summary>
        /// <param name="systemFilters">System (read only) filters</param>
        /// <param name="userFilters">User (writable) filters</param>
        /// <param name="quickFilter">Quick filter</param>
        /// <param name="defaultFilterGuid">Default filter Guid</param>
        public FilterList(GridFilter[] systemFilters, GridFilter[] userFilters, GridFilter quickFilter,
                          string defaultFilterGuid) : this(systemFilters, userFilters, defaultFilterGuid)
        {
            Trace.LogEnter("FilterList", "FilterList", "{0}", new object[] { defaultFilterGuid });

            // The given filter is not stored. Only its operator and items are copied into the
            // built-in quick filter.
            QuickFilter = quickFilter;
        }

        #endregion

        #region --- properties ---

        /// <summary>
        /// Gets the quick filter
        /// </summary>
        public GridFilter QuickFilter
        {
            get { return m_QuickFilter; }
            set
            {
                // Copies fields instead of swapping the instance, which keeps the fixed Guid. Null
                // clears the items but leaves the logical operator as it was.
                if (value != null)
                {
                    m_QuickFilter.LogicalOperator = value.LogicalOperator;
                    m_QuickFilter.FilterItems = value.FilterItems;
                }
                else
                {
                    m_QuickFilter.FilterItems = null;
                }
            }
        }

        /// <summary>
        /// Gets the current default filter data member
        /// </summary>
        public GridFilter DefaultFilter
        {
            get
            {
                // The quick filter is in neither list, so it must be matched here; the Guid lookup
                // would return null for it.
                if (DefaultFilterGuid == m_QuickFilter.Guid)
                {
                    return m_QuickFilter;
                }
                else
                {
                    return GetFilterByGuid(m_DefaultFilterGuid);
                }
            }
        }

        /// <summary>
        /// Gets/sets the current Guid of the default filter.
        /// </summary>
        public string DefaultFilterGuid
        {
            get { return m_DefaultFilterGuid; }
            set { m_DefaultFilterGuid = value; }
        }

        /// <summary>
        /// Gets all filters
        /// </summary>
        public GridFilter[] Filters
        {
            get
            {
                // System filters come first, then user filters. A new array is built on each call,
                // so changing it does not touch the lists.
                List<GridFilter> tmp = new List<GridFilter>();

                tmp.AddRange(m_FiltersSystem);
                tmp.AddRange(m_FiltersUser);

                return tmp.ToArray();
            }
        }

        /// <summary>
        /// Gets/sets system filters.
        /// </summary>
        public GridFilter[] SystemFilters
        {
            get { return m_FiltersSystem.ToArray(); }
            set
            {
                // Null empties the list. The array's elements are copied into the list, so later
                // changes to the array itself are not seen.
                m_FiltersSystem.Clear();
                if (value != null)
                {
                    m_FiltersSystem.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Gets/sets user filters.
        /// </summary>
        public GridFilter[] UserFilters
        {
            get { return m_FiltersUser.ToArray(); }
            set
            {
                m_FiltersUser.Clear();
                if (value != null)
                {
                    m_FiltersUser.AddRange(value);
                }
            }
        }

        #endregion

        #region --- functions ---

        /// <summary>
        /// Gets a GridFilter by its Guid.
        /// </summary>
        /// <param name="guid">Guid.</param>
        /// <returns>GridFilter (or null).</returns>
        public GridFilter GetFilterByGuid(string guid)
        {
            Trace.LogEnter("FilterList", "GetFilterByGuid", "{0}", new object[] { guid });

            bool dummy;
            return GetFilterByGuid(guid, out dummy);
        }

        /// <summary>
        /// Gets a GridFilter by its Guid.
        /// </summary>
        /// <param name="guid">Guid.</param>
        /// <param name="isUserFilter">Tell whether it is a user filter or not.</param>
        /// <returns>GridFilter (or null).</returns>
        public GridFilter GetFilterByGuid(string guid, out bool isUserFilter)
        {
            Trace.LogEnter("FilterList", "GetFilterByGuid", "{0}", new object[] { guid });

            isUserFilter = false;

            // System filters are searched first. If a Guid is in both lists, the system filter is
            // returned and isUserFilter stays false.
            foreach (GridFilter filter in m_FiltersSystem)
            {
                if (filter.Guid == guid)
                {
                    return filter;
                }
            }

            foreach (GridFilter filter in m_FiltersUser)
            {
                if (filter.Guid == guid)
                {
                    isUserFilter = true;
                    return filter;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds the user filter, or updates the existing user filter with the same Guid.
        /// </summary>
        /// <param name="filterNew"></param>
        /// <returns>True: added, False: updated existing one.</returns>
        public bool AddOrUpdateUserFilter(GridFilter filterNew)
        {
            Trace.LogEnter("FilterList", "AddOrUpdateUserFilter");

            GridFilter filterExisting = null;

            // Only user filters are matched, so a system filter with the same Guid does not
            // prevent adding.
            foreach (GridFilter gF in m_FiltersUser)
            {
                if (gF.Guid == filterNew.Guid)
                {
                    filterExisting = gF;
                    break;
                }
            }

            // Add it.
            if (filterExisting == null)
            {
                m_FiltersUser.Add(filterNew);
                return true;
            }

            // Update it.
            filterExisting.FilterItems = filterNew.FilterItems;
            filterExisting.LogicalOperator = filterNew.LogicalOperator;
            filterExisting.Name = filterNew.Name;

            // The existing instance was changed in place and keeps its Guid and list position, so
            // other holders of it see the new values.
            return false;
        }

        /// <summary>
        /// Sets and applies the quick filter.
        /// </summary>
        public void ApplyQuickFilter(GridFilter quickFilter)
        {
            Trace.LogEnter("FilterList", "ApplyQuickFilter");

            QuickFilter = quickFilter;
            // The quick filter becomes the default only when it has at least one item. Null or
            // empty items clear the default.
            if (m_QuickFilter.FilterItems != null && m_QuickFilter.FilterItems.Length != 0)
            {
                m_DefaultFilterGuid = m_QuickFilter.Guid;
            }
            else
            {
                m_DefaultFilterGuid = "";
            }
        }

        /// <summary>
        /// Clears the list of filters and resets it to "no filter" status.
        /// </summary>
        private void Clear()
        {
            Trace.LogEnter("FilterList", "Clear");

            // The quick filter is not reset here, so a failed FromBase64 keeps its previous items.
            m_DefaultFilterGuid = "";
            m_FiltersSystem.Clear();
            m_FiltersUser.Clear();
        }

        /// <summary>
        /// Serializes the filter into a string base64 encoded.
        /// </summary>
        /// <returns>String.</returns>
        public string ToBase64()
        {
            Trace.LogEnter("FilterList", "ToBase64");

            // Getter-only Filters and DefaultFilter are not written; the four read/write
            // properties are.
            XmlSerializer xmlS = new XmlSerializer(typeof (FilterList));
            MemoryStream ms = new MemoryStream(500);
            xmlS.Serialize(ms, this);
            ms.Flush();

            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Initializes the filters from a string which was created by the function ToBase64.
        /// </summary>
        /// <param name="s64">Filters base64 encoded which were beforehand created by ToBase64</param>
        ///   s64 can be empty, or have inconsistent data.
        ///   Then no exception is thrown but the filters are left empty.
        public void FromBase64(string s64)
        {
            Trace.LogEnter("FilterList", "FromBase64", "{0}", new object[] { s64 });

            // Cleared before decoding, so a failure leaves the lists and the default Guid empty
            // rather than holding the previous values.
            Clear();

            // Null input, malformed base64 or unreadable XML throw inside the try and are
            // swallowed. The caller gets no signal.
            try
            {
                XmlSerializer xmlS = new XmlSerializer(typeof (FilterList));
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(s64));
                // Deserializing runs the parameterless constructor, so the temporary list has its
                // own quick filter before QuickFilter is set.
                FilterList dummy = (FilterList) xmlS.Deserialize(ms);
                // Values are copied from the temporary list because this instance cannot be
                // replaced. QuickFilter copies into the existing quick filter.
                SystemFilters = dummy.SystemFilters;
                UserFilters = dummy.UserFilters;
                QuickFilter = dummy.QuickFilter;
                DefaultFilterGuid = dummy.DefaultFilterGuid;
            }
            catch
            {
            }
        }

        #endregion
    }
}
