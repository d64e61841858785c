/*
 * Static helpers that turn enum-like values into localized text and back. A static constructor
 * builds the shared Yes/No value list once, and callers receive it through Clone(). Other members
 * look up localized names by resource key, map booleans to "1"/"0" strings, and decode a bit-flag
 * value into either a semicolon-joined text list or a list of selected IDs.
 */
using System.Text;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.Enums
{
	using ValdeZa.SpeechExec.Common.Property;
	using ValdeZa.SpeechExec.Common.Resources;
	using ValdeZa.SpeechExec.Shared;

    #region Documentation Header

    /// <summary>
    /// Helper for enum access
    /// </summary>

    #endregion
	public sealed class EnumHelper
	{
		private const string	POSTFIX_NAME = "NAME_";
		private const string	POSTFIX_DESC = "DESC_";
		private const string	PREFIX_BASICTYPES_NAME = "BASICTYPES_NAME_";

		/// <summary>
		/// The texts are read once, so the list keeps the localized strings that were current when
		/// EnumHelper was first used.
		/// </summary>
		static EnumHelper()
		{
			m_collYesNoEnumValues = new EnumValueCollection();
			m_collYesNoEnumValues.Add(new EnumValue((int)YesNoEnum.NO, getNoLocalized()));
			m_collYesNoEnumValues.Add(new EnumValue((int)YesNoEnum.YES, getYesLocalized()));
		}
		
		#region enum value list
		private static EnumValueCollection m_collYesNoEnumValues;

		public static EnumValueCollection YesNoEnumValues
		{
			get
			{
				return m_collYesNoEnumValues.Clone();
			}
		}

        public static EnumValueCollection YesNoEnumValuesWithEmptySelection
        {
            get
            {
                var collection = m_collYesNoEnumValues.Clone();
                // -1 with empty text stands for "nothing selected" and comes after No and Yes.
                collection.Add(new EnumValue(-1, ""));
                return collection;
            }
        }
        #endregion

        private static string getBasicTypesNameResId(enBasicTypes id)
		{
			// A member named X yields the resource key "BASICTYPES_NAME_X".
			return PREFIX_BASICTYPES_NAME + id.ToString();
		}

		public static string getBasicTypesLocalizedName(enBasicTypes id)
		{
			// ResourceManager.GetString returns null when no resource has that key.
			return CommonStrings.ResourceManager.GetString(getBasicTypesNameResId(id));
		}

		public static string getYesLocalized()
		{
            return CommonStrings.BOOL_YES;
		}
		public static string getTrueLocalized()
		{
            return CommonStrings.BOOL_TRUE;
		}
		public static string getNoLocalized()
		{
            return CommonStrings.BOOL_NO;
		}
		public static string getFalseLocalized()
		{
            return CommonStrings.BOOL_FALSE;
		}


		/// <summary>
		/// Only exactly "1" is true; "0", null, "true" or "01" all give false.
		/// </summary>
		public static bool getBoolFromDbString( string val ) { return val == "1"; }
		public static string getDbStringFromBool( bool val ) { return val == false ? "0" : "1"; }

		public static string createMultiEnumTextList(EnumValueCollection oEnumValueColl, IdList oSelectedIDs)
		{
			string valueString = string.Empty;
			if (oEnumValueColl == null || oSelectedIDs == null)
				return valueString;

			// The sum equals a bitwise OR only when the IDs are distinct single bits, e.g. 1, 2
			// and 8 give 11.
			int realValue = 0;
			if (oSelectedIDs.Count > 0)
			{
				foreach (ExecId oId in oSelectedIDs)
					realValue += oId.Id;
			}
			valueString = createMultiEnumTextList(oEnumValueColl, realValue);
			return valueString;
		}

		public static string createMultiEnumTextList(EnumValueCollection oEnumValueColl, int _iValue)
		{

			string valueString = string.Empty;
			// Zero means no selection and yields the empty string.
			if (oEnumValueColl == null || _iValue == 0)
				return valueString;

			StringBuilder SB = new StringBuilder(10);
			// A value of 5 matches IDs 1 and 4 but not 2; an item with ID 0 matches every nonzero
			// value.
			foreach (ValdeZa.SpeechExec.Common.Property.EnumValue item in oEnumValueColl)
			{
				//hier test die flags
				if ((item.Value.Id & _iValue) == item.Value.Id)
				{
					SB.Append(item.Text);
					SB.Append(";");
				}
			}
			if (SB.Length > 0)
			{
				// Drops the trailing separator, e.g. "Yes;No;" becomes "Yes;No".
				if (SB[SB.Length - 1] == ';')
				{
					SB.Length = SB.Length - 1;
					valueString = SB.ToString();
				}
			}

			return valueString;
		}

		public static IdList getSelectedItemsByLogicalValue(ulong logicalORValue, EnumValueCollection enumValues)
		{
			IdList idList = new IdList();

			for(int i = 0; i < enumValues.Count; i++)
			{
				EnumValue item = enumValues[i];
				// A negative ID wraps to a large uint, e.g. -1 becomes 4294967295 and matches only
				// when all its 32 low bits are set; ID 0 is always included.
				uint currentEnumValue = (uint)item.Value.Id;

				// use & operator to see if enum val id is set in logicalORValue
				if ( (currentEnumValue & logicalORValue) == currentEnumValue)
					idList.add(item.Value.Clone());
			}
			return idList;
		}
	}
}
