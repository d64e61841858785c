using System.Collections;
using System.Linq;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>This class wraps the property configuration data for a single dictation property level for a given dictation.</summary>
    internal class DictationPropertyInformation : IDictationPropertyInformation
    {
        #region Constructor and static helper methods for adding/accessing enumerated values.

        /// <summary>
        /// This is a struct held by value, so the setters below change only this copy and not the
        /// caller's configuration record.
        /// </summary>
        private CommonDeclarations.PropertyConfigInfo m_PropertyConfigInfo;
        private IEnumDescription[] m_EnumItems;

        /// <summary>Constructor for the DictationPropertyInformation class.</summary>
        public DictationPropertyInformation(CommonDeclarations.PropertyConfigInfo oPropConfigInfo, DictationPropertyConfiguration oDictPropConfig)
        {
            m_PropertyConfigInfo = oPropConfigInfo;
            // Enumerated values require additional information that is returned by the second
            // parameter's method; hence GetEnumItems method is passed oPropConfigInfo.sIdentifier and oPropConfigInfo.sEnumIdentifier
            // to retrieve enumerated items. 
            if ((m_PropertyConfigInfo.sEnumIdentifier != null) && (m_PropertyConfigInfo.sEnumIdentifier != ""))
            {
                // If no property configuration is passed, we can't retrieve the enum items, so we must throw an exception.
                if (oDictPropConfig == null)
                {
                    var exception = new ExArgumentNull("oDictPropConfig not specified.");
                    Trace.LogError(exception);
                    throw exception;
                }
                // Items are added in the order GetEnumItems yields them, and that order is kept in
                // EnumValues.
                ArrayList alEnumItems = new ArrayList();
                foreach (DictationPropertiesConfigurationFile.SEnumInfo EnumInfo in
                    oDictPropConfig.GetEnumItems(m_PropertyConfigInfo.sIdentifier, m_PropertyConfigInfo.sEnumIdentifier))
                {
                    // Wrap the enumerated data in a EnumDescription class...
                    EnumDescription newEnumItem = new EnumDescription(EnumInfo.sItem, EnumInfo.iValue);
                    // ...then stuff it into the array of enum values...
                    alEnumItems.Add(newEnumItem);
                }
                // ...and finally convert the stored ArrayList to an array of EnumDescription
                // objects or null if none were found.
                m_EnumItems = alEnumItems.ToArray(typeof(IEnumDescription)) as IEnumDescription[];
            }
            else
            {
                // A missing or empty enum identifier means the property takes arbitrary values, so
                // EnumValues stays null.
                m_EnumItems = null;
            }
        }

        /// <summary>Get maximum value of a list of EnumDescription objects.</summary>
        protected static int GetMaxEnumValue(ref ArrayList alEnumItems)
        {
            // A null list counts as having maximum 0, so the first value assigned automatically
            // becomes 1.
            if (alEnumItems == null)
                return 0;

            // Starting at 0 means all-negative lists also report 0. For values -5 and -2 the
            // result is 0, not -2.
            var maxValue = 0;
            foreach (EnumDescription enumItem in alEnumItems)
            {
                // The cast in the foreach throws InvalidCastException if the list holds anything
                // that is not an EnumDescription.
                if (enumItem.Value > maxValue)
                    maxValue = enumItem.Value;
            }
            return maxValue;
        }

        /// <summary>Add and return new EnumDescription object to a list of EnumDescription objects if not already included.</summary>
        protected static bool AddEnumItem(ref ArrayList alEnumItems, string newItem, int value)
        {
            // Verify that the specified identifier or value is not already included in the list.
            foreach (EnumDescription enumitem in alEnumItems)
            {
                // If value is the default value for 'no value specified', ignore
                // checking for duplicate values, otherwise check for duplicate
                // values as well as identifiers. Both identifiers and values must
                // be unique (ignoring the default value specified by the caller...).
                if ((enumitem.Identifier == newItem) || (value != int.MinValue) && (enumitem.Value == value))
                {
                    // A duplicate identifier always rejects. A duplicate value rejects only when
                    // an explicit value was passed, because && binds tighter than ||.
                    return false;
                }
            }
            // If no value was specified, use (maximum value for enumerated type)+1, otherwise
            // (specified new) value of enumerated type.
            var tmpValue = (value != int.MinValue) ? value : GetMaxEnumValue(ref alEnumItems) + 1;
            // int.MinValue means "no value given". For existing values 1, 2 and 7 the new item
            // gets 8. An explicit value is used as is.
            var newEnumItem = new EnumDescription(newItem, tmpValue);
            alEnumItems.Add(newEnumItem);
            return true;
        }
        #endregion

        #region Physical property declarations of IDictationPropertyInformation

        /// <summary>Property selector for the property identifier.</summary>
        public string PropertyIdentifier
        {
            get
            {
                return m_PropertyConfigInfo.sIdentifier;
            }
            set
            {
                m_PropertyConfigInfo.sIdentifier = value;
            }
        }
        /// <summary>Property selector for the display name of the dictation property's value.</summary>
        public string DisplayName
        {
            get
            {
                return m_PropertyConfigInfo.sLabel;
            }
            set
            {
                m_PropertyConfigInfo.sLabel = value;
            }
        }
        /// <summary>Property selector for the dictation property's programmatic type.</summary>
        public enBasicTypes Type
        {
            get
            {
                return m_PropertyConfigInfo.nType;
            }
            set
            {
                m_PropertyConfigInfo.nType = value;
            }
        }
        /// <summary>Property selector for the identifier of the dictation property's enumeration type.</summary>
        public string EnumIdentifier
        {
            get
            {
                return m_PropertyConfigInfo.sEnumIdentifier;
            }
            set
            {
                m_PropertyConfigInfo.sEnumIdentifier = value;
            }
        }
        /// <summary>Property selector for the array of possible values of the dictation property's enumeration type.</summary>
        public IEnumDescription[] EnumValues
        {
            get
            {
                return m_EnumItems;
            }
            set
            {
                m_EnumItems = value;
            }
        }
        /// <summary>Property selector for the dictation property's editability for Author.</summary>
        public bool EditableByAuthor
        {
            get
            {
                return m_PropertyConfigInfo.bEditableForAuthor;
            }
            set
            {
                m_PropertyConfigInfo.bEditableForAuthor = value;
            }
        }
        /// <summary>Property selector for the dictation property's editability for Transcriptionist.</summary>
        public bool EditableByTranscriptionist
        {
            get
            {
                return m_PropertyConfigInfo.bEditableForTranscriptionist;
            }
            set
            {
                m_PropertyConfigInfo.bEditableForTranscriptionist = value;
            }
        }
        /// <summary>Property selector for the dictation property's input requirement for Author.</summary>
        public bool RequiredByAuthor
        {
            get
            {
                return m_PropertyConfigInfo.bAuthorInputRequired;
            }
            set
            {
                m_PropertyConfigInfo.bAuthorInputRequired = value;
            }
        }
        /// <summary>Property selector for the dictation property's input requirement for Transcriptionist.</summary>
        public bool RequiredByTranscriptionist
        {
            get
            {
                return m_PropertyConfigInfo.bTranscriptionistInputRequired;
            }
            set
            {
                m_PropertyConfigInfo.bTranscriptionistInputRequired = value;
            }
        }
        /// <summary>Property selector for identifying whether or not the dictation property is defined by Zentevik GALNENIA.</summary>
        public bool CustomProperty
        {
            get
            {
                return m_PropertyConfigInfo.bCustomProperty;
            }
            set
            {
                m_PropertyConfigInfo.bCustomProperty = value;
            }
        }
        /// <summary>Property selector for identifying whether or not the dictation property is to be displayed in the
        /// Windows File Explorer extended property window.</summary>
        public bool DisplayedDirectly
        {
            get
            {
                return m_PropertyConfigInfo.bDisplayedDirectly;
            }
            set
            {
                m_PropertyConfigInfo.bDisplayedDirectly = value;
            }
        }
        /// <summary>
        /// This maps straight to PropertyConfigInfo.bIsDPM2Property and adds no logic of its own.
        /// </summary>
        public bool DPM2Property
        {
            get
            {
                return m_PropertyConfigInfo.bIsDPM2Property;
            }
            set
            {
                m_PropertyConfigInfo.bIsDPM2Property = value;
            }
        }
        /// <summary>Property selector for the minimum value defined to the dictation property (property type specific).</summary>
        public double Min
        {
            get
            {
                return m_PropertyConfigInfo.dfMin;
            }
            set
            {
                m_PropertyConfigInfo.dfMin = value;
            }
        }
        /// <summary>Property selector for the maximum value defined to the dictation property (property type specific).</summary>
        public double Max
        {
            get
            {
                return m_PropertyConfigInfo.dfMax;
            }
            set
            {
                m_PropertyConfigInfo.dfMax = value;
            }
        }
        /// <summary>
        /// Property selector for the maximum string length.
        /// If not present, the int.MinValue is returned.
        /// </summary>
        public int StringMaxLength
        {
            get
            {
                // NaN in Max means no length limit. Any other Max is truncated toward zero, so
                // 80.9 gives 80.
                if (!double.IsNaN(Max))
                {
                    return ((int)Max);
                }
                else
                {
                    return int.MinValue;
                }
            }
            set
            {
                // int.MinValue is stored as NaN so that the getter gives int.MinValue back. This
                // setter also overwrites Max for numeric properties.
                Max = (value == int.MinValue) ? double.NaN : value;
            }
        }
        /// <summary>Property selector for the type of simple edit.</summary>
        public enStringEditTypes StringSimpleEdit
        {
            get
            {
                return m_PropertyConfigInfo.nStringSimpleEdit;
            }
            set
            {
                m_PropertyConfigInfo.nStringSimpleEdit = value;
            }
        }

        #endregion
    }
}
