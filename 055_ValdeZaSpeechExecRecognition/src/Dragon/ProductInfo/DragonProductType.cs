namespace ValdeZa.SpeechExec.Recognition.Dragon.ProductInfo
{
    /// <summary>
    /// An OEM can sell 3 types of products:
    ///  - Medical PE: Allows ONLY Medical-related dictations.
    ///  - Full DNS: Has a list of commands that allow a profile to be switcheable between a Medical-specific dictation profile and a Legalspecific dictation profile. A law firm can buy 1 of this product and switch between several profiles. 
    ///  - Client SDK: A version created for blackbox dictations. It cant submit to cloud.
    /// </summary>
    public enum DragonProductType
    {
        /// <summary>For one reason or another, No product was identified/found.</summary>
        NONE = 0,

        /// <summary>Dragon Naturally Speaking V12 Full product</summary>
        Full_DNS_V12 = 12,

        /// <summary>
        /// The V12 and later values are the major version numbers, with 155, 157 and 160 for the
        /// point releases. Medical and SDK products use the 100 and 200 ranges, so each value stays
        /// unique.
        /// </summary>
        Full_DNS_V13 = 13,

        Full_DNS_V14 = 14,

        Full_DNS_V15 = 15,

        Full_DNS_V15_5 = 155,

        Full_DNS_V15_7 = 157,

        Full_DNS_V16_0 = 160,

        Medical_PE_V13 = 113,

        Medical_PE_4_V15 = 114,

        Medical_PE_4_3_V15 = 115,

        Client_SDK_V14 = 214,

        DRAGON_MEDICAL_ONE
    }
    
}
