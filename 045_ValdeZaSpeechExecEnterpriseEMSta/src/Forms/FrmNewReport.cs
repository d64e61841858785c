/*
 * A modal dialog that asks for a report name and returns it via ReportName when OK is pressed. OK
 * is enabled only while the text box is non-empty and, if OriginalName is set, while the trimmed
 * name differs from it ignoring case. The rule is checked from two places: each text change, and
 * each time OriginalName is assigned. So ReportName and OriginalName can be set in either order
 * before the dialog is shown.
 */
namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using ValdeZa.SpeechExec.Enterprise.EMCommon;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
    using ValdeZa.SpeechExec.UICommon.Forms;

    /// <summary>
    /// The New Report form.
    /// </summary>
    internal class FrmNewReport : FrmBase
    {
        #region Instance Variables

        /// <summary>
        /// Null means there is no earlier name to compare against. When set, the entered name must
        /// differ from this value, ignoring case, before OK can be used.
        /// </summary>
        private string _originalName;

        private IContainer components;
        private UltraGroupBox grpNewReportName;
        private UltraButton btnCancel;
        private UltraButton btnOK;
        private Label lblReportName;
        private TextBox txtReportName;

        #endregion Instance Variables

        #region Ctor

        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        internal FrmNewReport()
        {
            Trace.LogEnter("FrmNewReport", "FrmNewReport");
            this.InitializeComponent();

            // Do not let the base class restore the form size
            this.RestoreSizeInFirstPaint = false;
        }

        #endregion Ctor

        #region Events

        #region Control Events

        #region Text Value Events

        /// <summary>
        /// Handles the TextChanged event.
        /// </summary>
        /// <param name="sender">Object causing this event</param>
        /// <param name="e">The same parameter</param>
        private void txtReportName_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmNewReport", "txtReportName_TextChanged");
            try
            {
                // Emptiness is tested on the raw text but the comparison uses the trimmed
                // ReportName. Example: with OriginalName "Sales", typing "sales " trims to
                // "sales", which compares equal, so OK stays disabled. With no OriginalName, text
                // of only spaces still enables OK.
                this.btnOK.Enabled = !string.IsNullOrEmpty(this.txtReportName.Text)
                        && (this.OriginalName == null
                            || string.Compare(this.OriginalName, this.ReportName, true) != 0);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        #endregion Text Value Events

        #endregion Control Events

        #endregion Events

        #region Properties

        /// <summary>
        /// Get or set the report name
        /// </summary>
        internal string ReportName
        {
            get
            {
                // Leading and trailing spaces are dropped, so callers and the OK check never see
                // them.
                return this.txtReportName.Text.Trim();
            }

            set
            {
                // Assigning Text raises TextChanged, which re-evaluates whether OK is enabled.
                this.txtReportName.Text = value;
                // Selects the preset name so that typing replaces it.
                this.txtReportName.SelectAll();
            }
        }

        /// <summary>
        /// Get or set the original name of the report.
        /// </summary>
        internal string OriginalName
        {
            get
            {
                return this._originalName;
            }

            set
            {
                this._originalName = value;
                // Re-evaluates the same OK rule, because a new original name can flip the result
                // without any text change.
                this.btnOK.Enabled = !string.IsNullOrEmpty(this.txtReportName.Text)
                        && (this.OriginalName == null
                            || string.Compare(this.OriginalName, this.ReportName, true) != 0);
            }
        }

        #endregion Properties

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewReport));
            this.grpNewReportName = new UltraGroupBox();
            this.lblReportName = new Label();
            this.txtReportName = new TextBox();
            this.btnCancel = new UltraButton();
            this.btnOK = new UltraButton();
            ((ISupportInitialize)this.grpNewReportName).BeginInit();
            this.grpNewReportName.SuspendLayout();
            this.SuspendLayout();

            // grpNewReportName
            resources.ApplyResources(this.grpNewReportName, "grpNewReportName");
            this.grpNewReportName.Controls.Add(this.lblReportName);
            this.grpNewReportName.Controls.Add(this.txtReportName);
            this.grpNewReportName.HeaderPosition = GroupBoxHeaderPosition.TopInsideBorder;
            this.grpNewReportName.Name = "grpNewReportName";
            this.grpNewReportName.ViewStyle = GroupBoxViewStyle.Office2003;

            // lblReportName
            resources.ApplyResources(this.lblReportName, "lblReportName");
            this.lblReportName.BackColor = Color.Transparent;
            this.lblReportName.Name = "lblReportName";

            // txtReportName
            resources.ApplyResources(this.txtReportName, "txtReportName");
            this.txtReportName.Name = "txtReportName";
            this.txtReportName.TextChanged += new EventHandler(this.txtReportName_TextChanged);

            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";

            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";

            // FrmNewReport
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpNewReportName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmNewReport";
            ((ISupportInitialize)this.grpNewReportName).EndInit();
            this.grpNewReportName.ResumeLayout(false);
            this.grpNewReportName.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
