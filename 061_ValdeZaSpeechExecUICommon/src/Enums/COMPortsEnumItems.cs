/*
 * Offers the fixed pair of COM port values COM1 and COM2, both as a raw array and as an
 * EnumValueCollection. The collection is built only when first requested and then cached in a
 * static field, so later reads return the same instance.
 */
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.Common.Property;

namespace ValdeZa.SpeechExec.UICommon.Enums
{
    [ComVisible(false)]
    public sealed class COMPortsEnumItems
    {
        private static COMPortsEnum[] m_arrAllItems = new COMPortsEnum[] { COMPortsEnum.COM1,
                                                                           COMPortsEnum.COM2 };
        private static EnumValueCollection m_collAllItemsAsEnumValues = null;

        private COMPortsEnumItems()
        {
        }

        
        /// <summary>
        /// Returns the shared static array itself, so writing into it changes All and any
        /// collection built after that.
        /// </summary>
        public static COMPortsEnum[] All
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
            if (m_collAllItemsAsEnumValues != null)
            {
                return;
            }
            m_collAllItemsAsEnumValues = new EnumValueCollection();
            foreach (COMPortsEnum itemValue in All)
            {
                // Display text is the enum's ToString name, not a localized string, and entries
                // follow the array's order.
                m_collAllItemsAsEnumValues.Add(new EnumValue((int)itemValue, itemValue.ToString()));
            }
        }
    }
}
