/*
 * A fixed-size notice window with a label, a picture and a Close button. The constructor calls the
 * virtual Initialize, which builds the controls and applies the background colour. It also turns
 * off the first-paint restore flags and tries to keep the window on top of others. Close returns
 * DialogResult.Cancel and is also the Escape button.
 */
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public class FrmSpeechMikeOutOfRange : FrmBase
    {
        private System.ComponentModel.IContainer components;
        private ExecUltraLabelCommonStyle lblOutOfRange;
        private Infragistics.Win.Misc.UltraButton btnClose;
        private ExecUltraPanelAsFrame panWindowFrame;
        private PictureBox pic;

        public FrmSpeechMikeOutOfRange()
        {
            Trace.LogEnter("FrmSpeechMikeOutOfRange", "FrmSpeechMikeOutOfRange");
            Initialize();
        }

        /// <summary>
        /// Called from the base constructor, so an override runs before the derived constructor's
        /// body. It must build the controls itself or call this one.
        /// </summary>
        public virtual void Initialize()
        {
            Trace.LogEnter("FrmSpeechMikeOutOfRange", "Initialize");
            InitializeComponent();
            this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;
            RestoreSizeInFirstPaint = false;
            RestorePositionInFirstPaint = false;

            // Any exception from TopMost is swallowed, so construction still finishes without
            // on-top behaviour.
            try
            {
                TopMost = true;
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSpeechMikeOutOfRange));
            lblOutOfRange = new ExecUltraLabelCommonStyle();
            btnClose = new Infragistics.Win.Misc.UltraButton();
            panWindowFrame = new ExecUltraPanelAsFrame();
            pic = new PictureBox();
            panWindowFrame.ClientArea.SuspendLayout();
            panWindowFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pic).BeginInit();
            SuspendLayout();
            resources.ApplyResources(lblOutOfRange, "lblOutOfRange");
            lblOutOfRange.Name = "lblOutOfRange";
            lblOutOfRange.StyleLibraryName = "NEWSTYLESET";
            lblOutOfRange.StyleSetName = "ULTRALABEL";
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Name = "btnClose";
            resources.ApplyResources(panWindowFrame, "panWindowFrame");
            panWindowFrame.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            panWindowFrame.ClientArea.Controls.Add(pic);
            panWindowFrame.ClientArea.Controls.Add(lblOutOfRange);
            panWindowFrame.Name = "panWindowFrame";
            panWindowFrame.StyleLibraryName = "NEWSTYLESET";
            panWindowFrame.StyleSetName = "ULTRAPANEL_FRAME";
            resources.ApplyResources(pic, "pic");
            pic.Name = "pic";
            pic.TabStop = false;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            Controls.Add(panWindowFrame);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FrmSpeechMikeOutOfRange";
            panWindowFrame.ClientArea.ResumeLayout(false);
            panWindowFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pic).EndInit();
            ResumeLayout(false);
        }
    }
}
