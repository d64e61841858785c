using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls
{
	/// <summary>
	/// DataGrid to display RecordingModes on
	/// </summary>
	public class RecordingModeGrid : DataGrid
	{
		/// <summary>
		/// Static constructor
		/// </summary>
		static RecordingModeGrid()
		{
		}

        /// <summary>
        /// Constructs a RecordingModeGrid
        /// </summary>
        public RecordingModeGrid()
        {
        }
    }
}
