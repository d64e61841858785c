/*
 * Holds system and user grid filters, one quick filter, and the GUID of the default filter. The
 * quick filter object is created in the constructor and never replaced; setters copy operator and
 * items into it. DefaultFilter resolves the GUID against the quick filter, then system, then user
 * filters. ToBase64 and FromBase64 round-trip the list through XmlSerializer; FromBase64 clears
 * first, so a failed decode leaves the filter lists and default GUID empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Common.Filtering
{
	#region Documentation Header

	/// <summary>
	/// class to hold list of filters grouped by filter type
	/// </summary>

	#endregion

	[Serializable]
	[ComVisibleAttribute(false)]
	public class FilterList
	{
		#region Attributes

		/// <summary>
		/// Kept as one instance, so a reference read earlier from QuickFilter shows later changes.
		/// </summary>
		GridFilter m_QuickFilter;
		/// <summary>
		/// An empty string means no default filter is chosen.
		/// </summary>
		string m_DefaultFilterGuid = "";
		List<GridFilter> m_FiltersSystem = new List<GridFilter>();
		List<GridFilter> m_FiltersUser = new List<GridFilter>();

		#endregion

		#region Constructors

		public FilterList()
		{
			Trace.LogEnter("FilterList", "FilterList");
			// The fixed GUID here is what DefaultFilter and ApplyQuickFilter compare against.
			m_QuickFilter = new GridFilter(FilterLogicalOperatorEnum.AND, null, CommonStrings.FILTER_QUICK_FILTER, "00000000-0000-0000-0000-000000000000");
		}

		/// <summary>
		/// Null arrays give empty lists through the setters below.
		/// </summary>
		public FilterList(GridFilter[] systemFilters, GridFilter[] userFilters, string defaultFilterGuid)
			: this()
		{
			Trace.LogEnter("FilterList", "FilterList", "{0}", defaultFilterGuid);
			SystemFilters = systemFilters;
			UserFilters = userFilters;
			DefaultFilterGuid = defaultFilterGuid;
		}

		public FilterList(GridFilter[] systemFilters, GridFilter[] userFilters, GridFilter quickFilter, string defaultFilterGuid)
			: this(systemFilters, userFilters, defaultFilterGuid)
		{
			Trace.LogEnter("FilterList", "FilterList", "{0}", defaultFilterGuid);
			// Applied after the chained constructors, copying into the quick filter made by the
			// parameterless one.
			QuickFilter = quickFilter;
		}

		#endregion

		#region Accessing

		public GridFilter QuickFilter
		{
			get
			{
				return m_QuickFilter;
			}
			set
			{
				// Null clears only the items; operator, name and GUID stay.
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

		public GridFilter DefaultFilter
		{
			get
			{
				// The quick filter is checked first; otherwise null is returned when no filter has
				// the GUID.
				if (DefaultFilterGuid == m_QuickFilter.Guid)
					return m_QuickFilter;
				else
					return GetFilterByGuid(m_DefaultFilterGuid);
			}
		}

		public string DefaultFilterGuid
		{
			get
			{
				return m_DefaultFilterGuid;
			}
			set
			{
				m_DefaultFilterGuid = value;
			}
		}

		public GridFilter[] Filters
		{
			get
			{
				// System filters come before user filters in a new array built on each call.
				List<GridFilter> all = new List<GridFilter>();
				all.AddRange(m_FiltersSystem);
				all.AddRange(m_FiltersUser);
				return all.ToArray();
			}
		}

		public GridFilter[] SystemFilters
		{
			get
			{
				return m_FiltersSystem.ToArray();
			}
            set
            {
                // Replaces the whole list; the elements are the passed filter objects themselves.
                m_FiltersSystem.Clear();
                if (value != null)
                {
                    m_FiltersSystem.AddRange(value);
                }
            }
		}

		public GridFilter[] UserFilters
		{
			get
			{
				return m_FiltersUser.ToArray();
			}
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

		#region Methodes

		public GridFilter GetFilterByGuid(string guid)
		{
			Trace.LogEnter("FilterList", "GetFilterByGuid", "{0}", guid);
			bool userFilter;
			return GetFilterByGuid(guid, out userFilter);
		}

		public GridFilter GetFilterByGuid(string guid, out bool isUserFilter)
		{
			Trace.LogEnter("FilterList", "GetFilterByGuid", "{0}", guid);
			isUserFilter = false;
			// System filters are searched first, so a GUID present in both lists resolves to the
			// system one with isUserFilter false.
			foreach (GridFilter filter in m_FiltersSystem)
			{
				if (filter.Guid == guid)
					return filter;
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

		public bool AddOrUpdateUserFilter(GridFilter filterNew)
		{
			Trace.LogEnter("FilterList", "AddOrUpdateUserFilter");
			GridFilter filterExisting = null;
			// Only user filters are searched, so a GUID that matches only a system filter adds a
			// new user filter.
			foreach (GridFilter filter in m_FiltersUser)
			{
				if (filter.Guid == filterNew.Guid)
				{
					filterExisting = filter;
					break;
				}
			}
			if (filterExisting == null)
			{
				// Add new
				m_FiltersUser.Add(filterNew);
				// True means added; false means an existing filter took the new items, operator
				// and name while keeping its GUID and object.
				return true;
			}
			else
			{
				// Update
				filterExisting.FilterItems = filterNew.FilterItems;
				filterExisting.LogicalOperator = filterNew.LogicalOperator;
				filterExisting.Name = filterNew.Name;
				return false;
			}
		}

		public void ApplyQuickFilter(GridFilter quickFilter)
		{
			Trace.LogEnter("FilterList", "ApplyQuickFilter");
			QuickFilter = quickFilter;
			// The quick filter becomes the default only with at least one item; otherwise no
			// default remains.
			if ((m_QuickFilter.FilterItems != null) && (m_QuickFilter.FilterItems.Length > 0))
			{
				m_DefaultFilterGuid = m_QuickFilter.Guid;
			}
			else
			{
				m_DefaultFilterGuid = "";
			}
		}

		private void Clear()
		{
			Trace.LogEnter("FilterList", "Clear");
			// The quick filter is not reset here.
			m_DefaultFilterGuid = "";
			m_FiltersSystem.Clear();
			m_FiltersUser.Clear();
		}

		#region Serialization

		public string ToBase64()
		{
			Trace.LogEnter("FilterList", "ToBase64");
			XmlSerializer		x		= new XmlSerializer(typeof(FilterList));
			MemoryStream		s		= new MemoryStream(500);
			x.Serialize(s, this);
			s.Flush();
			// Returns the serialized XML bytes as a base64 string.
			return System.Convert.ToBase64String(s.ToArray());
		}

		public void FromBase64(string s64)
		{
			Trace.LogEnter("FilterList", "FromBase64", "{0}", s64);
			// initial clearing because it might be called several times as singleton 
			Clear();
			try
			{
				XmlSerializer		x		= new XmlSerializer(typeof(FilterList));
				MemoryStream		s		= new MemoryStream(System.Convert.FromBase64String(s64));
				// Deserialized into a temporary list and copied through the setters, so this
				// instance and its quick filter object are kept.
				FilterList newFilters = ((FilterList)x.Deserialize(s));
				SystemFilters = newFilters.SystemFilters;
				UserFilters = newFilters.UserFilters;
				QuickFilter = newFilters.QuickFilter;
				DefaultFilterGuid = newFilters.DefaultFilterGuid;
			}
			catch
			{
				// remain empty
			}
		}

		#endregion

		#endregion
	}
}
