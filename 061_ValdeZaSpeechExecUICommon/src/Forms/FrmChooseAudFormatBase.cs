/*
 * Presents an audio format choice dialog built around an AudioConfPanel with OK and Cancel
 * buttons. Callers configure the panel through the write-only DSSEnabled, DS2Enabled and
 * ConversionMode properties and may preselect a format with setSelectedAudioFormat. After the
 * dialog closes they read Extension and SelectedWaveFormat back; each of these members only
 * forwards to the panel. The panel's ValidExtensionSelected event decides whether OK can be
 * pressed, and the two buttons close the dialog by setting DialogResult.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public class FrmChooseAudFormatBase : FrmBase
    {
        //****************************************************************
        // ATTRIBUTES
        //****************************************************************
        #region Private Members
        private Infragistics.Win.Misc.UltraPanel panWindow;
        /// <summary>
        /// Protected rather than private, so derived forms can reach the button strip.
        /// </summary>
        protected Infragistics.Win.Misc.UltraPanel panDlgButtons;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        /// <summary>
        /// Holds all format state: every property and setSelectedAudioFormat on this form reads or
        /// writes it directly, and the form keeps no copy of the values.
        /// </summary>
        private ValdeZa.SpeechExec.UICommon.Controls.AudioConfPanel panAudioConf;
        private System.ComponentModel.IContainer components;
        #endregion

        //****************************************************************
        // DESTRUCTOR
        //****************************************************************
        #region Destructor
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FrmChooseAudFormatBase", "Dispose", "{0}", disposing);
            if (disposing)
            {
                // InitializeComponent never assigns components, so the null check keeps this from
                // throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        //****************************************************************
        // INITIALIZATION
        //****************************************************************
        #region GUI Initialization
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChooseAudFormatBase));
            this.panWindow = new Infragistics.Win.Misc.UltraPanel();
            this.panAudioConf = new ValdeZa.SpeechExec.UICommon.Controls.AudioConfPanel();
            this.panDlgButtons = new Infragistics.Win.Misc.UltraPanel();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.panWindow.ClientArea.SuspendLayout();
            this.panWindow.SuspendLayout();
            this.panDlgButtons.ClientArea.SuspendLayout();
            this.panDlgButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panWindow
            // 
            resources.ApplyResources(this.panWindow, "panWindow");
            // 
            // panWindow.ClientArea
            // 
            this.panWindow.ClientArea.Controls.Add(this.panAudioConf);
            this.panWindow.ClientArea.Controls.Add(this.panDlgButtons);
            this.panWindow.Name = "panWindow";
            // 
            // panAudioConf
            // 
            resources.ApplyResources(this.panAudioConf, "panAudioConf");
            this.panAudioConf.ConversionMode = false;
            this.panAudioConf.Name = "panAudioConf";
            // 
            // panDlgButtons
            // 
            // 
            // panDlgButtons.ClientArea
            // 
            this.panDlgButtons.ClientArea.Controls.Add(this.btnOK);
            this.panDlgButtons.ClientArea.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panDlgButtons, "panDlgButtons");
            this.panDlgButtons.Name = "panDlgButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmChooseAudFormatBase
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panWindow);
            this.Name = "FrmChooseAudFormatBase";
            this.panWindow.ClientArea.ResumeLayout(false);
            this.panWindow.ClientArea.PerformLayout();
            this.panWindow.ResumeLayout(false);
            this.panDlgButtons.ClientArea.ResumeLayout(false);
            this.panDlgButtons.ClientArea.PerformLayout();
            this.panDlgButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        //****************************************************************
        // CONSTRUCTORS
        //****************************************************************
        #region Constructors
        public FrmChooseAudFormatBase()
        {
            Trace.LogEnter("FrmChooseAudFormatBase", "FrmChooseAudFormatBase");

            // Must run before the subscription below, because panAudioConf is created inside
            // InitializeComponent and is null until then.
            InitializeComponent();
            // Set standard background color 
            this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;

            // Keeps OK enabled only while the panel reports a valid extension.
            this.panAudioConf.ValidExtensionSelected += new ValdeZa.SpeechExec.UICommon.Controls.AudioConfPanel.ValidExtensionEventHandler(onValidExtensionSelected);
            RestoreSizeInFirstPaint = false;
        }
        #endregion

        public void setSelectedAudioFormat(WAVEFORMATEX wfx)
        {
            Trace.LogEnter("FrmChooseAudFormatBase", "setSelectedAudioFormat");
            this.panAudioConf.setSelectedAudioFormat(wfx);
        }
        //****************************************************************
        // EVENTS
        //****************************************************************
        #region Events
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmChooseAudFormatBase", "btnOK_Click");
            // btnOK has no DialogResult of its own, so setting it here is what ends a modal dialog
            // with OK.
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmChooseAudFormatBase", "btnCancel_Click");
            this.DialogResult = DialogResult.Cancel;
        }

        private void onValidExtensionSelected(bool valid)
        {
            Trace.LogEnter("FrmChooseAudFormatBase", "onValidExtensionSelected", "{0}", valid);
            this.btnOK.Enabled = valid;
        }

        #endregion //Events
        //####################################################################
        // PROPERTIES
        //####################################################################
        #region Properties

        [System.ComponentModel.Browsable(false)]
        public bool DSSEnabled
        {
            // Write-only: the value goes straight to the panel and can't be read back from this
            // form.
            set { this.panAudioConf.DSSEnabled = value; }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool DS2Enabled
        {
            set { this.panAudioConf.DS2Enabled = value; }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool ConversionMode
        {
            set { this.panAudioConf.ConversionMode = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string Extension
        {
            // Read after the dialog closes to get the chosen extension, which lives only in the
            // panel.
            get { return this.panAudioConf.Extension; }
        }

        [System.ComponentModel.Browsable(false)]
        public WAVEFORMATEX SelectedWaveFormat
        {
            get { return this.panAudioConf.SelectedWaveFormat; }
        }

        #endregion //Properties
    }
}
