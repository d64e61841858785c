namespace ValdeZa.SpeechExec.UICommon.Controls
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate definition
    /// </summary>
    [ComVisible(false)]
    public delegate void ProfileEventHandler(object sender, ProfileEventArgs e);
}
