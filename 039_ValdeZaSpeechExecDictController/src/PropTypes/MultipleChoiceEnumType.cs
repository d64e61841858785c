using System;
using System.Collections;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles dictation property values with several items chosen from an enumeration.
    /// </summary>
    internal class MultipleChoiceEnumType : DictationPropertyType
    {
        /// <summary>
        /// This separator is used both when parsing the text form and when writing it.
        /// </summary>
        public const char ITEM_SEPARATOR = ',';

        // enumeration list
        private string m_sEnumIdentifier;
        // separator of the items in the string form
        private char m_cSeparator;
        // selected items
        private ArrayList m_aiValues;

        #region Public methods

        /// <summary>
        /// Constructor of the multiple choice enumeration type.
        /// </summary>
        public MultipleChoiceEnumType()
        {
            m_sEnumIdentifier = "";
            m_aiValues = new ArrayList();
            m_cSeparator = ITEM_SEPARATOR;
        }

        /// <summary>
        /// Constructor of the multiple choice enumeration type.
        /// Sets the selected items from the given string parameter.
        /// </summary>
        public MultipleChoiceEnumType(string sEnumIdentifier, string sIdentifier, string sValue)
        {
            m_aiValues = new ArrayList();
            m_sEnumIdentifier = sEnumIdentifier;
            m_cSeparator = ITEM_SEPARATOR;
            Identifier = sIdentifier;
            SetValueAsString(sValue);
        }

        /// <summary>
        /// Constructor of the multiple choice enumeration type.
        /// Sets the selected items from the given array.
        /// </summary>
        public MultipleChoiceEnumType(string sEnumIdentifier, string sIdentifier, int[] aiValues)
        {
            m_aiValues = new ArrayList();
            m_sEnumIdentifier = sEnumIdentifier;
            m_cSeparator = ITEM_SEPARATOR;
            Identifier = sIdentifier;
            // A null array leaves the selection empty instead of throwing in the Value setter.
            if (aiValues != null)
            {
                Value = aiValues;
            }
        }

        /// <summary>
        /// Returns the selected items.
        /// </summary>
        public int[] GetSelectedItems()
        {
            if (m_aiValues == null)
            {
                m_aiValues = new ArrayList();
            }
            // The ArrayList holds boxed ints; ToArray(typeof(int)) throws if any other type is in
            // it.
            return (int[])m_aiValues.ToArray(typeof(int));
        }

        #endregion


        #region Public properties
        /// <summary>
        /// Get or set the separator of the items.
        /// </summary>
        public char Separator
        {
            get { return m_cSeparator; }
            set { m_cSeparator = value; }
        }

        /// <summary>
        /// Get or set the name of the enumeration list.
        /// </summary>
        public string EnumIdentifier
        {
            get { return m_sEnumIdentifier; }
            set { m_sEnumIdentifier = value; }
        }

        /// <summary>
        /// Get the selected items or add items to the selection.
        /// </summary>
        public int[] Value
        {
            get
            {
                if (m_aiValues == null)
                {
                    m_aiValues = new ArrayList();
                }
                return (int[])m_aiValues.ToArray(typeof(int));
            }
            set
            {
                if (m_aiValues == null)
                {
                    m_aiValues = new ArrayList();
                }
                // The setter appends to the current selection and does not replace it. Assigning
                // the same items twice duplicates them.
                foreach (int iItem in value)
                {
                    m_aiValues.Add(iItem);
                }
            }
        }
        #endregion

        #region Public function (DictationPropertyType interface)

        /// <summary>
        /// Sets the selected items from the given separated string.
        /// </summary>
        public override void SetValueAsString(string sValue)
        {
            if (m_aiValues == null)
            {
                m_aiValues = new ArrayList();
            }
            // Parsing replaces the whole selection.
            m_aiValues.Clear();

            string sItem = "";
            // "1,,3" throws, because the empty item between the separators fails Convert.ToInt32.
            // A trailing separator is tolerated, since the last empty item is skipped. Null input
            // throws in the foreach.
            foreach (char cChar in sValue)
            {
                if (cChar == m_cSeparator)
                {
                    m_aiValues.Add(Convert.ToInt32(sItem));
                    sItem = "";
                }
                else
                {
                    sItem += cChar.ToString();
                }
            }
            // The final item has no separator after it and is added here; empty input leaves the
            // selection empty.
            if (sItem.Length > 0)
            {
                m_aiValues.Add(Convert.ToInt32(sItem));
            }
        }

        /// <summary>
        /// Returns the selected items as a separated string.
        /// </summary>
        public override string ToString()
        {
            if (m_aiValues == null)
            {
                m_aiValues = new ArrayList();
            }

            string sResult = "";
            for (int i = 0; i < m_aiValues.Count; i++)
            {
                // The separator goes only between items, so { 1, 2, 3 } gives "1,2,3" and an empty
                // list gives "".
                if (i > 0)
                {
                    sResult += m_cSeparator.ToString();
                }
                sResult += m_aiValues[i].ToString();
            }
            return sResult;
        }

        /// <summary>
        /// Returns true if the value is within the given range.
        /// </summary>
        public override bool IsValueInRange()
        {
            return true;
        }

        /// <summary>
        /// Create the closest value to the given value within the given range.
        /// </summary>
        public override object CreateValueInRange()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the copy of the instance.
        /// </summary>
        public override object Clone()
        {
            if (m_aiValues == null)
            {
                m_aiValues = new ArrayList();
            }
            // A custom Separator is not carried into the clone, which gets the default separator.
            return new MultipleChoiceEnumType(String.Copy(m_sEnumIdentifier), String.Copy(m_sIdentifier),
                (int[])m_aiValues.ToArray(typeof(int)));
        }

        #endregion
    }
}
