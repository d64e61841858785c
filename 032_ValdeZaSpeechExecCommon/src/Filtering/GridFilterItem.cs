using System;
using System.Runtime.CompilerServices;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Common.Filtering
{
#region GridFilterItem

	/// <summary>
	/// A single filter condition on a grid column.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GridFilterItem
	{
		//the filter operator for the filter 
		protected FilterOperatorEnum m_Operator;
		//the value that needs to be filtered against
		protected string m_Value;
		// this is the unique ID of the column that will be used while sending the filter condition
		protected string m_sUniqueID;
		//this is the friendly name of the column that needs to be filtered
		protected string m_sText;
		//the datatype of the item to filter
		private enGridColumnDataTypes m_Datatype = enGridColumnDataTypes.STRING;

		protected GridFilterItem()
		{
			Trace.LogEnter("GridFilterItem", "GridFilterItem");
		}
		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="sUniqueID">Unique ID of the column</param>
		/// <param name="sText">Friendly name of the column</param>
		/// <param name="Operator">Filter operator</param>
		/// <param name="sValue">Value to filter against</param>
		public GridFilterItem(string sUniqueID, string sText, FilterOperatorEnum Operator, string sValue)
		{
			Trace.LogEnter("GridFilterItem", "GridFilterItem", "{0}, {1}, {2}", sUniqueID, sText, sValue);
			m_Operator = Operator;
			Value = sValue;
			// The fields are set directly, so the null and blank checks in the UniqueID and Text
			// setters do not apply here.
			m_sUniqueID = sUniqueID;
			m_sText = sText;
		}
		/// <summary>
		/// Filter operator associated with this filter item
		/// </summary>
		public FilterOperatorEnum Operator
		{
			get{return m_Operator;}
			set{m_Operator = value;}
		}

		/// <summary>
		/// Value associated with this filter item
		/// </summary>
		public string Value
		{
			get{return m_Value;}
			set{ m_Value = value;}
		}
		/// <summary>
		/// The unique id of the filter item
		/// </summary>
		public string UniqueID
		{
			get{ return m_sUniqueID; }
			set
			{
				// A string of only whitespace counts as empty.
				if( value == null || value.Trim()=="")
				{
					throw new System.ArgumentException("UniqueID can not be null or an empty string!", "UniqueID");
				}
				m_sUniqueID = value;
			}
		}

		/// <summary>
		/// The friendly name of the filter item
		/// </summary>
		public string Text
		{
			get{ return m_sText; }
			set
			{
				if( value == null || value.Trim()=="")
				{
					throw new System.ArgumentException("Text can not be null or an empty string!", "Text");
				}
				m_sText = value;
			}
		}

		/// <summary>
		/// The datatype associated with the filter item
		/// </summary>
		public enGridColumnDataTypes Datatype
		{
			get{return m_Datatype;}
			set{m_Datatype = value;}
		}
        public static bool operator ==(GridFilterItem l, GridFilterItem r)
        {
            // Both sides are cast to Object so these null checks compare references and do not
            // call this operator again.
            if(l as Object != null && r as Object != null)
            {
                // Text is left out, so two items that differ only in friendly name are equal. The
                // strings are compared ordinally and case-sensitively.
                return l.Datatype == r.Datatype && l.Operator == r.Operator && l.UniqueID == r.UniqueID && l.Value == r.Value;
            }
            // Two nulls are equal; a null and a non-null item are not.
            return l as Object == r as Object;
        }

        public static bool operator !=(GridFilterItem l, GridFilterItem r)
        {
            return !(l == r);
        }

        /// <summary>
        /// Equals and GetHashCode keep reference identity, so value equality holds only through ==
        /// and !=.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

#endregion

}
