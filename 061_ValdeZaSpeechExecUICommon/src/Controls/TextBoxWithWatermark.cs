/*
 * Shows a gray italic placeholder when the box is empty and normal text otherwise. It keeps no
 * separate flag for this: which of two Appearance objects is assigned is the watermark state. The
 * Text property, WaterMarkTextVisible and the Enter/Leave handlers all read or change that state.
 * Entering the box removes the placeholder. Leaving it blank brings the placeholder back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// This is a special text box that can also deal with watermarks
    /// </summary>
    public class TextBoxWithWatermark : UltraTextEditor
    {
        #region Private vars        
        /// <summary>
        /// Reference identity with Appearance is the only watermark flag; the Text getter and the
        /// Enter handler compare against this instance.
        /// </summary>
        private Infragistics.Win.Appearance _waterMarkAppearance;
        private Infragistics.Win.Appearance _realAppearance;
        #endregion

        #region Constructor
        /// <summary>
        /// No-param constructor
        /// </summary>
        public TextBoxWithWatermark()
            : base()
        {
            Trace.LogEnter("TextBoxWithWatermark", "TextBoxWithWatermark");

            Enter += TextBoxWithWatermark_Enter;
            Leave += TextBoxWithWatermark_Leave;

            UseOsThemes = DefaultableBoolean.False;

            // style for watermarks
            _waterMarkAppearance = new Infragistics.Win.Appearance();
            _waterMarkAppearance.TextVAlignAsString = "Middle";
            _waterMarkAppearance.BorderColor = StyleConstants.DefaultFrameBorderColor;
            _waterMarkAppearance.ForeColor = Color.Gray;
            _waterMarkAppearance.FontData.Italic = DefaultableBoolean.True;

            // style for real text
            _realAppearance = new Infragistics.Win.Appearance();
            _realAppearance.TextVAlignAsString = "Middle";
            _realAppearance.BorderColor = StyleConstants.DefaultFrameBorderColor;
            _realAppearance.ForeColor = StyleConstants.DefaultForeColor;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns text in text box
        /// </summary>
        public new string Text
        {
            get
            {
                // While the watermark shows, base.Text holds the placeholder, so it is reported as
                // empty rather than returned.
                if ( Appearance == _waterMarkAppearance )
                {
                    return "";
                }
                else
                {
                    // Trimmed, so " abc " reads as "abc" and spaces-only reads as "", which the
                    // Leave handler treats as blank.
                    return base.Text.Trim();
                }
            }
            set
            {
                // Null, empty or whitespace input is not stored; setting "   " shows WaterMarkText
                // and Text then returns "".
                if ( string.IsNullOrWhiteSpace( value ) )
                {
                    WaterMarkTextVisible = true;
                }
                else
                {
                    // Order matters: turning the watermark off clears base.Text, so the value must
                    // be written afterwards or it would be wiped.
                    WaterMarkTextVisible = false;
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// This is the text displayed when the field is empty
        /// </summary>
        public string WaterMarkText { get; set; }
       
        /// <summary>
        /// This shows or hides the WatermarkText
        /// </summary>
        public bool WaterMarkTextVisible
        {
            set
            {
                if ( value )
                {
                    Appearance = _waterMarkAppearance;
                    base.Text = WaterMarkText;
                }
                else
                {
                    Appearance = _realAppearance;
                    // Clears the placeholder so typing starts in an empty box; setting this to
                    // false also erases any real text already present.
                    base.Text = "";
                }
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Enter event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxWithWatermark_Enter(object sender, EventArgs e)
        {
            Trace.LogEnter("TextBoxWithWatermark", "TextBoxWithWatermark_Enter");

            // Only acts in watermark mode, so real text already typed is kept when focus returns.
            if ( Appearance == _waterMarkAppearance )
            {
                WaterMarkTextVisible = false;
            }
        }

        /// <summary>
        /// Leave event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxWithWatermark_Leave(object sender, EventArgs e)
        {
            Trace.LogEnter("TextBoxWithWatermark", "TextBoxWithWatermark_Leave");

            // Goes through the trimming Text getter, so whitespace-only input is replaced by the
            // placeholder on leave.
            if ( string.IsNullOrWhiteSpace( Text ) )
            {
                WaterMarkTextVisible = true;
            }
        }

        #endregion
    }
}
