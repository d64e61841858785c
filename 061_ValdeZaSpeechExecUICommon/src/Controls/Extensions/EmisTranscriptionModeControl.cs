/*
 * Builds a Windows Forms control with two radio buttons, each paired with an explanatory label,
 * inside one styled group box. Callers read or change the selection through the two exposed
 * buttons. Each control's settings are loaded from the localized resources in InitializeComponent.
 */
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace ValdeZa.SpeechExec.UICommon.Controls.Extensions
{
    public class EmisTranscriptionModeControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grpEmisTranscriptionMode;
        private ExecRadioButtonCommonStyle radEmisUseSpeechExecPlayer;
        private ExecRadioButtonCommonStyle radEmisUseTranscriptionEditor;
        private ExecUltraLabelCommonStyle lblEmisUseSpeechExecPlayerExplanation;
        private ExecUltraLabelCommonStyle lblEmisUseTranscriptionEditorExplanation;

        public EmisTranscriptionModeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the button itself rather than a bool, so callers check and set its Checked state
        /// directly.
        /// </summary>
        public RadioButton UseTranscriptionEditorRadioButton
        {
            get
            {
                return radEmisUseTranscriptionEditor;
            }
        }

        public RadioButton UsePlayerRadioButton
        {
            get
            {
                return radEmisUseSpeechExecPlayer;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended until the end of this method, so the controls are arranged once,
        /// after all resources and styles have been applied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmisTranscriptionModeControl));
            this.grpEmisTranscriptionMode = new ExecUltraGroupBoxCommonStyle();
            this.radEmisUseSpeechExecPlayer = new ExecRadioButtonCommonStyle();
            this.radEmisUseTranscriptionEditor = new ExecRadioButtonCommonStyle();
            this.lblEmisUseTranscriptionEditorExplanation = new ExecUltraLabelCommonStyle();
            this.lblEmisUseSpeechExecPlayerExplanation = new ExecUltraLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpEmisTranscriptionMode)).BeginInit();
            this.grpEmisTranscriptionMode.SuspendLayout();
            this.SuspendLayout();
            //
            // grpEmisTranscriptionMode
            //
            resources.ApplyResources(this.grpEmisTranscriptionMode, "grpEmisTranscriptionMode");
            this.grpEmisTranscriptionMode.Controls.Add(this.lblEmisUseSpeechExecPlayerExplanation);
            this.grpEmisTranscriptionMode.Controls.Add(this.lblEmisUseTranscriptionEditorExplanation);
            this.grpEmisTranscriptionMode.Controls.Add(this.radEmisUseSpeechExecPlayer);
            this.grpEmisTranscriptionMode.Controls.Add(this.radEmisUseTranscriptionEditor);
            this.grpEmisTranscriptionMode.Name = "grpEmisTranscriptionMode";
            this.grpEmisTranscriptionMode.StyleLibraryName = "NEWSTYLESET";
            this.grpEmisTranscriptionMode.StyleSetName = "ULTRAGRPBOX";
            //
            // radEmisUseSpeechExecPlayer
            //
            resources.ApplyResources(this.radEmisUseSpeechExecPlayer, "radEmisUseSpeechExecPlayer");
            this.radEmisUseSpeechExecPlayer.BackColor = System.Drawing.Color.Transparent;
            this.radEmisUseSpeechExecPlayer.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.radEmisUseSpeechExecPlayer.Name = "radEmisUseSpeechExecPlayer";
            this.radEmisUseSpeechExecPlayer.UseVisualStyleBackColor = false;
            //
            // radEmisUseTranscriptionEditor
            //
            resources.ApplyResources(this.radEmisUseTranscriptionEditor, "radEmisUseTranscriptionEditor");
            this.radEmisUseTranscriptionEditor.BackColor = System.Drawing.Color.Transparent;
            this.radEmisUseTranscriptionEditor.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.radEmisUseTranscriptionEditor.Name = "radEmisUseTranscriptionEditor";
            this.radEmisUseTranscriptionEditor.UseVisualStyleBackColor = false;
            //
            // lblEmisUseTranscriptionEditorExplanation
            //
            resources.ApplyResources(this.lblEmisUseTranscriptionEditorExplanation, "lblEmisUseTranscriptionEditorExplanation");
            this.lblEmisUseTranscriptionEditorExplanation.Name = "lblEmisUseTranscriptionEditorExplanation";
            this.lblEmisUseTranscriptionEditorExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblEmisUseTranscriptionEditorExplanation.StyleSetName = "ULTRALABEL";
            //
            // lblEmisUseSpeechExecPlayerExplanation
            //
            resources.ApplyResources(this.lblEmisUseSpeechExecPlayerExplanation, "lblEmisUseSpeechExecPlayerExplanation");
            this.lblEmisUseSpeechExecPlayerExplanation.Name = "lblEmisUseSpeechExecPlayerExplanation";
            this.lblEmisUseSpeechExecPlayerExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblEmisUseSpeechExecPlayerExplanation.StyleSetName = "ULTRALABEL";
            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpEmisTranscriptionMode);
            this.Name = "EmisTranscriptionModeControl";
            ((System.ComponentModel.ISupportInitialize)(this.grpEmisTranscriptionMode)).EndInit();
            this.grpEmisTranscriptionMode.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
