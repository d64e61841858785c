/*
 * Dialog for creating an e-mail profile that adds to the base profile dialog a group of five
 * protocol radio buttons, each with an explanation label. InitializeComponent builds these
 * controls, applies their text and layout from resources and checks Simple MAPI by default.
 * Callers read SelectedEMailProtocol to turn the checked button into an enum value. They can set
 * SimpleMAPIEnabled beforehand to switch off the Simple MAPI choice.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Common;
using SpExec.Common.Profiles.Delivery;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Dialog that is shown to create a new e-Mail-Profile
    /// </summary>
    public class FrmNewMailProfile : FrmNewProfileBase
    {
        #region Variables
        /// <summary>
        /// Container for all five protocol radio buttons and their labels; because the buttons
        /// share this parent, WinForms keeps at most one of them checked.
        /// </summary>
        private ExecUltraGroupBoxCommonStyle grpProtocols;
        private ExecRadioButtonCommonStyle radSimpleMAPI;
        private ExecRadioButtonCommonStyle radExtendedMAPI;
        private ExecRadioButtonCommonStyle radSMTP;
        private ExecUltraLabelCommonStyle lblSimpleMAPIExplanation;
        private ExecUltraLabelCommonStyle lblExtendedMAPIExplanation;
        private ExecUltraLabelCommonStyle lblSMTPExplanation;
        private ExecUltraLabelCommonStyle lblGroupWiseExplanation;
        private ExecUltraLabelCommonStyle lblLotusNotesExplanation;
        private ExecRadioButtonCommonStyle radGroupWise;
        private ExecRadioButtonCommonStyle radLotusNotes;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Overridden methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            Trace.LogEnter("FrmNewMailProfile", "Dispose", "{0}", disposing);
            if( disposing )
            {
                // Owned components are released only on an explicit Dispose call, not on the
                // finalizer path.
                if(components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewMailProfile));
            this.grpProtocols = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblGroupWiseExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblLotusNotesExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.radGroupWise = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radLotusNotes = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.lblSMTPExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblExtendedMAPIExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSimpleMAPIExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.radSMTP = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radExtendedMAPI = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radSimpleMAPI = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProtocols)).BeginInit();
            this.grpProtocols.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            // 
            // grpProtocols
            // 
            resources.ApplyResources(this.grpProtocols, "grpProtocols");
            this.grpProtocols.Controls.Add(this.lblGroupWiseExplanation);
            this.grpProtocols.Controls.Add(this.lblLotusNotesExplanation);
            this.grpProtocols.Controls.Add(this.radGroupWise);
            this.grpProtocols.Controls.Add(this.radLotusNotes);
            this.grpProtocols.Controls.Add(this.lblSMTPExplanation);
            this.grpProtocols.Controls.Add(this.lblExtendedMAPIExplanation);
            this.grpProtocols.Controls.Add(this.lblSimpleMAPIExplanation);
            this.grpProtocols.Controls.Add(this.radSMTP);
            this.grpProtocols.Controls.Add(this.radExtendedMAPI);
            this.grpProtocols.Controls.Add(this.radSimpleMAPI);
            this.grpProtocols.Name = "grpProtocols";
            this.grpProtocols.StyleLibraryName = "NEWSTYLESET";
            this.grpProtocols.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblGroupWiseExplanation
            // 
            resources.ApplyResources(this.lblGroupWiseExplanation, "lblGroupWiseExplanation");
            this.lblGroupWiseExplanation.Name = "lblGroupWiseExplanation";
            this.lblGroupWiseExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblGroupWiseExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblLotusNotesExplanation
            // 
            resources.ApplyResources(this.lblLotusNotesExplanation, "lblLotusNotesExplanation");
            this.lblLotusNotesExplanation.Name = "lblLotusNotesExplanation";
            this.lblLotusNotesExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblLotusNotesExplanation.StyleSetName = "ULTRALABEL";
            // 
            // radGroupWise
            // 
            this.radGroupWise.BackColor = System.Drawing.Color.Transparent;
            this.radGroupWise.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.radGroupWise, "radGroupWise");
            this.radGroupWise.Name = "radGroupWise";
            this.radGroupWise.UseVisualStyleBackColor = false;
            // 
            // radLotusNotes
            // 
            this.radLotusNotes.BackColor = System.Drawing.Color.Transparent;
            this.radLotusNotes.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.radLotusNotes, "radLotusNotes");
            this.radLotusNotes.Name = "radLotusNotes";
            this.radLotusNotes.UseVisualStyleBackColor = false;
            // 
            // lblSMTPExplanation
            // 
            resources.ApplyResources(this.lblSMTPExplanation, "lblSMTPExplanation");
            this.lblSMTPExplanation.Name = "lblSMTPExplanation";
            this.lblSMTPExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSMTPExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblExtendedMAPIExplanation
            // 
            resources.ApplyResources(this.lblExtendedMAPIExplanation, "lblExtendedMAPIExplanation");
            this.lblExtendedMAPIExplanation.Name = "lblExtendedMAPIExplanation";
            this.lblExtendedMAPIExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblExtendedMAPIExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblSimpleMAPIExplanation
            // 
            resources.ApplyResources(this.lblSimpleMAPIExplanation, "lblSimpleMAPIExplanation");
            this.lblSimpleMAPIExplanation.Name = "lblSimpleMAPIExplanation";
            this.lblSimpleMAPIExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSimpleMAPIExplanation.StyleSetName = "ULTRALABEL";
            // 
            // radSMTP
            // 
            this.radSMTP.BackColor = System.Drawing.Color.Transparent;
            this.radSMTP.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.radSMTP, "radSMTP");
            this.radSMTP.Name = "radSMTP";
            this.radSMTP.UseVisualStyleBackColor = false;
            // 
            // radExtendedMAPI
            // 
            this.radExtendedMAPI.BackColor = System.Drawing.Color.Transparent;
            this.radExtendedMAPI.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.radExtendedMAPI, "radExtendedMAPI");
            this.radExtendedMAPI.Name = "radExtendedMAPI";
            this.radExtendedMAPI.UseVisualStyleBackColor = false;
            // 
            // radSimpleMAPI
            // 
            this.radSimpleMAPI.BackColor = System.Drawing.Color.Transparent;
            this.radSimpleMAPI.Checked = true;
            this.radSimpleMAPI.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            resources.ApplyResources(this.radSimpleMAPI, "radSimpleMAPI");
            this.radSimpleMAPI.Name = "radSimpleMAPI";
            this.radSimpleMAPI.TabStop = true;
            this.radSimpleMAPI.UseVisualStyleBackColor = false;
            // 
            // FrmNewMailProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpProtocols);
            this.Name = "FrmNewMailProfile";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnHelp, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblExplanation, 0);
            this.Controls.SetChildIndex(this.grpProtocols, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProtocols)).EndInit();
            this.grpProtocols.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmNewMailProfile"/> class.
        /// </summary>
        public FrmNewMailProfile()
        {
            Trace.LogEnter("FrmNewMailProfile", "FrmNewMailProfile");
            InitializeComponent();
            RestoreSizeInFirstPaint = false;
            HelpID = Common.SystemSettings.AppType.I.IsAdmin ? 2 : 55;
        }

        #region Properties
        /// <SUMMARY>
        /// Gets the selected e-mail-protocol.
        /// </SUMMARY>
        /// <value>The selected e mail protocol.</value>
        public EMailProtocolTypeEnum SelectedEMailProtocol
        {
            // Tests the buttons in a fixed order and returns the first one checked; Unknown comes
            // back only if no button is checked.
            get
            {
                if (radSimpleMAPI.Checked)
                return EMailProtocolTypeEnum.SimpleMAPI;
                if (radExtendedMAPI.Checked)
                return EMailProtocolTypeEnum.ExtendedMAPI;
                if (radSMTP.Checked)
                return EMailProtocolTypeEnum.SMTP;
                if (radLotusNotes.Checked)
                return EMailProtocolTypeEnum.LotusNotes;
                if (radGroupWise.Checked)
                return EMailProtocolTypeEnum.GroupWise;
                return EMailProtocolTypeEnum.Unknown;
            } // get
        } // SelectedEMailProtocol

        /// <summary>
        /// Gets or sets a value indicating whether SimpleMAPI is enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if SimpleMAPI is enabled; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        internal bool SimpleMAPIEnabled
        {
            // Write-only: there is no getter, so the current state is read from the controls
            // themselves.
            set
            {
                // The explanation label is enabled and disabled together with its button, so it
                // greys out along with it.
                radSimpleMAPI.Enabled = lblSimpleMAPIExplanation.Enabled = value;
                // Enabling reselects Simple MAPI even if another protocol was chosen; disabling
                // moves the check to Extended MAPI so a disabled button never stays selected.
                if (value) radSimpleMAPI.Checked = true;
                else radExtendedMAPI.Checked = true;
            } // set
        } // SimpleMAPIEnabled

        #endregion
    }
}
