/*
 * Hosts either wizard on one form and leaves the page flow to the view model. The page control is
 * chosen by the view model's type. The current page, the caption, the cancel text and the enabled
 * and visible state of each button are bound one way from the view model, and Back and Next just
 * call into it. Finish and Cancel act on the training only when the view model is a
 * DpmDragonTrainingProfileWizardVM, and closing runs Cleanup only for a
 * DpmDragonTrainingSetupWizardVM.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Core.UI;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Controls.Recognition;
using ValdeZa.SpeechExec.UICommon.ViewModel;

namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    /// <summary>
    /// The wizard of the Dragon training from a DPM: the set-up pages (DpmDragonTrainingSetup) or the training pages
    /// (DpmDragonTrainingProfile), with Back, Next, Finish, Cancel and Help following the wizard's view model.
    /// </summary>
    public class FrmDpmDragonTrainingWizard<TPage> : FrmBase where TPage : struct
    {
        private readonly WizardViewModelBase<TPage> _viewModel;
        private readonly Button btnBack, btnNext, btnFinish, btnCancel, btnHelp;

        public FrmDpmDragonTrainingWizard(WizardViewModelBase<TPage> viewModel, SrInternalSourceTrainingVM trainingViewModel)
        {
            Trace.LogEnter("FrmDpmDragonTrainingWizard", "FrmDpmDragonTrainingWizard");
            _viewModel = viewModel;

            // Any view model other than the set-up one gets the training pages.
            BindableUserControl pages = viewModel is DpmDragonTrainingSetupWizardVM ? (BindableUserControl)new DpmDragonTrainingSetup() : new DpmDragonTrainingProfile();
            pages.Dock = DockStyle.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            btnHelp = new Button { Text = CommonStrings.TEXT_HELP, Width = 90 };
            btnCancel = new Button { Width = 90 };
            btnFinish = new Button { Text = "Finish", Width = 90 };
            btnNext = new Button { Text = Resources.UICommonStrings.NEXT, Width = 90 };
            btnBack = new Button { Text = "Back", Width = 90 };
            // The panel flows right to left, so the first control added sits at the right edge: on
            // screen the order reads Back, Next, Finish, Cancel, Help.
            buttons.Controls.AddRange(new Control[] { btnHelp, btnCancel, btnFinish, btnNext, btnBack });
            // The filled page control is added before the bottom-docked panel, so the panel takes
            // its 40 pixels first.
            Controls.Add(pages);
            Controls.Add(buttons);
            ClientSize = new Size(620, 440);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;

            // The training view model is optional, and when present both view models are bound to
            // the same page control.
            if (trainingViewModel != null)
            {
                pages.BindToViewModel(trainingViewModel);
            }
            pages.BindToViewModel(viewModel);
            pages.DataBindings.Add("SelectedPage", viewModel, "CurrentPage", false, DataSourceUpdateMode.Never);
            DataBindings.Add("Text", viewModel, "Title", false, DataSourceUpdateMode.Never);
            btnCancel.DataBindings.Add("Text", viewModel, "CancelButtonText", false, DataSourceUpdateMode.Never);
            // Each button binds to properties named from its label, e.g. Next to IsNextEnabled and
            // IsNextVisible, so the view model must expose these exact names.
            foreach (var binding in new[] { Tuple.Create(btnBack, "Back"), Tuple.Create(btnNext, "Next"), Tuple.Create(btnFinish, "Finish"), Tuple.Create(btnCancel, "Cancel") })
            {
                binding.Item1.DataBindings.Add("Enabled", viewModel, "Is" + binding.Item2 + "Enabled", false, DataSourceUpdateMode.Never);
                binding.Item1.DataBindings.Add("Visible", viewModel, "Is" + binding.Item2 + "Visible", false, DataSourceUpdateMode.Never);
            }

            btnBack.Click += (s, e) => _viewModel.Back();
            btnNext.Click += (s, e) => _viewModel.Next();
            btnFinish.Click += (s, e) => Finish();
            btnCancel.Click += (s, e) => Cancel();
            // The help id is read at click time, so it follows whatever the view model holds at
            // that moment.
            btnHelp.Click += (s, e) => { HelpID = _viewModel.HelpID; ShowHelp(); };
            var trainingWizard = viewModel as DpmDragonTrainingProfileWizardVM;
            if (trainingWizard != null)
            {
                trainingWizard.DpmDragonTrainingCanceled += (s, e) => Close();
            }
        }

        private void Finish()
        {
            Trace.LogEnter("FrmDpmDragonTrainingWizard", "Finish");
            (_viewModel as DpmDragonTrainingProfileWizardVM)?.FinishTraining();
            // Setting the result closes the modal form with OK, after the training, if any, has
            // been finished.
            DialogResult = DialogResult.OK;
        }

        /// <summary>The training is asked to stop (it closes the wizard once stopped); any other wizard closes.</summary>
        private void Cancel()
        {
            Trace.LogEnter("FrmDpmDragonTrainingWizard", "Cancel");
            var trainingWizard = _viewModel as DpmDragonTrainingProfileWizardVM;
            if (trainingWizard != null)
            {
                trainingWizard.CancelTraining();
            }
            else
            {
                Close();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            (_viewModel as DpmDragonTrainingSetupWizardVM)?.Cleanup();
            // Runs on every way of closing, whether Finish, Cancel or the title bar, so the set-up
            // wizard is cleaned up whatever the outcome.
            base.OnClosed(e);
        }
    }
}
