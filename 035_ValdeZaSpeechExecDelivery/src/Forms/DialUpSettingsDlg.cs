/*
 * A modal dialog that edits one TDialUpSettings object. The caller supplies or reads that object
 * through DialUpSettings. TransferSettingsToControls copies its six values into the check boxes,
 * the profile combo box and the threshold spinner, and TransferControlsToSettings writes the
 * edited values back. Edits reach the object only through that second call. OK and Cancel close
 * the form with the matching DialogResult, and Enter and Esc trigger them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Delivery.DialUp;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
    public class DialUpSettingsDlg : FrmBase
    {
        /// <summary>
        /// A default instance exists from construction, so both transfer methods work even if
        /// DialUpSettings is never assigned.
        /// </summary>
        private TDialUpSettings m_oDialUpSettings;
        private Container components;
        private Label label1;
        private Label label2;
        private ComboBox cbDialUpProfile;
        private Label lblDialUpProfile;
        private GroupBox groupBoxDialUpSettings;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox chkboxWarnBeforeSwithcingToDialUpConnection;
        private CheckBox chkboxHangUpWhenTransmissionHasBeenFinished;
        private CheckBox chkboxDialAutomaticallyBeforeTransmission;
        private CheckBox chkboxUseDialUpConnection;
        private NumericUpDown spcThreshold;
        private Button btnHelp;

        public DialUpSettingsDlg()
        {
            Trace.LogEnter("DialUpSettingsDlg", "DialUpSettingsDlg");

            InitializeComponent();

            m_oDialUpSettings = new TDialUpSettings();
            // The help topic depends on whether the application runs as the admin type.
            HelpID = Common.SystemSettings.AppType.I.IsAdmin ? 2 : 15;
        }

        public TDialUpSettings DialUpSettings
        {
            get { return m_oDialUpSettings; }
            // Replacing the object does not refresh the controls until TransferSettingsToControls
            // runs again.
            set { m_oDialUpSettings = value; }
        }

        public void Initialize()
        {
            Trace.LogEnter("DialUpSettingsDlg", "Initialize");
        }

        public void TransferSettingsToControls()
        {
            Trace.LogEnter("DialUpSettingsDlg", "TransferSettingsToControls");

            chkboxUseDialUpConnection.Checked = m_oDialUpSettings.bUseDialUpConnection;
            cbDialUpProfile.Text = m_oDialUpSettings.sDialUpProfile;
            chkboxWarnBeforeSwithcingToDialUpConnection.Checked = m_oDialUpSettings.bWarnBeforeSwitchingToDialUpConnection;
            chkboxHangUpWhenTransmissionHasBeenFinished.Checked = m_oDialUpSettings.bHangUpAfterTransmissionHasBeenFinished;
            chkboxDialAutomaticallyBeforeTransmission.Checked = m_oDialUpSettings.bDialAutomaticallyBeforeTransmission;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum to
            // Maximum range, so a stored threshold above 100000 fails here.
            spcThreshold.Value = m_oDialUpSettings.uiUpperDownloadThreshold;
        }

        public void TransferControlsToSettings()
        {
            Trace.LogEnter("DialUpSettingsDlg", "TransferControlsToSettings");

            m_oDialUpSettings.bUseDialUpConnection = chkboxUseDialUpConnection.Checked;
            m_oDialUpSettings.sDialUpProfile = cbDialUpProfile.Text;
            m_oDialUpSettings.bWarnBeforeSwitchingToDialUpConnection = chkboxWarnBeforeSwithcingToDialUpConnection.Checked;
            m_oDialUpSettings.bHangUpAfterTransmissionHasBeenFinished = chkboxHangUpWhenTransmissionHasBeenFinished.Checked;
            
            m_oDialUpSettings.bDialAutomaticallyBeforeTransmission = chkboxDialAutomaticallyBeforeTransmission.Checked;
            // The spinner never exceeds 100000, so its decimal value fits the unsigned field.
            m_oDialUpSettings.uiUpperDownloadThreshold = Convert.ToUInt32(spcThreshold.Value);
        }

        /* dispose */
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("DialUpSettingsDlg", "Dispose", "{0}", disposing);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit around the spinner let Maximum (100000) and the starting Value of
        /// 1 be set together. Layout is suspended and applied once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DialUpSettingsDlg));
            this.chkboxWarnBeforeSwithcingToDialUpConnection = new CheckBox();
            this.chkboxHangUpWhenTransmissionHasBeenFinished = new CheckBox();
            this.chkboxDialAutomaticallyBeforeTransmission = new CheckBox();
            this.spcThreshold = new NumericUpDown();
            this.label1 = new Label();
            this.label2 = new Label();
            this.chkboxUseDialUpConnection = new CheckBox();
            this.cbDialUpProfile = new ComboBox();
            this.lblDialUpProfile = new Label();
            this.groupBoxDialUpSettings = new GroupBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            ((ISupportInitialize)(this.spcThreshold)).BeginInit();
            this.groupBoxDialUpSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkboxWarnBeforeSwithcingToDialUpConnection
            // 
            resources.ApplyResources(this.chkboxWarnBeforeSwithcingToDialUpConnection, "chkboxWarnBeforeSwithcingToDialUpConnection");
            this.chkboxWarnBeforeSwithcingToDialUpConnection.Name = "chkboxWarnBeforeSwithcingToDialUpConnection";
            // 
            // chkboxHangUpWhenTransmissionHasBeenFinished
            // 
            resources.ApplyResources(this.chkboxHangUpWhenTransmissionHasBeenFinished, "chkboxHangUpWhenTransmissionHasBeenFinished");
            this.chkboxHangUpWhenTransmissionHasBeenFinished.Name = "chkboxHangUpWhenTransmissionHasBeenFinished";
            // 
            // chkboxDialAutomaticallyBeforeTransmission
            // 
            resources.ApplyResources(this.chkboxDialAutomaticallyBeforeTransmission, "chkboxDialAutomaticallyBeforeTransmission");
            this.chkboxDialAutomaticallyBeforeTransmission.Name = "chkboxDialAutomaticallyBeforeTransmission";
            // 
            // spcThreshold
            // 
            resources.ApplyResources(this.spcThreshold, "spcThreshold");
            this.spcThreshold.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.spcThreshold.Name = "spcThreshold";
            this.spcThreshold.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkboxUseDialUpConnection
            // 
            resources.ApplyResources(this.chkboxUseDialUpConnection, "chkboxUseDialUpConnection");
            this.chkboxUseDialUpConnection.Name = "chkboxUseDialUpConnection";
            // 
            // cbDialUpProfile
            // 
            resources.ApplyResources(this.cbDialUpProfile, "cbDialUpProfile");
            this.cbDialUpProfile.Name = "cbDialUpProfile";
            // 
            // lblDialUpProfile
            // 
            resources.ApplyResources(this.lblDialUpProfile, "lblDialUpProfile");
            this.lblDialUpProfile.Name = "lblDialUpProfile";
            // 
            // groupBoxDialUpSettings
            // 
            this.groupBoxDialUpSettings.Controls.Add(this.label2);
            this.groupBoxDialUpSettings.Controls.Add(this.cbDialUpProfile);
            this.groupBoxDialUpSettings.Controls.Add(this.chkboxWarnBeforeSwithcingToDialUpConnection);
            this.groupBoxDialUpSettings.Controls.Add(this.label1);
            this.groupBoxDialUpSettings.Controls.Add(this.lblDialUpProfile);
            this.groupBoxDialUpSettings.Controls.Add(this.chkboxDialAutomaticallyBeforeTransmission);
            this.groupBoxDialUpSettings.Controls.Add(this.spcThreshold);
            this.groupBoxDialUpSettings.Controls.Add(this.chkboxHangUpWhenTransmissionHasBeenFinished);
            resources.ApplyResources(this.groupBoxDialUpSettings, "groupBoxDialUpSettings");
            this.groupBoxDialUpSettings.Name = "groupBoxDialUpSettings";
            this.groupBoxDialUpSettings.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // DialUpSettingsDlg
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBoxDialUpSettings);
            this.Controls.Add(this.chkboxUseDialUpConnection);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "DialUpSettingsDlg";
            ((ISupportInitialize)(this.spcThreshold)).EndInit();
            this.groupBoxDialUpSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
