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
        PTDR
    }
}
