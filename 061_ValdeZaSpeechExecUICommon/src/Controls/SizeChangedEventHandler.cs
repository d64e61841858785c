namespace ValdeZa.SpeechExec.UICommon.Controls
{
    using System.Drawing;

    /// <summary>
    /// Delegate definition
    /// </summary>
    public delegate void SizeChangedEventHandler(Size sizeBefore, Size sizeAfter);
}
