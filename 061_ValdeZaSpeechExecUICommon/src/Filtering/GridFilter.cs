/*
 * Holds a named, serializable grid filter: an array of GridFilterItem conditions joined by one
 * logical operator, plus a name and a Guid string. The class does not evaluate the items. Each
 * field is only read or replaced through its matching property.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    [Serializable]
    [ComVisible(false)]
    public class GridFilter
    {
        protected GridFilterItem[] m_filterItems;
        protected FilterLogicalOperatorEnum m_LogicalOperator;
        protected String m_Name;
        protected String m_Guid;

        /// <summary>
        /// Leaves every field null or at its default value. Being protected, it can only be called
        /// from derived types.
        /// </summary>
        protected GridFilter() 
        { 
            Trace.LogEnter("GridFilter", "GridFilter");
        }

        public GridFilter(GridFilter filter)
        {
            Trace.LogEnter("GridFilter", "GridFilter");

            // Copies references only, so the new filter shares the same GridFilterItem array.
            // Replacing an element through either filter is seen by both.
            m_filterItems = filter.FilterItems;
            m_LogicalOperator = filter.LogicalOperator;
            m_Name = filter.Name;
            m_Guid = filter.Guid;
        }

        public GridFilter(FilterLogicalOperatorEnum logicalOperator, GridFilterItem[] filterItems, String name, String guid)
        {
            Trace.LogEnter("GridFilter", "GridFilter", "{0}, {1}", new object[] { name, guid });
            m_filterItems = filterItems;
            m_LogicalOperator = logicalOperator;
            m_Name = name;
            m_Guid = guid;
        }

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

        public String Name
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

        public String Guid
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
    }
}
