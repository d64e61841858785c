/*
 * Answers feature questions from one DragonProductType set in the constructor. Each property
 * compares that value with specific enum members, so adding a product type means checking every
 * property here. IsDetailedUSBMicInfoSupported depends on the enum's numeric order; the others
 * test equality.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon.ProductInfo
{
    /// <summary>
    /// What the installed Dragon product supports.
    /// </summary>
    public class DragonProductInfo
    {
        public DragonProductInfo(DragonProductType dragonProduct)
        {
            DragonProduct = dragonProduct;
        }

        public DragonProductType DragonProduct { get; private set; }

        /// <summary>Dragon Medical Practice Edition 4 (EU), whose roaming profiles lie in user containers.</summary>
        public bool IsDMPE4VersionEU
        {
            get { return DragonProduct == DragonProductType.Medical_PE_4_V15 || DragonProduct == DragonProductType.Medical_PE_4_3_V15; }
        }

        /// <summary>
        /// Compares the underlying integers, so any member whose numeric value is at or above
        /// Full_DNS_V13 counts as supporting it; a new member's assigned value decides its answer.
        /// </summary>
        public bool IsDetailedUSBMicInfoSupported { get { return (int)DragonProduct >= (int)DragonProductType.Full_DNS_V13; } }

        public bool IsDragonRoamingSupported { get { return DragonProduct != DragonProductType.NONE && DragonProduct != DragonProductType.Client_SDK_V14; } }

        public bool IsManageCustomCommandsSupported { get { return DragonProduct != DragonProductType.NONE && DragonProduct != DragonProductType.Client_SDK_V14; } }

        public bool IsProfileBackupAndRestoreBySESupported { get { return DragonProduct != DragonProductType.NONE; } }
    }
}
