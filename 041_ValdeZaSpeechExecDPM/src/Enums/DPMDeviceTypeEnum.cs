using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Common.Property;


namespace ValdeZa.SpeechExec.DPM.Enums
{
    /// <summary>
    /// DPM enum for use with controls.
    /// </summary>
    [ComVisible(false)]
    public sealed class DPMDeviceTypeEnum
    {
        private const string DPM_DEVTYPE_ITEM_PREFIX = "DPM_DEVTYPE_ITEM_";

        #region Private fields
        //- Private instance data ---------------------
        private enDpmDeviceType m_dpmDeviceType;
        private string m_sText = "";
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DPMDeviceTypeEnum class.
        /// </summary>
        public DPMDeviceTypeEnum(enDpmDeviceType dpmDeviceType)
        {
            this.m_dpmDeviceType = dpmDeviceType;
            // The display text is resolved once at construction, so a later culture change is not
            // reflected.
            this.m_sText = DPMDeviceTypeEnum.getItemText(dpmDeviceType);
        }
        #endregion //constructors

        #region -- Item properties --------------------------------------------------
        /// <summary>Device type value.</summary>
        public enDpmDeviceType DPMDeviceType
        {
            get
            {
                return this.m_dpmDeviceType;
            }
        }

        /// <summary>Text for the item.</summary>
        public string Text
        {
            get
            {
                return this.m_sText;
            }
        }
        #endregion Item properties

        /// <summary>Text to display for the item.</summary>
        public override string ToString()
        {
            return this.Text;
        }

        /// <summary>
        /// Get item-ressource of DPM type.
        /// </summary>
        /// <returns></returns>
        public static string getItemText(enDpmDeviceType dpmDeviceType)
        {
            // The resource key is the prefix plus the enum name, e.g.
            // "DPM_DEVTYPE_ITEM_DPM4_8000"; a missing resource gives null.
            return UICommonStrings.ResourceManager.GetString(DPMDeviceTypeEnum.DPM_DEVTYPE_ITEM_PREFIX + dpmDeviceType.ToString());
        }

        /// <summary>The same for the control's device type, which shares its values.</summary>
        public static string getItemText(PIA.DpmCtrlLib.dpmDeviceType dpmDeviceType)
        {
            return getItemText((enDpmDeviceType)dpmDeviceType);
        }

    } //DPMDeviceTypeEnum

    /// <summary>
    /// Collection for device type items.
    /// </summary>
    public sealed class DPMDeviceTypeEnumItems
    {
        #region Private fields
        //- Private instance data ---------------------

        // Contains all supported device types
        private static DPMDeviceTypeEnum[] _arrAllSupportedItems = new DPMDeviceTypeEnum[]
        {
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM4_8000),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM4_8200),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM4_8500),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM4_7000),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM4_7200),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM4_6000),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM3_9375_SemiPro),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM3_9380),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM3_9500),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM3_9520), 
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM3_955),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM3_9600),
            new DPMDeviceTypeEnum(enDpmDeviceType.DPM3_9620)
        };

        /// <summary>
        /// Built lazily on first access; the static array above is built on type load, so its texts
        /// use the culture current at that time.
        /// </summary>
        private static EnumValueCollection _collAllSupportedItemsAsEnumValues = null;
        #endregion

        #region Constructors private
        /// <summary>
        /// Initializes no new instance of the DPMDeviceTypeEnumItems class.
        /// </summary>
        private DPMDeviceTypeEnumItems()
        {
        }
        #endregion //constructors

        /// <summary>
        /// Get all supported device types as <see cref="EnumValueCollection"/>.
        /// </summary>
        public static EnumValueCollection AllSupportedAsEnumValues
        {
            get
            {
                // The lazy initialisation has no locking, so it expects to be used from the UI
                // thread.
                if (_collAllSupportedItemsAsEnumValues == null)
                    initAllSupportedItemsColl();

                return _collAllSupportedItemsAsEnumValues;
            }
        }

        #region -- private functions ----------------------------------------
        /// <summary>
        /// Initializes the collection of supported device types.
        /// </summary>
        private static void initAllSupportedItemsColl()
        {
            if (_collAllSupportedItemsAsEnumValues != null)
                return;

            _collAllSupportedItemsAsEnumValues = new EnumValueCollection();

            // Order follows the array, so display order is changed by reordering the array.
            foreach (DPMDeviceTypeEnum dPMDeviceTypeEnum in _arrAllSupportedItems)
                _collAllSupportedItemsAsEnumValues.Add(new EnumValue((int)dPMDeviceTypeEnum.DPMDeviceType, dPMDeviceTypeEnum.Text));
        }
        #endregion private functions
    } //DPMDeviceTypeEnumItems
}
