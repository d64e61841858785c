using System;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
	/// <summary>
	/// Class for boolean dictation properties.
	/// </summary>
	internal class BoolType : DictationPropertyType
	{
		#region attributes
		protected bool m_bValue;

		/// <summary>
		/// Indicates that the property has no value.
		/// 
		/// Only relevant for write operations.
		/// </summary>
		protected bool m_bEmptyValue;

		private const string VALUE_TRUE  = "True";
		private const string VALUE_FALSE = "False";
		#endregion attributes

		#region constructors
		public BoolType()
		{
			m_bValue = false;
			m_bEmptyValue = false;
		}

		/// <summary>
		/// The empty flag stays at its default of false, so this object always writes back as
		/// "True" or "False".
		/// </summary>
		public BoolType( string sIdentifier, bool bValue )
		{
			Identifier = sIdentifier;
			m_bValue = bValue;
		}

		public BoolType( string sIdentifier, string sValue )
		{
			Identifier = sIdentifier;
			SetValueAsString( sValue );
		}
		#endregion constructors

		#region properies
		public bool Value
		{
			get{ return m_bValue; }
			set{ m_bValue = value; }
		}
		#endregion properties

		#region pulic methods
		/// <summary>
		/// Sets the value of the dictation property with the passed string depending on its certain type.
		/// </summary>
		/// <param name="sValue">String with new value.</param>
		public override void SetValueAsString( string sValue )
		{
			// An empty string marks the value as absent, so ToString gives back an empty string
			// instead of "False". Any other text must parse as a boolean, otherwise
			// Convert.ToBoolean throws.
			if (sValue == "")
      {
        m_bValue = false;
        m_bEmptyValue = true;
        return;
      }

			m_bValue = System.Convert.ToBoolean( sValue );
			m_bEmptyValue = false;
		}


		/// <summary>
		/// Gets a string with the value of the dictation property.
		/// </summary>
		/// <returns>String with value.</returns>
		public override string ToString()
		{
			// The empty flag takes precedence over the stored boolean, whose value is then false.
			if (m_bEmptyValue)
			{
				return "";
			}
			else if (m_bValue)
			{
				return VALUE_TRUE;
			}
			else
			{
				return VALUE_FALSE;
			}
		}


		/// <summary>
		/// Checks if the value of the dictation property is in its allowed range.
		/// </summary>
		/// <returns>True if value is OK.</returns>
		public override bool IsValueInRange()
		{
			// Booleans have no range restriction, so every value is accepted.
			return true;
		}


		/// <summary>
		/// Creates a valid member of the class by initializing its value as necessary.
		/// </summary>
		/// <returns>New object with valid value.</returns>
		public override object CreateValueInRange()
		{
			return Clone();
		}


		/// <summary>
		/// Create an exact copy of the actual object.
		/// </summary>
		/// <returns>Copy of the actual object.</returns>
		public override System.Object Clone()
		{
			// The copy carries the identifier and boolean value through the bool constructor.
			BoolType copy = new BoolType( String.Copy( this.m_sIdentifier ), this.m_bValue );
			copy.m_bEmptyValue = this.m_bEmptyValue;
			return copy;
		}
		#endregion public methods
	}
}
