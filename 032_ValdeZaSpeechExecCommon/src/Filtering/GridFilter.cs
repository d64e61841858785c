using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Common.Filtering
{
	#region Documentation Header

	/// <summary>
	///  class to hold a filter 
	/// </summary>

	#endregion

	[Serializable]
	[ComVisibleAttribute(false)]
	public class GridFilter
	{
		#region Attributes
		protected GridFilterItem[]	m_filterItems;
		protected FilterLogicalOperatorEnum m_LogicalOperator;
		protected string m_Name;
		protected string m_Guid;
		#endregion

		#region Constructors

		// Default constructor for serialization
		protected GridFilter()
		{
			Trace.LogEnter("GridFilter", "GridFilter");
		}

		public GridFilter(GridFilter filter)
		{
			Trace.LogEnter("GridFilter", "GridFilter");
			// The item array is shared with the source filter, so changing an element of it
			// affects both filters.
			m_filterItems = filter.FilterItems;
			m_LogicalOperator = filter.LogicalOperator;
			m_Name = filter.Name;
			m_Guid = filter.Guid;
		}

		public GridFilter(FilterLogicalOperatorEnum logicalOperator, GridFilterItem[] filterItems, string name, string guid)
		{
			
			Trace.LogEnter("GridFilter", "GridFilter", "{0}, {1}", name, guid);
			m_filterItems = filterItems;
			m_LogicalOperator = logicalOperator;
			m_Name = name;
			m_Guid = guid;
		}
		#endregion

		#region Accessing
		/// <summary>
		/// the logical operator to be applied on th field filter (AND or OR)
		/// </summary>
		public FilterLogicalOperatorEnum LogicalOperator
		{
			get
			{
				return m_LogicalOperator;
			}
			set
			{
				m_LogicalOperator = value;
			}
		}

		/// <summary>
		/// the filter items definition
		/// </summary>
		public GridFilterItem[] FilterItems
		{
			get
			{
				return m_filterItems;
			}
			set
			{
				m_filterItems = value;
			}
		}

		/// <summary>
		/// the filter name
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		/// <summary>
		/// identifies the filter
		/// </summary>
		public string Guid
		{
			get
			{
				return m_Guid;
			}
			set
			{
				m_Guid = value;
			}
		}

		#endregion
	}
}
