/*
 * Shows one training step as a row made of a name label, a progress bar and a state label, and
 * refreshes the last two from a TrainingStepVM. BindToViewModel must be called before any state
 * can be shown. Every property change on the view model triggers a full refresh, marshalled onto
 * the UI thread when it is raised on another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Core.UI;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Recognition.Training;
using ValdeZa.SpeechExec.UICommon.ViewModel;

namespace ValdeZa.SpeechExec.UICommon.Controls.Recognition
{
    /// <summary>
    /// One line of the training page: the step's name (the control's Text), its state and its progress.
    /// </summary>
    public class TrainingStep : BindableUserControl
    {
        private readonly Label lblName = new Label { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label lblState = new Label { AutoSize = false, Dock = DockStyle.Right, Width = 90, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Right, Width = 120, Minimum = 0, Maximum = 100 };
        private TrainingStepVM _vm;

        public TrainingStep()
        {
            // Docking is laid out from the last added control: lblState takes the right edge, the
            // progress bar sits to its left and the name fills the rest.
            Controls.Add(lblName);
            Controls.Add(progress);
            Controls.Add(lblState);
            Height = 22;
        }

        public override string Text
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        /// <summary>The state and progress follow the step's view model.</summary>
        public override void BindToViewModel(ViewModelBase viewModel)
        {
            Trace.LogEnter("TrainingStep", "BindToViewModel");
            _vm = (TrainingStepVM)viewModel;
            _vm.PropertyChanged += (s, e) =>
            {
                if (InvokeRequired) BeginInvoke(new Action(ShowState)); else ShowState();
            };
            ShowState();
        }

        private void ShowState()
        {
            // Clamped because ProgressBar rejects values outside its 0 to 100 range, so 130 shows
            // as 100 and -5 as 0.
            progress.Value = Math.Max(0, Math.Min(100, _vm.ProgressPercentage));
            progress.Visible = _vm.State == TrainingStepStatus.InProgress;
            // NotStarted shows an empty label; every other state shows its enum name.
            lblState.Text = _vm.State == TrainingStepStatus.NotStarted ? "" : _vm.State.ToString();
        }
    }
}
