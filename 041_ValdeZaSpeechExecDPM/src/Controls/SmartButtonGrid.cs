using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls
{
	/// <summary>
	/// DataGrid to display SmartButtons on
	/// </summary>
	public class SmartButtonGrid : DataGrid
	{
		/// <summary>
		/// Static constructor
		/// </summary>
		static SmartButtonGrid()
		{
		}

        /// <summary>
        /// Constructs a SmartButtonGrid
        /// </summary>
        public SmartButtonGrid()
        {
        }
    }
}
