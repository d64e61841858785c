namespace SpeechExec.Recognition.UI.Common.Tern
{
    /// <summary>
    /// Prepares the TE Edit controls of the recognition editors.
    /// </summary>
    public static class TernFactory
    {
        /// <summary>
        /// Gives the control's print preview the program's language. The TE Edit stand-in has no print preview, so there
        /// is no text to set.
        /// </summary>
        public static void LocalizeTernPrintPreview(SubSystems.TE.Tern tern)
        {
        }
    }
}
