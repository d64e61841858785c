using System;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Property;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Describes one grid column: its id, caption, data type, allowed enum values, selected enum
	/// ids and whether it is shown.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GridColumn
	{
		private string			m_Text;
		private string			m_UniqueID;
		private string			m_Description;
		/// <summary>
		/// Stays UNKNOWN until a caller sets a type.
		/// </summary>
		private enGridColumnDataTypes m_Datatype = enGridColumnDataTypes.UNKNOWN;
		private EnumValueCollection m_collEnumValues;
		private bool			m_Visible = true;
		/// <summary>
		/// Starts as an empty list rather than null; the setter can still store null.
		/// </summary>
		private IdList			m_SelectedEnumIDs = new IdList();
		
		/// <summary>
		/// UniqueID must be assigned before Text, because an empty Text falls back to the id.
		/// </summary>
		public GridColumn (string UniqueID, string Text)
		{
			Trace.LogEnter("GridColumn","GridColumn","{0}, {1}", new object[]{UniqueID, Text});
			this.UniqueID = UniqueID;
			this.Text = Text;
		} // public GridColumn

		/// <summary>
		/// Property for storing content of UniqueID.
		/// </summary>
		public string UniqueID
		{
			get
			{
				return m_UniqueID;
			} // get
			// Rejects null, empty and whitespace-only ids, so every column has a usable lookup
			// key.
			set
			{
				if (value == null || value.Trim() == "")
				{
					throw new ArgumentException("UniqueID can not be null " +
					                            "or an empty string!", "UniqueID");
				} // if (value ==...
				m_UniqueID = value;
			} // set
		} // public string UniqueID

		/// <summary>
		/// Property for storing content of Text.
		/// </summary>
		public string Text
		{
			get
			{
				return m_Text;
			} // get
			// A null or blank caption is replaced by the current UniqueID, so Text is never empty
			// once the id is set.
			set
			{
				m_Text = (value == null || value.Trim() == "") ? m_UniqueID : value;
			} // set
		} // public string Text

		/// <summary>
		/// Property for storing content of the Description.
		/// </summary>
		public string Description
		{
			get
			{
				return m_Description;
			} // get
			set
			{
				m_Description = value;
			} // set
		} // public string Description

		/// <summary>
		/// Property for storing content of Datatype.
		/// </summary>
		public enGridColumnDataTypes Datatype
		{
			get
			{
				return m_Datatype;
			} // get
			set
			{
				m_Datatype = value;
			} // set
		} // public enGridColumnDataTypes Datatype

		/// <summary>
		/// Property for storing content of EnumValues.
		/// </summary>
		public EnumValueCollection EnumValues
		{
			get
			{
				return m_collEnumValues;
			} // get
			set
			{
				m_collEnumValues = value;
			} // set
		} // public EnumValueCollection EnumValues

		/// <summary>
		/// Property for storing content of SelectedEnumIDs.
		/// </summary>
		public IdList SelectedEnumIDs
		{
			get
			{
				return m_SelectedEnumIDs;
			} // get
			set
			{
				m_SelectedEnumIDs = value;
			} // set
		} // public IdList SelectedEnumIDs

		/// <summary>
		/// Property for storing content of Visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				return m_Visible;
			} // get
			set
			{
				m_Visible = value;
			} // set
		} // public bool Visible

		/// <summary>
		/// Returns the caption, so lists and combo boxes that show the column display its Text.
		/// </summary>
		public override string ToString ()
		{
			return Text;
		} // public override string ToString
	} // public class GridColumn
} // namespace ValdeZa.SpeechExec.UICommon.Filtering
