/*
 * Collects a filter name in a small modal dialog and keeps its OK button enabled only while the
 * trimmed name is non-empty and not already in the supplied list of existing names. Each text
 * change re-runs the check, which also sets or clears an error icon beside the text box.
 * CriteriaEventArgs just carries a FilterCriteriaControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;


namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
    public class CriteriaEventArgs
    {
        private FilterCriteriaControl criteria;
        public CriteriaEventArgs(FilterCriteriaControl c)
        {
            Trace.LogEnter(nameof(CriteriaEventArgs), nameof(CriteriaEventArgs));
            criteria = c;
        }

        public FilterCriteriaControl Criteria
        {
            get => criteria;
            set => criteria = value;
        }
    }

    public class FrmFilterName : FrmBase
    {

        private List<string> existingFilterNames;

        private IContainer components;
        private TextBox txtFilterName;
        private Button btnOK;
        private Button btnCancel;
        private Label lblSpecifyRole;
        private ErrorProvider errProvider;

        public FrmFilterName(List<string> currentFiltersName)
        {
            Trace.LogEnter(nameof(FrmFilterName), nameof(FrmFilterName));
            InitializeComponent();
            // The error icon sits on the left of the text box.
            errProvider.SetIconAlignment(txtFilterName,ErrorIconAlignment.MiddleLeft);
            existingFilterNames = currentFiltersName;
            // Runs the check once at construction, so an empty dialog opens with OK disabled and
            // the empty-name error shown.
            EvaluateFilterName();
        }

        public FrmFilterName(string name, List<string> currentFiltersName) : this(currentFiltersName)
        {
            Trace.LogEnter(nameof(FrmFilterName), nameof(FrmFilterName), "{0}", name);
            txtFilterName.Text = name;
            // Re-checks after pre-filling the text, so a pre-filled name that is already taken
            // opens with OK disabled.
            EvaluateFilterName();
        }

        public List<string> ExistingFilterNames
        {
            get => existingFilterNames;
            set => existingFilterNames = value;
        }

        public string FilterName
        {
            // Trimmed, so input of only spaces counts as empty.
            get => txtFilterName.Text.Trim();
            set => txtFilterName.Text = value;
        }

        private void EvaluateFilterName()
        {
            Trace.LogEnter(nameof(FrmFilterName), nameof(EvaluateFilterName));
            if (FilterName == "")
            {
                btnOK.Enabled = false;
                errProvider.SetError(txtFilterName, UICommonStrings.ERROR_FILTER_NAME_EMPTY);
            }
            else if ((existingFilterNames != null) && (existingFilterNames.Contains(FilterName.ToLower())))
            {
                btnOK.Enabled = false;
                errProvider.SetError(txtFilterName, UICommonStrings.ERROR_FILTER_NAME_NOT_UNIQUE);
            }
            else
            {
                btnOK.Enabled = true;
                // An empty message clears the error icon.
                errProvider.SetError(txtFilterName, "");
            }
        }

        private void FrmFilterName_Load(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmFilterName), nameof(FrmFilterName_Load));
            // Moves focus into the form's first selectable control when the dialog loads.
            Select(true, true);
        }


        private void txtFilterName_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmFilterName), nameof(txtFilterName_TextChanged));
            EvaluateFilterName();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        /// Both buttons close the dialog through their DialogResult values, and Enter and Esc map
        /// to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFilterName));
            txtFilterName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            lblSpecifyRole = new Label();
            errProvider = new ErrorProvider(components);
            ((ISupportInitialize)errProvider).BeginInit();
            SuspendLayout();
            // 
            // txtFilterName
            // 
            resources.ApplyResources(txtFilterName, "txtFilterName");
            txtFilterName.Name = "txtFilterName";
            txtFilterName.TextChanged += txtFilterName_TextChanged;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // lblSpecifyRole
            // 
            resources.ApplyResources(lblSpecifyRole, "lblSpecifyRole");
            lblSpecifyRole.Name = "lblSpecifyRole";
            // 
            // errProvider
            // 
            errProvider.ContainerControl = this;
            // 
            // FrmFilterName
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(lblSpecifyRole);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(txtFilterName);
            Name = "FrmFilterName";
            Load += FrmFilterName_Load;
            ((ISupportInitialize)errProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
