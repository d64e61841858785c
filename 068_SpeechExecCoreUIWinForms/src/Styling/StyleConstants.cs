using System.Drawing;

namespace SpeechExec.Core.UI.WinForms.Styling
{
    /// <summary>   La clase StyleConstants contiene las constantes relativas al estilo los datos y sus claves utilizados en la aplicacion.</summary>
    public class StyleConstants
    {
        /// <summary>
        /// The style key strings are static but not readonly, so any code can reassign them at
        /// runtime, and lookups by these keys then change with them.
        /// </summary>
        public static string NEWSTYLESET = "NEWSTYLESET";

        /// <summary>   Colors by default. </summary>
        public static readonly Color DefaultForeColor = Color.FromArgb(42, 90, 125);

        /// <summary>   The form default color the background panel. </summary>
        public static readonly Color DefaultWindowBackgroundColor = Color.FromArgb(230, 242, 251);

        /// <summary>   The form default color the background panel border. </summary>
        public static readonly Color DefaultFrameBorderColor = Color.FromArgb(75, 150, 204);

        // background panel gradient colors from color to color 
        public static readonly Color DefaultGradientStartColor = Color.FromArgb(246, 251, 255);
        
        /// <summary>
        /// The start and end colours are the two stops of the background panel gradient, which runs
        /// from near-white to a light blue.
        /// </summary>
        public static readonly Color DefaultGradientEndColor = Color.FromArgb(191, 223, 246);

		/// <summary>
        /// Transparent panel from which elements can be added to theme
        /// </summary>
		public static string ULTRAPANEL_FRAME = "ULTRAPANEL_FRAME";

        /// <summary>
        /// List of buttons, drop-down lists
        /// </summary>
        public static string ULTRAGRID = "ULTRAGRID";

        /// <summary>
        /// Separation groups of the interface elements 
        /// </summary>
        public static string ULTRAGRPBOX = "ULTRAGRPBOX";

        /// <summary>
        /// Checkbox, which displays text next to the element as "checked: change value "
        /// </summary>
        public static string ULTRACHECKEDITOR = "ULTRACHECKEDITOR";

        /// <summary>
        /// Drop-down list
        /// </summary>
        public static string ULTRACOMBO = "ULTRACOMBO";

        /// <summary>
        /// indicator at the bottom
        /// </summary>
        public static string ULTRASTATUSBAR = "ULTRASTATUSBAR";

        /// <summary>
        /// panel with individual elements in all screens (including windows of the background recording)
        /// </summary>
        public static string ULTRATOOLBARMAN_MAINWINDOWS = "ULTRATOOLBARMAN_MAINWINDOWS";

        /// <summary>
        /// transparent menu panel
        /// </summary>
        public static string ULTRATOOLBARMAN_TRANSPARENT_MENU = "ULTRATOOLBARMAN_TRANSPARENT_MENU";

        /// <summary>
        /// tabs
        /// </summary>
        public static string ULTRATABCONTROL = "ULTRATABCONTROL";

        /// <summary>
        /// This key is the style name for text editor controls and, like the other keys, its value
        /// is the same as its field name.
        /// </summary>
        public static string ULTRATEXTEDITOR = "ULTRATEXTEDITOR";

        /// <summary>
        /// default grey label, static text in the bottom bar
        /// </summary>
        public static string ULTRALABEL = "ULTRALABEL";

        /// <summary>
        /// static text in the messages
        /// </summary>
        public static string ULTRAFORMATTEDLINKLABEL = "ULTRAFORMATTEDLINKLABEL";

        /// <summary>
        /// Just Button
        /// </summary>
        public static string ULTRABUTTON = "ULTRABUTTON";

        /// <summary>
        /// Just  Tree
        /// </summary>
        public static string ULTRATREE = "ULTRATREE";

        /// <summary>
        /// Menu Panel
        /// </summary>
        public static string ONLREC_MENUBKGRPANEL = "ONLREC_MENUBKGRPANEL";
    }
}
