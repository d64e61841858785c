using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms.TemplateForms
{
    /// <summary>
    /// Gives grids and link buttons the common look of the program's dialogs (the style sets of the style library,
    /// single-row selection without editing rows away, flat link-like buttons).
    /// </summary>
    public class TemplateFormWrapper
    {
        private static readonly TemplateFormWrapper m_Instance = new TemplateFormWrapper();

        public static TemplateFormWrapper I
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Style set, no focus rectangle, whole-row selection, no adding rows. How many rows may be selected is the
        /// grid's own (the worklist's file list selects several; a grid that wants one sets it).
        /// </summary>
        public static void InitGridAppearance(UltraGrid grid)
        {
            grid.StyleLibraryName = StyleConstants.NEWSTYLESET;
            grid.StyleSetName = StyleConstants.ULTRAGRID;
            grid.DrawFilter = new UIHelper.InfragisticsControlNoFocusRectDrawFilter();
            grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
        }

        public void CopyGridTemplate(UltraGrid grid)
        {
            InitGridAppearance(grid);
        }

        public void CopyGridTemplateWithDenyingRowDelete(UltraGrid grid)
        {
            InitGridAppearance(grid);
            grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
        }

        /// <summary>
        /// A flat button without border that looks like a link; with bAutoSize it takes the width of its text.
        /// </summary>
        public void InitLinkButtonAppearance(UltraButton button, bool bAutoSize = true)
        {
            button.UseAppStyling = false;
            button.ButtonStyle = UIElementButtonStyle.Borderless;
            button.ShowFocusRect = false;
            button.ShowOutline = false;
            button.Appearance.ForeColor = StyleConstants.DefaultForeColor;
            button.Appearance.BackColor = Color.Transparent;
            button.HotTrackAppearance.FontData.Underline = DefaultableBoolean.True;
            button.Cursor = Cursors.Hand;
            button.AutoSize = bAutoSize;
        }
    }
}
