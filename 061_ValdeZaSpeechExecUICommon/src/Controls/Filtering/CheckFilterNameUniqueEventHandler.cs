namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
    /// <summary>
    /// Delegate definition
    /// </summary>
    public delegate bool CheckFilterNameUniqueEventHandler(string filterName);
}
