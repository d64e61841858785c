namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
    /// <summary>
    /// Summary description for CriteriaEventHandler.
    /// </summary>
    public delegate void CriteriaEventHandler(object sender, CriteriaEventArgs e);
}
