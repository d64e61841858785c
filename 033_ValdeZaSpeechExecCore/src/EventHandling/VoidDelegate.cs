namespace ValdeZa.SpeechExec.Core.EventHandling
{
    /// <summary>
    /// Delegate without parameters and return value
    /// </summary>
    public delegate void VoidDelegate();
}
