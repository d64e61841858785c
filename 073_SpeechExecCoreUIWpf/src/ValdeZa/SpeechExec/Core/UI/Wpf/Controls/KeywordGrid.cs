using System.Windows.Controls;

namespace ValdeZa.SpeechExec.Core.UI.Wpf.Controls
{
    /// <summary>The grid of a recorder's keywords and their voice commands.</summary>
    public class KeywordGrid : DataGrid
    {
        public KeywordGrid()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
        }
    }
}
