namespace ValdeZa.SpeechExec.UICommon.Enums
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM ports enum
    /// </summary>
    [ComVisible(false)]
    public enum COMPortsEnum 
    {
        /// <summary>
        ///  com1
        /// </summary>
        COM1 = 1,
        
        /// <summary>
        /// com2
        /// </summary>
        COM2 = 2,
    };
}
