namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate definition
    /// </summary>
    [ComVisible(false)]
    public delegate void EditEmailContentsEventHandler(EditEmailContentsEventArgs e);
}
