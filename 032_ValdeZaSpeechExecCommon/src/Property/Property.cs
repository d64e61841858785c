/*
 * Describes one named, typed property whose text Value is read according to Type. For plain types
 * the text is stored as it is. For ENUM it maps to a single selected id, and for MULTIENUM it is
 * the bitwise OR of the selected ids. The selection is an IdList kept beside the EnumValues
 * collection of choices, and both are created by the id-only constructor. Every other constructor
 * chains to that one. Clone copies the object memberwise and then clones the choice list and the
 * selection, so the copy does not share them.
 */
using System;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Enums;


namespace ValdeZa.SpeechExec.Common.Property
{
    /// <summary>
    /// Summary description for Property.
    /// </summary>
    public class Property
    {
        private String m_sUniqueID;
        private string m_sName;
        private string m_sDescription;
        private bool m_bEditable;
        private bool m_bEditableEnum;
        private bool m_bRequired;
        private EnumValueCollection m_EnumValues;
        /// <summary>
        /// Holds the ids chosen from EnumValues; the ENUM branch of the Value setter adds at most
        /// one, but SetSelectedEnumItems can store any number.
        /// </summary>
        private IdList m_oSelectedIDs;
        /// <summary>
        /// Min and Max default to int.MinValue and int.MaxValue from the id-only constructor,
        /// stored as double.
        /// </summary>
        private double m_iIntMin;
        private double m_iIntMax;
        private enStringEditTypes m_StringSimpleEdit;
        private bool m_bIsCombineableEnumValues;
        private bool m_bSpecialEditing = false;
        private bool m_bFutureOnly = false;
        private int m_iTabIndex = 0;
        private bool m_bChecked;
        private bool m_bValuesConflict = false;

        public Property(string sUniqueID, enBasicTypes type)
            : this(sUniqueID, "", type)
        {
        }

        public Property(string sUniqueID, string sName, enBasicTypes type)
            : this(sUniqueID, sName)
        {
            Type = type;
        }
        /// <summary>
        /// These initializers run before any constructor body, so Type is STRING until a
        /// constructor or caller changes it.
        /// </summary>
        private string m_sValue = string.Empty;
        private enBasicTypes m_Type = enBasicTypes.STRING;
        private bool m_bFileViewable = true;
        private string m_sFileBrowseFilter = "";
        /// <summary>
        /// Default length limit; the StringMaxLength setter falls back to this same 255 for zero or
        /// negative input.
        /// </summary>
        private int m_iStringMaxLength = 255;
    
        public Property(string sUniqueID)
        {
            m_EnumValues = new EnumValueCollection(); //per default present even if is not used
            m_oSelectedIDs = new IdList();//per default present even if is not used
            m_iIntMin = int.MinValue;
            m_iIntMax = int.MaxValue;
            // Goes through the validating setter, so an empty or whitespace id throws
            // ExArgumentNull here, and a null id fails inside Trim.
            UniqueID = sUniqueID;
        }

        public Property(string sUniqueID, string sName)
            : this(sUniqueID)
        {
            Name = sName;
        }

        public Property(string sUniqueID, string sName, string sDesc, string sValue)
            : this(sUniqueID, sName)
        {
            Description = sDesc;
            // Type is still STRING at this point, so the value is stored as plain text and is not
            // read as an enum id even if Type is changed later.
            Value = sValue;
        }
        public Property(string sUniqueID, string sName, string sValue)
            : this(sUniqueID, sName)
        {
            Value = sValue;
        }

        public Property(string sUniqueID, string sName, string sDesc, string sValue, bool bEditable)
            : this(sUniqueID, sName, sDesc, sValue)
        {
            // Set after Value, and directly on the field.
            m_bEditable = bEditable;
        }

        #region SpeechCommander stuff
        public bool Checked
        {
            get
            {
                return m_bChecked;
            }

            set
            {
                m_bChecked = value;
            }
        }

        public int TabIndex
        {
            get
            {
                return m_iTabIndex;
            }

            set
            {
                m_iTabIndex = value;
            }
        }

        public bool FutureOnly
        {
            get
            {
                return m_bFutureOnly;
            }

            set
            {
                m_bFutureOnly = value;
            }
        }

        #endregion



        public string UniqueID
        {
            get { return m_sUniqueID; }
            set
            {
                // "  " is rejected, while " a " is accepted and stored untrimmed.
                if (value.Trim() != string.Empty)
                {
                    m_sUniqueID = value;
                }
                else
                {
                    throw new ExArgumentNull("UniqueID cannot be an empty string!");
                }
            }
        }

        public string Name
        {
            get { return m_sName; }
            set
            {
                m_sName = value;
            }
        }

        public string Description
        {
            get { return m_sDescription; }
            set { m_sDescription = value; }
        }

        public string Value
        {
            // For MULTIENUM, ids 1 and 4 give "5". For ENUM, the first selected id is returned as
            // text. With nothing selected, the stored free text is returned when EditableEnum is
            // set, and an empty string otherwise. Other types return the stored text.
            get
            {
                if (Property.IsPropertyAnEnum(this))
                {
                    if (Type == enBasicTypes.MULTIENUM)
                    {
                        // This check throws even though the result is built only from the selected
                        // ids.
                        if (m_EnumValues.Count == 0)
                            throw new ExArgumentOutOfRange("EnumValues must be filled before getting Value property!");

                        return GetLogicalValueBySelectedItems(m_oSelectedIDs).ToString();
                    }
                    else
                    {
                        if (m_oSelectedIDs.Count > 0)
                            return m_oSelectedIDs[0].Id.ToString();
                        else
                            if (EditableEnum == true)
                            return m_sValue;
                        else
                            return string.Empty;
                    }
                }
                else
                    return m_sValue;
            }
            set
            {
                // Every enum branch clears the old selection first, so a failed parse leaves
                // nothing selected.
                if (Property.IsPropertyAnEnum(this))
                {
                    if (m_Type == enBasicTypes.MULTIENUM)
                    {
                        if (m_EnumValues.Count == 0)
                            throw new ExArgumentOutOfRange("EnumValues must be filled before setting Value property!");
                        m_oSelectedIDs.Clear();
                        // Null or empty text leaves the selection empty, and a non-numeric value
                        // makes Convert.ToUInt64 throw FormatException.
                        if ((value != null) && (value != String.Empty))
                            SetSelectedItemsByLogicalValue(Convert.ToUInt64(value.Trim()));
                    }
                    else
                    {
                        m_oSelectedIDs.Clear();
                        m_sValue = string.Empty;
                        // With EditableEnum set, a quoted value such as "\"free\"" is kept as free
                        // text with no id selected.
                        if (EditableEnum == true && value.StartsWith("\"") && value.EndsWith("\""))
                        {
                            m_sValue = value;
                            return;
                        }
                        if ((value != null) && (value != String.Empty))
                        {
                            try
                            {
                                // The parsed id is not checked against EnumValues, so "7" selects
                                // id 7 even when no choice has that id; parse errors are rethrown
                                // as ExArgument with the original exception inside.
                                m_oSelectedIDs.add(new ExecId(Convert.ToInt32(value.Trim())));
                            }
                            catch (Exception e)
                            {
                                throw new ExArgument(e.Message, e);
                            }
                        }
                    }
                }
                else
                    m_sValue = value;

            }
        }

        /// <summary>
        /// ORs each Id, cast to uint, into the result; ids 2 and 8 give 10, and an empty list gives
        /// 0.
        /// </summary>
        private ulong GetLogicalValueBySelectedItems(IdList oSelectedIDs)
        {
            ulong iValue = 0;

            if (oSelectedIDs.Count > 0)
            {
                for (int i = 0; i < oSelectedIDs.Count; i++)
                {
                    iValue = iValue | (uint)oSelectedIDs[i].Id;
                }
            }

            return iValue;
        }

        private void SetSelectedItemsByLogicalValue(UInt64 iLogicalORValue)
        {
            // Replaces the selection list with the one EnumHelper builds from the number and the
            // choices, instead of filling the list cleared by the setter.
            m_oSelectedIDs = EnumHelper.getSelectedItemsByLogicalValue(iLogicalORValue, m_EnumValues);
        }

        public int StringMaxLength
        {
            get
            {
                // Non-STRING types always report 0, whatever limit was stored.
                if (m_Type == enBasicTypes.STRING)
                    return m_iStringMaxLength;
                else
                    return 0;
            }

            set { m_iStringMaxLength = value > 0 ? value : 255; }
        }

        public double Max
        {
            get { return m_iIntMax; }
            set { m_iIntMax = value; }
        }

        public double Min
        {
            get { return m_iIntMin; }
            set { m_iIntMin = value; }
        }

        public Shared.enBasicTypes Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public bool Editable
        {
            get { return m_bEditable; }
            set { m_bEditable = value; }
        }

        public bool EditableEnum
        {
            get { return m_bEditableEnum; }
            set { m_bEditableEnum = value; }
        }

        public bool SpecialEditing
        {
            get { return m_bSpecialEditing; }
            set { m_bSpecialEditing = value; }
        }

        public bool FileViewable
        {
            get { return m_bFileViewable; }
            set { m_bFileViewable = value; }
        }

        public string FileBrowseFilter
        {
            get { return m_sFileBrowseFilter; }
            set { m_sFileBrowseFilter = value; }
        }

        public bool Required
        {
            get { return m_bRequired; }
            set { m_bRequired = value; }
        }

        public EnumValueCollection EnumValues
        {
            get { return m_EnumValues; }
            set { m_EnumValues = value; }
        }

        public bool IsCombineableEnumValues
        {
            get { return m_bIsCombineableEnumValues; }
            set { m_bIsCombineableEnumValues = value; }
        }

        public enStringEditTypes StringSimpleEdit
        {
            get { return m_StringSimpleEdit; }
            set { m_StringSimpleEdit = value; }
        }

        public bool ValuesConflict
        {
            get { return m_bValuesConflict; }
            set { m_bValuesConflict = value; }
        }

        public void SetSelectedEnumItems(IdList oSelectedIDs)
        {
            // Stores what the passed list's clone call returns, with no check against Type or
            // EnumValues.
            m_oSelectedIDs = oSelectedIDs.clone();
        }

        /// <summary>
        /// For ENUM and MULTIENUM the live selection list is returned, so changes made to it change
        /// this property's selection; any other type throws ExArgument.
        /// </summary>
        public IdList SelectedEnumIDs
        {
            get
            {
                switch (Type)
                {
                    case enBasicTypes.ENUM:
                        return GetSelectedNormalEnumID();
                    case enBasicTypes.MULTIENUM:
                        return GetSelectedMultiEnumIDs();
                    default:
                        throw new ExArgument("This function call is invalid for types other than ENUM or MULTIENUM!");
                }
            }
        }

        /// <summary>
        /// Returns a new collection that holds the matching EnumValue instances themselves, not
        /// clones.
        /// </summary>
        public EnumValueCollection GetSelectedEnumValues()
        {
            switch (Type)
            {
                case enBasicTypes.ENUM:
                    return GetSelectedNormalEnumValue();
                case enBasicTypes.MULTIENUM:
                    return this.GetSelectedMultiEnumValues();
                default:
                    throw new ExArgument("This function call is invalid for types other than ENUM or MULTIENUM!");
            }
        }

        private EnumValueCollection GetSelectedMultiEnumValues()
        {
            EnumValueCollection retval = new EnumValueCollection();
            if (m_oSelectedIDs != null)
            {
                EnumValue item;
                ExecId id;
                for (int i = 0; i < m_oSelectedIDs.Count; i++)
                {
                    id = m_oSelectedIDs[i];
                    // Ids without a matching choice are skipped, so the result can have fewer
                    // items than the selection.
                    item = m_EnumValues.GetItemToValue(id);
                    if (item != null)
                    {
                        retval.Add(item);
                    }
                }
            }
            return retval;
        }

        private IdList GetSelectedMultiEnumIDs()
        {
            return m_oSelectedIDs;
        }

        private EnumValueCollection GetSelectedNormalEnumValue()
        {
            EnumValueCollection retval = new EnumValueCollection();
            // Yields an empty collection unless exactly one id is selected.
            if (m_oSelectedIDs != null && m_oSelectedIDs.Count == 1)
            {
                EnumValue item = m_EnumValues.GetItemToValue(m_oSelectedIDs[0]);
                if (item != null)
                    retval.Add(item);
            }
            return retval;
        }

        private IdList GetSelectedNormalEnumID()
        {
            IdList selIDs = new IdList();
            if (m_oSelectedIDs != null)
            {
                selIDs = m_oSelectedIDs;
            }
            return selIDs;
        }

        public static bool IsPropertyAnEnum(Property oAttr)
        {
            return (oAttr.Type == enBasicTypes.ENUM || oAttr.Type == enBasicTypes.MULTIENUM);
        }

        #region Cloneable Members
        public Property Clone()
        {
            // MemberwiseClone shares every reference field, so the collections are replaced next.
            Property oClone = (Property)MemberwiseClone();
            // A null EnumValues, which the setter allows, is left null in the clone.
            if (EnumValues != null)
                oClone.EnumValues = EnumValues.Clone();
            oClone.m_oSelectedIDs = m_oSelectedIDs.clone(); // must be done!
            return oClone;
        }
        #endregion
    }
}
