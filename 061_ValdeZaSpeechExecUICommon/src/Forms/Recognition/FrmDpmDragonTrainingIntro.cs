using System;
using ValdeZa.SpeechExec.UICommon.Enums;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.ViewModel;

namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    /// <summary>
    /// Form for handling FrmDpmDragonTrainingIntro of Source.
    /// </summary>
    public partial class FrmDpmDragonTrainingIntro : FrmBase
    {
        #region Members
        /// <summary>
        /// View Model of this Intro Form.
        /// </summary>
        private SrInternalSourceTrainingVM _vm;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor of the FrmDpmDragonTrainingIntro.
        /// </summary>
        /// <param name="srInternalSourceTrainingIntroVM">srInternalSourceTrainingIntroVM to give the constructor</param>
        public FrmDpmDragonTrainingIntro(SrInternalSourceTrainingVM srInternalSourceTrainingIntroVM)
        {
            Trace.LogEnter("FrmDpmDragonTrainingIntro", "FrmDpmDragonTrainingIntro");
            InitializeComponent();

            BackColor = System.Drawing.Color.White;
            _vm = srInternalSourceTrainingIntroVM;
            // CreateBindings binds to _vm, so the view model has to be assigned before this call.
            CreateBindings();
            HelpID = 122;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Method for creating Form Bindings.
        /// </summary>
        private void CreateBindings()
        {
            Trace.LogEnter("FrmDpmDragonTrainingIntro", "CreateBindings");
            lblConnectedDpm.DataBindings.Add("Text", _vm, "DpmDeviceType", false, DataSourceUpdateMode.OnPropertyChanged);
            // Profile values are one-way: the view model fills these labels and nothing is written
            // back. The *Text labels beside them keep their resource captions.
            lblUserName.DataBindings.Add("Text", _vm, "DragonProfileName", false, DataSourceUpdateMode.Never);
            lblTopic.DataBindings.Add("Text", _vm, "DragonProfileTopic", false, DataSourceUpdateMode.Never);
            lblSource.DataBindings.Add("Text", _vm, "DragonProfileSource", false, DataSourceUpdateMode.Never);
            // Both wizard buttons are enabled only while IsDpmConnected is true, so neither wizard
            // can be opened from here without a connected recorder.
            btnSetUpDpm.DataBindings.Add("Enabled", _vm, "IsDpmConnected", false, DataSourceUpdateMode.Never);
            btnTrainSource.DataBindings.Add("Enabled", _vm, "IsDpmConnected", false, DataSourceUpdateMode.Never);
        }
        #endregion
        #region Private Events
        /// <summary>
        /// Event handler for the click event of btnSetUpDpm.
        /// </summary>
        /// <param name="sender">Indicates sender parameter</param>
        /// <param name="e">Indicates to EventArgs</param>
        private void btnSetUpDpm_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmDpmDragonTrainingIntro", "btnSetUpDpm_Click");
            // ShowDialog does not dispose the form when it closes, so the using block does. The
            // wizard also receives the intro view model.
            using (FrmDpmDragonTrainingWizard<DpmDragonTrainingSetupWizardPages> setUpWizard = new FrmDpmDragonTrainingWizard<DpmDragonTrainingSetupWizardPages>(new DpmDragonTrainingSetupWizardVM(_vm.DpmAccessor, _vm.DragonProfileName), _vm))
            {
                setUpWizard.ShowDialog(this);
            }
        }
        /// <summary>
        /// Event handler for the click event of btnTrainSource.
        /// </summary>
        /// <param name="sender">Indicates sender to the parameter</param>
        /// <param name="e"> EventArgs parameter</param>
        private void btnTrainSource_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmDpmDragonTrainingIntro", "btnTrainSource_Click");
            DpmDragonTrainingProfileWizardVM dragonTrainWizardVM = new DpmDragonTrainingProfileWizardVM(_vm.DpmAccessor, _vm.DictationPlayback, _vm.DragonProfile);
            using (FrmDpmDragonTrainingWizard<DpmDragonTrainingProfileWizardPages> trainWizard = new FrmDpmDragonTrainingWizard<DpmDragonTrainingProfileWizardPages>(dragonTrainWizardVM, _vm))
            {
                // Set after the wizard is built and before it is shown, so the view model can
                // reach the form while the dialog runs; the wizard's constructor cannot rely on
                // it.
                dragonTrainWizardVM.WizardForm = trainWizard;
                trainWizard.ShowDialog(this);
            }
        }
        #endregion
    }
}
