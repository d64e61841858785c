/*
 * Exposes the three start-next-dictation modes OFF, AUTO and ASK_USER as a static array. It also
 * exposes them as an EnumValueCollection built from that array on the first read of
 * AllAsEnumValues. The collection is then cached in a static field, so every later read returns
 * that same instance.
 */
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.Common.Property;

namespace ValdeZa.SpeechExec.UICommon.Enums
{
    [ComVisible(false)]
    public sealed class StartNextDictationEnumItems
    {
        private static StartNextDictationEnum[] m_arrAllItems = new StartNextDictationEnum[] { StartNextDictationEnum.OFF, 
                                                                                               StartNextDictationEnum.AUTO, 
                                                                                               StartNextDictationEnum.ASK_USER };
        private static EnumValueCollection m_collAllItemsAsEnumValues = null;

        private StartNextDictationEnumItems()
        {
        }

        
        public static StartNextDictationEnum[] All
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
            // Guards against rebuilding when the collection already exists, which keeps the cached
            // instance stable for callers holding it.
            if (m_collAllItemsAsEnumValues != null)
            {
                return;
            }
            m_collAllItemsAsEnumValues = new EnumValueCollection();
            foreach (StartNextDictationEnum itemValue in All)
            {
                // The entry id is the member's integer value, and its text is the unlocalized
                // member name, such as "ASK_USER".
                m_collAllItemsAsEnumValues.Add(new EnumValue((int)itemValue, itemValue.ToString()));
            }
        }
    }
}
