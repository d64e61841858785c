/*
 * A message dialog with an icon, a "don't show again" check box and up to three buttons whose
 * roles come from a MessageBoxButtons value. Setting MessageBoxButtons runs ApplyButtons, which
 * shows or hides buttons, gives each a DialogResult, labels it through ApplyButtonText, and widens
 * the form if the default button overlaps the check box. Setting Message turns on auto-size for
 * the message panel, so the panel's SizeChanged handler grows the form by however much the panel
 * grew past its last recorded size. Any button click closes the form.
 */
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Show a message with a checkbox "Don't show again". It could be used for Informational/Warning/Error.
    /// </summary>
    public class FrmMessageWithDisableChk : FrmBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Kept so the getter returns the layout that ApplyButtons last applied.
        /// </summary>
        private MessageBoxButtons m_msgBoxButtons;
        private bool m_CheckedMeanSettingFalse;
        /// <summary>
        /// Baseline for the flow panel's size that flowLayoutPanel1_SizeChanged measures growth
        /// against; it is reset after every size change, so each bit of growth is added to the form
        /// only once.
        /// </summary>
        private Size _originalSize; //For dictation commands management messages, the line width is calculated, and some messages show too long even enough screen.

        private ExecUltraLabelCommonStyle lblMessage;
        private ExecCheckBoxCommonStyle chkDoNotShowAgain;
        private Infragistics.Win.Misc.UltraButton btnMid;
        private System.Windows.Forms.PictureBox pbIcon;
        private Infragistics.Win.Misc.UltraButton btnLeft;
        private Infragistics.Win.Misc.UltraButton btnRight;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private ExecUltraGroupBox grp;

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmMessageWithDisableChk()
        {
            Trace.LogEnter("FrmMessageWithDisableChk", "FrmMessageWithDisableChk");

            InitializeComponent();
            BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;
            // Going through the property runs ApplyButtons, so the single OK button layout is in
            // place even if a caller never sets the buttons.
            MessageBoxButtons = MessageBoxButtons.OK;
            RestoreSizeInFirstPaint = false;
            RestorePositionInFirstPaint = false;
            // Recorded only after InitializeComponent; until then the baseline is empty, and the >
            // 0 checks in the SizeChanged handler ignore any size changes that happen during
            // designer setup.
            _originalSize = flowLayoutPanel1.Size;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessageWithDisableChk));
            this.lblMessage = new ExecUltraLabelCommonStyle();
            this.chkDoNotShowAgain = new ExecCheckBoxCommonStyle();
            this.btnMid = new Infragistics.Win.Misc.UltraButton();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.btnLeft = new Infragistics.Win.Misc.UltraButton();
            this.btnRight = new Infragistics.Win.Misc.UltraButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.grp = new ExecUltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grp)).BeginInit();
            this.grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.StyleLibraryName = "NEWSTYLESET";
            this.lblMessage.StyleSetName = "ULTRALABEL";
            // 
            // chkDoNotShowAgain
            // 
            resources.ApplyResources(this.chkDoNotShowAgain, "chkDoNotShowAgain");
            this.chkDoNotShowAgain.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkDoNotShowAgain.Name = "chkDoNotShowAgain";
            this.chkDoNotShowAgain.UseVisualStyleBackColor = true;
            // 
            // btnMid
            // 
            resources.ApplyResources(this.btnMid, "btnMid");
            this.btnMid.Name = "btnMid";
            this.btnMid.Click += new System.EventHandler(this.ButtonClick);
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // btnLeft
            // 
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Click += new System.EventHandler(this.ButtonClick);
            // 
            // btnRight
            // 
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.Name = "btnRight";
            this.btnRight.Click += new System.EventHandler(this.ButtonClick);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.lblMessage);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.SizeChanged += new System.EventHandler(this.flowLayoutPanel1_SizeChanged);
            // 
            // grp
            // 
            resources.ApplyResources(this.grp, "grp");
            this.grp.Controls.Add(this.flowLayoutPanel1);
            this.grp.Controls.Add(this.pbIcon);
            this.grp.Name = "grp";
            this.grp.StyleLibraryName = "NEWSTYLESET";
            this.grp.StyleSetName = "ULTRAGRPBOX_SQUARE";
            // 
            // FrmMessageWithDisableChk
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.chkDoNotShowAgain);
            this.Controls.Add(this.btnMid);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.grp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmMessageWithDisableChk";
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grp)).EndInit();
            this.grp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private methods

        private void ApplyButtons()
        {
            Trace.LogEnter("FrmMessageWithDisableChk", "ApplyButtons");

            // Only YesNoCancel and AbortRetryIgnore leave btnMid as the default, because no other
            // case is reached without reassigning it.
            Infragistics.Win.Misc.UltraButton defaultButton = btnMid;

            switch (m_msgBoxButtons)
            {
                case MessageBoxButtons.OK:
                    btnLeft.Visible = false;
                    btnMid.Visible = false;
                    btnRight.Visible = true;
                    // ApplyButtonText picks the caption from DialogResult, so results must be
                    // assigned before the text calls below; hidden buttons keep their earlier
                    // result and are still relabelled.
                    btnRight.DialogResult = DialogResult.OK;
                    defaultButton = btnRight;
                    break;
                case MessageBoxButtons.OKCancel:
                    btnLeft.Visible = true;
                    btnMid.Visible = false;
                    btnRight.Visible = true;
                    btnLeft.DialogResult = DialogResult.OK;
                    btnRight.DialogResult = DialogResult.Cancel;
                    defaultButton = btnLeft;
                    break;
                case MessageBoxButtons.YesNo:
                    btnLeft.Visible = true;
                    btnMid.Visible = false;
                    btnRight.Visible = true;
                    btnLeft.DialogResult = DialogResult.Yes;
                    btnRight.DialogResult = DialogResult.No;
                    defaultButton = btnLeft;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    btnLeft.Visible = true;
                    btnMid.Visible = true;
                    btnRight.Visible = true;
                    // In the three-button layouts the middle button holds the first choice (Yes or
                    // Abort) and the left one holds the second.
                    btnMid.DialogResult = DialogResult.Yes;
                    btnLeft.DialogResult = DialogResult.No;
                    btnRight.DialogResult = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.RetryCancel:
                    btnLeft.Visible = true;
                    btnMid.Visible = false;
                    btnRight.Visible = true;
                    btnLeft.DialogResult = DialogResult.Retry;
                    btnRight.DialogResult = DialogResult.Cancel;
                    defaultButton = btnLeft;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    btnLeft.Visible = true;
                    btnMid.Visible = true;
                    btnRight.Visible = true;
                    btnMid.DialogResult = DialogResult.Abort;
                    btnLeft.DialogResult = DialogResult.Retry;
                    btnRight.DialogResult = DialogResult.Ignore;
                    break;
                // An unmatched value leaves visibility and results as they were.
                default:
                    break;
            }

            ApplyButtonText(btnLeft);
            ApplyButtonText(btnMid);
            ApplyButtonText(btnRight);

            if (defaultButton.Left < chkDoNotShowAgain.Right)
            {
                //If not align with cancel button, form can be re-extended.
                int newWidth = this.Width + chkDoNotShowAgain.Right - defaultButton.Left + 10;
                // MaximumSize is raised first because WinForms clamps Width to it. For example,
                // Width 400, check box right edge 250 and default button left edge 200 give 400 +
                // 250 - 200 + 10 = 460.
                if (newWidth > this.MaximumSize.Width)
                {
                    this.MaximumSize = new Size(newWidth, this.MaximumSize.Height);
                }
                this.Width = newWidth;
            }
        }

        private void ApplyButtonText(Infragistics.Win.Misc.UltraButton button)
        {
            Trace.LogEnter("FrmMessageWithDisableChk", "ApplyButtonText");

            // A button whose result is None, or any other value, keeps its designer text.
            switch (button.DialogResult)
            {
                case DialogResult.Abort:
                    button.Text = UICommonStrings.TEXT_ABORT;
                    break;
                case DialogResult.Cancel:
                    button.Text = UICommonStrings.TEXT_CANCEL;
                    break;
                case DialogResult.Ignore:
                    button.Text = UICommonStrings.TEXT_IGNORE;
                    break;
                case DialogResult.No:

                    button.Text = UICommonStrings.TEXT_NO;
                    break;
                case DialogResult.OK:

                    button.Text = UICommonStrings.TEXT_OK;
                    break;
                case DialogResult.Retry:

                    button.Text = UICommonStrings.TEXT_RETRY;
                    break;
                case DialogResult.Yes:

                    button.Text = UICommonStrings.TEXT_YES;
                    break;
                default:
                    break;
            }
        }

        private void ButtonClick(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmMessageWithDisableChk", "ButtonClick");

            // Every button ends the dialog the same way; this handler sets no result itself.
            Close();
        }
        #endregion

        /// <summary>
        /// Window Title caption
        /// </summary>
        public string Title
        {
            // Write-only; it just sets the form caption.
            set { this.Text = value; }
        }

        /// <summary>
        /// Message Show in Label 
        /// </summary>
        public string Message
        {
            set
            {
                //width can update for long message, but height can not. If long message needs two line, the box height needs to add.
                int originalPanelHeight = flowLayoutPanel1.Height;
                // Height of the strip below the message area. It is measured from the check box's
                // top when the box is visible, and from its bottom when it is hidden. Form height
                // 200 with the box visible at Y 140 gives 60.
                int buttonBoxHeight = this.Height - (chkDoNotShowAgain.Visible ? chkDoNotShowAgain.Location.Y : (chkDoNotShowAgain.Location.Y + chkDoNotShowAgain.Height));
                // Auto-size lets the panel grow to fit the label; that growth also raises
                // SizeChanged, which can widen or heighten the form before the check below.
                this.flowLayoutPanel1.AutoSize = true;
                lblMessage.Text = value;
                // The form only grows here: a message no taller than the panel keeps the current
                // height. When it does grow, the form height is set directly to panel height +
                // strip + 20, which replaces any height change the SizeChanged handler just made.
                if (originalPanelHeight < lblMessage.Height)
                {
                    this.Height = flowLayoutPanel1.Height + buttonBoxHeight + 20;//make sure two messages won't garble
                }
            }
        }

        /// <summary>
        /// Sets the icon shown at the left
        /// </summary>
        public Icon Icon
        {
            set { pbIcon.Image = value.ToBitmap(); }
        }

        /// <summary>
        /// This property sets the image (icon) at the left 
        /// </summary>
        public Image IconAsImage
        {
            set { pbIcon.Image = value; }
        }
        /// <summary>
        /// CheckBox Text Show in CheckBox
        /// </summary>
        public string CheckBoxText
        {
            set
            {
                // A null or empty text hides the check box instead of showing a blank one; a
                // non-empty text does not make a hidden box visible again.
                if (!string.IsNullOrEmpty(value))
                {
                    chkDoNotShowAgain.Text = value;
                }
                else
                {
                    chkDoNotShowAgain.Visible = false;
                }
            }
        }

        /// <summary>
        /// CheckBox Checked Meaning result
        /// </summary>
        public bool CheckBoxChecked
        {
            set { chkDoNotShowAgain.Checked = value; }
            // Reflects the box's current state, whether a caller set it or the user changed it.
            get { return chkDoNotShowAgain.Checked; }
        }

        /// <summary>
        /// CheckBox visible
        /// </summary>
        public bool CheckBoxVisible
        {
            set { chkDoNotShowAgain.Visible = value; }
            get { return chkDoNotShowAgain.Visible; }
        }

        /// <summary>
        /// Gets or Sets the buttons in the message box
        /// </summary>
        public MessageBoxButtons MessageBoxButtons
        {
            get { return m_msgBoxButtons; }
            // Each assignment lays the buttons out again, and the widening step can add width
            // again on every call.
            set { m_msgBoxButtons = value; ApplyButtons(); }
        }

        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmMessageWithDisableChk", "flowLayoutPanel1_SizeChanged");

            // Growth is added to the form, but shrinking is not. Example: baseline width 300,
            // panel now 360, so the form gains 60. The zero checks skip this while no baseline
            // exists.
            if (_originalSize.Width > 0 && flowLayoutPanel1.Width > _originalSize.Width)
            {
                flowLayoutPanel1.SuspendLayout();
                Width = Width + (flowLayoutPanel1.Width - _originalSize.Width);
                flowLayoutPanel1.ResumeLayout();
            }
            // Height follows the same rule as width, using the height difference.
            if (_originalSize.Height > 0 && flowLayoutPanel1.Height > _originalSize.Height)
            {
                flowLayoutPanel1.SuspendLayout();
                Height = Height + (flowLayoutPanel1.Height - _originalSize.Height);
                flowLayoutPanel1.ResumeLayout();
            }

            // The baseline is updated even when the panel shrank, so later growth is measured from
            // the smaller size.
            _originalSize = flowLayoutPanel1.Size;
        }
    }
}
