namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    /// <summary>
    /// Different error message view model.
    /// </summary>
    public enum TemplateViewModelErrors
    {
        /// <summary>
        /// Invalid default template file path.
        /// </summary>
        ErrorInvalidDefaultTemplateFilePath = 1,

        /// <summary>
        /// Invalid template details.
        /// </summary>
        ErrorInvalidTemplateDetails = 2
    }
}
