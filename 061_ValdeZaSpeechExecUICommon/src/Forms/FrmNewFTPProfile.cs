using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.UICommon.Controls;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Dialog that is shown to create a new Filetransfer-Profile
    /// </summary>
    public class FrmNewFTPProfile : FrmNewProfileBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Overridden methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Entry is traced before any cleanup, so the log shows both the explicit and the
            // finalizer call.
            Trace.LogEnter("FrmNewFTPProfile", "Dispose", "{0}", disposing);
            // Managed components are released only on an explicit Dispose, never on the finalizer
            // path.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            // Runs for both values of disposing, so the base form's cleanup is never skipped.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewFTPProfile));
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            this.SuspendLayout();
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
            // FrmNewFTPProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmNewFTPProfile";
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmNewFTPProfile"/> class.
        /// </summary>
        public FrmNewFTPProfile()
        {
            Trace.LogEnter("FrmNewFTPProfile", "FrmNewFTPProfile");
            InitializeComponent();
            // Inside the administration tool the help topic is 2, the same as the e-mail dialog;
            // elsewhere this dialog uses topic 80.
            HelpID = Common.SystemSettings.AppType.I.IsAdmin ? 2 : 80;
        }
    }
}
