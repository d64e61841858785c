namespace ValdeZa.SpeechExec.DPM.Controls
{
    /// <summary>
    /// Implements the DataGrid used for the special keywords.
    /// </summary>
    public class SpecialKeywordGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>
        /// Initializes a new instance of the SpecialKeywordGrid class.
        /// </summary>
        public SpecialKeywordGrid()
        {
        }
    }
}
