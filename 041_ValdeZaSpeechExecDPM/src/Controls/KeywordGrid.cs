namespace ValdeZa.SpeechExec.DPM.Controls
{
    /// <summary>
    /// Implements the DataGrid used for the keywords.
    /// </summary>
    public class KeywordGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>
        /// Initializes a new instance of the KeywordGrid class.
        /// </summary>
        public KeywordGrid()
        {
        }
    }
}
