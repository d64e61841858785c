/*
 * Lists the three choices NEVER, BEGIN_OF_DICTATION and END_OF_DICTATION as a static array. It
 * also turns them into an EnumValueCollection of id and name pairs. The collection is built lazily
 * on the first read of AllAsEnumValues and kept in a static field for every later read.
 */
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.Common.Property;

namespace ValdeZa.SpeechExec.UICommon.Enums
{
    [ComVisible(false)]
    public sealed class DisplayDictationPropertiesEnumItems
    {
        private static DisplayDictationPropertiesEnum[] m_arrAllItems = new DisplayDictationPropertiesEnum[] { DisplayDictationPropertiesEnum.NEVER,
                                                                                                               DisplayDictationPropertiesEnum.BEGIN_OF_DICTATION,
                                                                                                               DisplayDictationPropertiesEnum.END_OF_DICTATION};
        private static EnumValueCollection m_collAllItemsAsEnumValues = null;

        private DisplayDictationPropertiesEnumItems()
        {
        }

        
        public static DisplayDictationPropertiesEnum[] All
        {
            get { return m_arrAllItems; }
        }
        public static EnumValueCollection AllAsEnumValues
        {
            get
            {
                if (m_collAllItemsAsEnumValues == null)
                {
                    initAllItemsColl();
                }
                return m_collAllItemsAsEnumValues;
            }
        }

        private static void initAllItemsColl()
        {
            // A repeat call returns here, so a collection that is already built is not replaced.
            if (m_collAllItemsAsEnumValues != null)
            {
                return;
            }
            m_collAllItemsAsEnumValues = new EnumValueCollection();
            // Walks All, not the enum type, so only the listed members appear, in array order.
            foreach (DisplayDictationPropertiesEnum itemValue in All)
            {
                // The integer cast becomes the entry id, and ToString gives the raw member name,
                // such as "NEVER", as its text.
                m_collAllItemsAsEnumValues.Add(new EnumValue((int)itemValue, itemValue.ToString()));
            }
        }
    }
}
