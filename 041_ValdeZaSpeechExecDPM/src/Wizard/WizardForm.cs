/*
 * Provides a WinForms base form for wizards: a WizardControl of tab pages, framed in group and
 * panel controls, with Back, Next, Cancel, Finish and Help buttons. The constructor builds the
 * controls and hands the navigation buttons and title label to the WizardControl. It subscribes
 * the control's six events to virtual handlers that only trace entry, so derived forms override
 * those to react to initialization, paging, finishing and cancelling. WizardTabPage adds per-page
 * flags for showing the Finish button and for hiding a step.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;


namespace ValdeZa.SpeechExec.DPM.Wizard
{
    public class WizardForm : FrmBase
    {
        ///////////////////////////////////////////////
        // Controls
        ///////////////////////////////////////////////
        protected Button btnNext;
        protected Button btnBack;
        protected Button btnCancel;
        protected Label WizardTitle;
        protected WizardTabPage tabPage1;
        protected Button btnFinish;
        protected Button btnHelp;

        ///////////////////////////////////////////////
        // Variables
        ///////////////////////////////////////////////
		private System.ComponentModel.Container components = null;
        public WizardControl WizardControl1;
        public Infragistics.Win.Misc.UltraGroupBox grpWizardFrame;
        private UICommon.Controls.ExecUltraPanelAsFrame panWindowFrame;

        public WizardForm()
		{
            Trace.LogEnter("WizardForm", "WizardForm");

			InitializeComponent();
            // Must follow InitializeComponent, since the event hookups need WizardControl1 to
            // exist.
            InitializeWizard();

            // Finish sits exactly on top of Next, so the two share one slot in the button row.
            this.btnFinish.Location = btnNext.Location;
            this.btnFinish.Size = btnNext.Size;
		}

        ///////////////////////////////////////////////
        // Methods
        ///////////////////////////////////////////////
        private void InitializeWizard()
        {
            Trace.LogEnter("WizardForm", "InitializeWizard");

            this.WizardControl1.Event_Initialize    +=new Handle_Initialize(this.OnWizInitialize);
            this.WizardControl1.Event_MoveNext      +=new Handle_MoveNext(this.OnWizMoveNext);
            this.WizardControl1.Event_MoveBack      +=new Handle_MoveBack(this.OnWizMoveBack);
            this.WizardControl1.Event_PageChanged   +=new Handle_PageChanged(this.OnWizPageChanged);
            this.WizardControl1.Event_Finished      +=new Handle_Finished(this.OnWizFinished);
            this.WizardControl1.Event_Cancelled     +=new Handle_Cancelled(this.OnWizCancelled);
        }


        /////////////////////////////////////////////////////
        // The following methods are used as the default handles for an event and can be overridden by a derived class.
        /////////////////////////////////////////////////////
        protected virtual void OnWizInitialize(WizardControl pWizard)
        {
            Trace.LogEnter("WizardForm", "OnWizInitialize");
        }


        /// <summary>
        /// The navigation, finish and cancel handlers get a CancelEventArgs that an override can
        /// set; the base versions leave it as received.
        /// </summary>
        protected virtual void OnWizMoveNext(WizardControl pWizard, WizardTabPage pTabPage, CancelEventArgs eCancel)
        {
            Trace.LogEnter("WizardForm", "OnWizMoveNext");
        }


        protected virtual void OnWizMoveBack(WizardControl pWizard, WizardTabPage pTabPage, CancelEventArgs eCancel)
        {
            Trace.LogEnter("WizardForm", "OnWizMoveBack");
        }


        protected virtual void OnWizPageChanged(WizardControl pWizard, WizardTabPage pTabPage)
        {
            Trace.LogEnter("WizardForm", "OnWizPageChanged");
        }


        protected virtual void OnWizCancelled(WizardControl pWizardControl, CancelEventArgs e)
        {
            Trace.LogEnter("WizardForm", "OnWizCancelled");
        }


        protected virtual void OnWizFinished(WizardControl pWizardControl, CancelEventArgs e)
        {
            Trace.LogEnter("WizardForm", "OnWizFinished");
        }


		protected override void Dispose( bool disposing )
		{
            Trace.LogEnter("WizardForm", "Dispose", "{0}", disposing);

            // The components container is disposed only on explicit disposal, and the base form is
            // disposed afterwards.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Sizes, positions and texts come from the form's resources, keyed by control name. Cancel
		/// returns DialogResult.Cancel, Finish returns OK and Help none; Enter triggers Next and
		/// Escape triggers Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.WizardTitle = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.WizardControl1 = new WizardControl();
            this.tabPage1 = new WizardTabPage();
            this.grpWizardFrame = new Infragistics.Win.Misc.UltraGroupBox();
            this.panWindowFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            this.WizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpWizardFrame)).BeginInit();
            this.grpWizardFrame.SuspendLayout();
            this.panWindowFrame.ClientArea.SuspendLayout();
            this.panWindowFrame.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";

            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFinish.Name = "btnFinish";

            resources.ApplyResources(this.WizardTitle, "WizardTitle");
            this.WizardTitle.BackColor = System.Drawing.Color.White;
            this.WizardTitle.Image = global::ValdeZa.SpeechExec.DPM.Properties.Resources.WizardTopDefault;
            this.WizardTitle.Name = "WizardTitle";
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnHelp.Name = "btnHelp";

            resources.ApplyResources(this.WizardControl1, "WizardControl1");
            this.WizardControl1.BackButton = this.btnBack;
            this.WizardControl1.CancelButton = this.btnCancel;
            this.WizardControl1.Controls.Add(this.tabPage1);
            this.WizardControl1.FinishButton = this.btnFinish;
            this.WizardControl1.Name = "WizardControl1";
            this.WizardControl1.NextButton = this.btnNext;
            this.WizardControl1.SelectedIndex = 0;
            this.WizardControl1.TabStop = false;
            this.WizardControl1.TitleLabel = this.WizardTitle;

            this.tabPage1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";

            this.grpWizardFrame.Controls.Add(this.WizardControl1);
            resources.ApplyResources(this.grpWizardFrame, "grpWizardFrame");
            this.grpWizardFrame.Name = "grpWizardFrame";
            this.grpWizardFrame.StyleLibraryName = "NEWSTYLESET";
            this.grpWizardFrame.StyleSetName = "ULTRAGRPBOX_SQUARE";

            resources.ApplyResources(this.panWindowFrame, "panWindowFrame");
            this.panWindowFrame.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.panWindowFrame.ClientArea.Controls.Add(this.grpWizardFrame);
            this.panWindowFrame.Name = "panWindowFrame";
            this.panWindowFrame.StyleLibraryName = "NEWSTYLESET";
            this.panWindowFrame.StyleSetName = "ULTRAPANEL_FRAME";

            this.AcceptButton = this.btnNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panWindowFrame);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.WizardTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Name = "WizardForm";

            this.WizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpWizardFrame)).EndInit();
            this.grpWizardFrame.ResumeLayout(false);
            this.panWindowFrame.ClientArea.ResumeLayout(false);
            this.panWindowFrame.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
    }

    public class WizardTabPage : TabPage
    {
        /// <summary>
        /// Both flags are plain storage. Their false initial values match the DefaultValue
        /// attributes, so the designer does not serialize them unless they are changed.
        /// </summary>
        private bool m_bShowFinish = false;
        private bool m_bHidden = false;

        public WizardTabPage()
        {
            Trace.LogEnter("WizardTabPage", "WizardTabPage");
            // White page background, matching the white title label and first tab page set in the
            // form designer.
            this.BackColor = Color.White;
        }

        [
            DefaultValue(false),
            Category("Wizard"),
            Description("Allow the finished button to be displayed for this step")
        ]
        public bool ShowFinish
        {
            get { return m_bShowFinish; }
            set { m_bShowFinish = value; }
        }

        [
            DefaultValue(false),
            Category("Wizard"),
            Description("Hide this step of the wizard from appearing")
        ]
        public bool Hidden
        {
            get { return m_bHidden; }
            set { m_bHidden = value; }
        }
    }
}
