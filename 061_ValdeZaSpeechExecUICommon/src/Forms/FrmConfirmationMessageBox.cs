/*
 * Shows a warning message with a confirmation checkbox, and grows the dialog when the message
 * panel grows. The constructor records the flow panel's designer size and subscribes to its
 * SizeChanged event. Each growth of that panel is then added to the form's width or height, and
 * the recorded size is moved forward. Callers set WarningMessage and ConfirmationMessage before
 * showing the dialog. After every checkbox change, the OK button's enabled state matches the
 * checkbox.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public class FrmConfirmationMessageBox : FrmBase
    {
        /// <summary>
        /// Last known flow panel size; the baseline for measuring growth, moved forward after each
        /// SizeChanged.
        /// </summary>
        private System.Drawing.Size _originalSize;
        private System.ComponentModel.IContainer components;
        private ExecUltraPanelAsFrame panUpperArea;
        private ExecCheckBoxCommonStyle chkConfirmSwitch;
        private ExecUltraLabelCommonStyle lblImportant;
        private PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private FlowLayoutPanel flowLayoutPanel;
        private ExecUltraLabelCommonStyle lblMessage;

        public FrmConfirmationMessageBox()
        {
            Trace.LogEnter("FrmConfirmationMessageBox", "FrmConfirmationMessageBox");
            InitializeComponent();
            BackColor = StyleConstants.DefaultWindowBackgroundColor;
            RestoreSizeInFirstPaint = false;
            // Captured before subscribing, so the first SizeChanged measures growth against the
            // designer size.
            _originalSize = flowLayoutPanel.Size;
            flowLayoutPanel.SizeChanged += new EventHandler(flowLayoutPanel_SizeChanged);
            CancelButton = btnCancel;
            AcceptButton = btnOK;
        }

        private void chkConfirmSwitch_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmConfirmationMessageBox", "chkConfirmSwitch_CheckedChanged");
            // Every toggle copies the checked state, so OK is usable only while the box is ticked.
            btnOK.Enabled = chkConfirmSwitch.Checked;
        }

        private void flowLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmConfirmationMessageBox", "flowLayoutPanel_SizeChanged");
            // Only growth resizes the form; a shrinking panel leaves it as it is. Example: the
            // panel goes from 300 to 340 wide, so the form gets 40 wider.
            if (flowLayoutPanel.Width > _originalSize.Width)
            {
                flowLayoutPanel.SuspendLayout();
                Width += flowLayoutPanel.Width - _originalSize.Width;
                flowLayoutPanel.ResumeLayout();
            }

            if (flowLayoutPanel.Height > _originalSize.Height)
            {
                flowLayoutPanel.SuspendLayout();
                Height += flowLayoutPanel.Height - _originalSize.Height;
                flowLayoutPanel.ResumeLayout();
            }

            // Moving the baseline forward means the next event counts only new growth.
            _originalSize = flowLayoutPanel.Size;
        }

        public override void ShowHelp()
        {
            Trace.LogEnter("FrmConfirmationMessageBox", "ShowHelp");
            HelpID = 4;
            base.ShowHelp();
        }

        public string WarningMessage
        {
            set
            {
                // Taken before AutoSize is turned on, because the new text can resize the panel
                // straight away.
                int iOldFLPHeight = flowLayoutPanel.Height;
                flowLayoutPanel.AutoSize = true;
                lblMessage.Text = value;
                // The _originalSize test skips this when the SizeChanged handler has already moved
                // the baseline to the panel's current height, so the same growth is not added
                // twice.
                if (iOldFLPHeight < lblMessage.Height && _originalSize.Height != flowLayoutPanel.Height)
                    Height += flowLayoutPanel.Height - iOldFLPHeight;
            }
        }

        public string ConfirmationMessage
        {
            set
            {
                chkConfirmSwitch.Text = value;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfirmationMessageBox));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            panUpperArea = new ExecUltraPanelAsFrame();
            flowLayoutPanel = new FlowLayoutPanel();
            lblMessage = new ExecUltraLabelCommonStyle();
            chkConfirmSwitch = new ExecCheckBoxCommonStyle();
            lblImportant = new ExecUltraLabelCommonStyle();
            pictureBox1 = new PictureBox();
            btnOK = new Infragistics.Win.Misc.UltraButton();
            btnCancel = new Infragistics.Win.Misc.UltraButton();
            panUpperArea.ClientArea.SuspendLayout();
            panUpperArea.SuspendLayout();
            flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            resources.ApplyResources(panUpperArea, "panUpperArea");
            panUpperArea.BackColorInternal = System.Drawing.Color.White;
            panUpperArea.ClientArea.Controls.Add(flowLayoutPanel);
            panUpperArea.ClientArea.Controls.Add(chkConfirmSwitch);
            panUpperArea.ClientArea.Controls.Add(lblImportant);
            panUpperArea.ClientArea.Controls.Add(pictureBox1);
            panUpperArea.Name = "panUpperArea";
            panUpperArea.StyleLibraryName = "NEWSTYLESET";
            panUpperArea.StyleSetName = "ULTRAPANEL_FRAME";
            resources.ApplyResources(flowLayoutPanel, "flowLayoutPanel");
            flowLayoutPanel.Controls.Add(lblMessage);
            flowLayoutPanel.Name = "flowLayoutPanel";
            resources.ApplyResources(lblMessage, "lblMessage");
            lblMessage.Name = "lblMessage";
            lblMessage.StyleLibraryName = "NEWSTYLESET";
            lblMessage.StyleSetName = "ULTRALABEL";
            resources.ApplyResources(chkConfirmSwitch, "chkConfirmSwitch");
            chkConfirmSwitch.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            chkConfirmSwitch.Name = "chkConfirmSwitch";
            chkConfirmSwitch.UseVisualStyleBackColor = true;
            chkConfirmSwitch.CheckedChanged += new EventHandler(chkConfirmSwitch_CheckedChanged);
            resources.ApplyResources(lblImportant, "lblImportant");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData";
            lblImportant.Appearance = appearance1;
            lblImportant.Name = "lblImportant";
            lblImportant.StyleLibraryName = "NEWSTYLESET";
            lblImportant.StyleSetName = "ULTRALABEL";
            pictureBox1.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_36x36;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(panUpperArea);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FrmConfirmationMessageBox";
            panUpperArea.ClientArea.ResumeLayout(false);
            panUpperArea.ResumeLayout(false);
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
