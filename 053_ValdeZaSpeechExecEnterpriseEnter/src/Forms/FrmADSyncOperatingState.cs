/*
 * Confirmation dialog whose four texts and window title come from the caller rather than from
 * resources. The constructor builds the controls, then puts the caller's strings over whatever the
 * resources loaded. The checkbox's CheckedChanged handler ties the OK button's enabled state to
 * the check mark. The help link goes through ShowHelp, and each button sets a DialogResult, so a
 * modal caller gets OK or Cancel back.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// Shows to operator a confirmation dialog about provided ADSync license state.
    /// </summary>
    public class FrmADSyncOperatingState : FrmBase
    {
        private IContainer components;
        private Panel panUpperArea;
        private ExecLinkLabelCommonStyle lnkShowHelp;
        private CheckBox chkConfirmation;
        private UltraLabel lblImportant;
        private PictureBox picWarning;
        private Label lblExplanation;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Definition of the ADSync license operating state dialog.
        /// </summary>
        /// <param name="formTitle">
        /// Window title
        /// </param>
        /// <param name="importantText">
        /// Main text
        /// </param>
        /// <param name="explanationText">
        /// Secondary (additional) text
        /// </param>
        /// <param name="confirmationText">
        /// Confirmation text
        /// </param>
        /// <param name="linkText">
        /// Help link text
        /// </param>
        public FrmADSyncOperatingState(String formTitle, String importantText, String explanationText, String confirmationText, String linkText)
        {
            // Must run first: it creates the controls and applies resource texts, which the
            // assignments below then replace; in the reverse order the resources would win.
            InitializeComponent();
            this.Text = formTitle;
            this.lblImportant.Text = importantText;
            this.lblExplanation.Text = explanationText;
            this.chkConfirmation.Text = confirmationText;
            this.lnkShowHelp.Text = linkText;
        }

        /// <summary>
        /// Enables OK button if confirmation chekbox is cheked.
        /// </summary>
        private void chkConfirmation_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmEMOperatingModeSwitchConfirmation", "chkConfirmation_CheckedChanged");

            // Runs only when Checked changes, so until the first toggle the OK button keeps
            // whatever enabled state the resources gave it.
            btnOK.Enabled = chkConfirmation.Checked;
        }

        /// <summary>
        /// Opens help topic to provide more information about operating mode switch.
        /// </summary>
        private void lnkShowHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmEMOperatingModeSwitchConfirmation", "lnkShowHelp_LinkClicked");

            ShowHelp();
        }

        /// <summary>
        /// Function is overridden to show specific help topic.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("FrmEMOperatingModeSwitchConfirmation", "ShowHelp");

            // Set before calling the base so the topic number is already in place when the base
            // help display runs.
            HelpID = 17;
            base.ShowHelp();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while controls are added and configured, then resumed once at the
        /// end. Each button's DialogResult closes a modal dialog with that result, with no click
        /// handler needed.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmADSyncOperatingState));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.panUpperArea = new Panel();
            this.lnkShowHelp = new ExecLinkLabelCommonStyle();
            this.chkConfirmation = new CheckBox();
            this.lblImportant = new UltraLabel();
            this.picWarning = new PictureBox();
            this.lblExplanation = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.panUpperArea.SuspendLayout();
            ((ISupportInitialize)this.picWarning).BeginInit();
            this.SuspendLayout();
            // 
            // panUpperArea
            // 
            resources.ApplyResources(this.panUpperArea, "panUpperArea");
            this.panUpperArea.BackColor = Color.White;
            this.panUpperArea.Controls.Add(this.lnkShowHelp);
            this.panUpperArea.Controls.Add(this.chkConfirmation);
            this.panUpperArea.Controls.Add(this.lblImportant);
            this.panUpperArea.Controls.Add(this.picWarning);
            this.panUpperArea.Controls.Add(this.lblExplanation);
            this.panUpperArea.Name = "panUpperArea";
            // 
            // lnkShowHelp
            // 
            resources.ApplyResources(this.lnkShowHelp, "lnkShowHelp");
            this.lnkShowHelp.BackColor = Color.Transparent;
            this.lnkShowHelp.ForeColor = Color.FromArgb(42, 90, 125);
            this.lnkShowHelp.Name = "lnkShowHelp";
            this.lnkShowHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkShowHelp_LinkClicked);
            // 
            // chkConfirmation
            // 
            resources.ApplyResources(this.chkConfirmation, "chkConfirmation");
            this.chkConfirmation.Name = "chkConfirmation";
            this.chkConfirmation.UseVisualStyleBackColor = true;
            this.chkConfirmation.CheckedChanged += new EventHandler(this.chkConfirmation_CheckedChanged);
            // 
            // lblImportant
            // 
            resources.ApplyResources(this.lblImportant, "lblImportant");
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.lblImportant.Appearance = appearance1;
            this.lblImportant.Name = "lblImportant";
            // 
            // picWarning
            // 
            this.picWarning.Image = Properties.Resources.warning_36x36;
            resources.ApplyResources(this.picWarning, "picWarning");
            this.picWarning.Name = "picWarning";
            this.picWarning.TabStop = false;
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Name = "lblExplanation";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // FrmADSyncOperatingState
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panUpperArea);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmADSyncOperatingState";
            this.panUpperArea.ResumeLayout(false);
            this.panUpperArea.PerformLayout();
            ((ISupportInitialize)this.picWarning).EndInit();
            this.ResumeLayout(false);
        }
    }
}
