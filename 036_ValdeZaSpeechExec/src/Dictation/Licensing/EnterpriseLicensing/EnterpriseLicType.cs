namespace ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing
{
    /// <summary>
    /// License type.
    /// </summary>
    public enum EnterpriseLicType
    {
        /// <summary>
        /// An "Enterprise SpeechExec Dictate" license is enabled by a valid SEE dongle
        /// along with other "contents" in a license file.
        /// Note that ELM sets a content license type by a number like 1 for the Dictate license feature.
        /// </summary>
        EnterpriseDictate = 1,

        /// <summary>
        /// An "Enterprise SpeechExec Transcribe" license is enabled by a valid SEE dongle
        /// along with other "contents" in a license file
        /// Note that ELM sets a content license type by a number like 2 for the Transcribe license feature.
        /// </summary>
        EnterpriseTranscribe = 2,

        /// <summary>
        /// CAL types have no documentation; values 5 and 6 are unused.
        /// </summary>
        SpeechMagicCALForSEE = 3,
        
        EmisCALForSEE = 4,
        
        NuanceSpeechKitSRCAL = 7,

        /// <summary>
        /// An Enterprise Manager license is enabled along with other "contents" in a license file but not a SEE dongle.
        /// Additionally, its license file can be read by external clients if specific serial number is set.
        /// </summary>
        EnterpriseManager = 100,

        /// <summary>
        /// Values are not in declaration order, so anything relying on sequence must sort by value.
        /// </summary>
        Universal = 1000,
        
        /// <summary>
        /// A license for SpeechExec SDK version 8.3 and newer
        /// </summary>
        SDK = 200,

        /// <summary>
        /// The 100 series covers server components, next to EnterpriseManager.
        /// </summary>
        WebDirector = 101,

        WorkflowManager = 102,

        StatisticsCAL = 103,

        /// <summary>
        /// The 200 series follows SDK, which is 200.
        /// </summary>
        MobileServer = 201,
        
        MobileServerUserCAL = 202
    }
}
