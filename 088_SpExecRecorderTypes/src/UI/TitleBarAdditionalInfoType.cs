namespace SpExec.Recorder.Types.UI
{
    /// <summary>
    /// What the recorder window's title shows beside the file name.
    /// </summary>
    public enum TitleBarAdditionalInfoType
    {
        None = 0
    }
}
