namespace ValdeZa.SpeechExec.Common.Enums
{
    public enum ProductName
    {
        /// <summary>
        /// Values are implicit in declaration order; new names belong at the end so existing
        /// numbers stay the same.
        /// </summary>
        PDBI,
        PDSR,
        PDCO,
        PDUB,
        PDUS,
        PTBI,
        PTSR,
        PTCO,
        PTUB,
        PTUS,
        SDBI,
        STBI,
        PDDR,
        PTDR,
        /// <summary>The SpeechLive subscription, licensed through the licensing wizard.</summary>
        SpeechLive,
        /// <summary>A licence registered at the SpeechProfile licence service.</summary>
        SpeechProfile
    }
}
