/*
 * Style-set key strings and default colors for the property controls, read as static members
 * without an instance.
 */
using System.Drawing;

namespace ValdeZa.SpeechExec.PropertyControls.Classes
{
	/// <summary>
	/// Summary description for StyleConstants.
	/// </summary>
	internal class StyleConstants
	{
		public StyleConstants()
		{
		}

		public static string NEWSTYLESET = "NEWSTYLESET";
		/// <summary>
		/// FromArgb with three arguments builds an opaque color, with alpha set to 255.
		/// </summary>
		public static readonly Color DefaultForeColor = Color.FromArgb(42,90,125);
		public static readonly Color DefaultWindowBackgroundColor = Color.FromArgb(230, 242, 251);
		public static string ULTRAGRID = "ULTRAGRID";
		public static string ULTRAPANEL_FRAME = "ULTRAPANEL_FRAME";	
		public static string ULTRANUMEDITOR = "ULTRANUMEDITOR";		
	}
}
