/*
 * Hosts a SpeechMagic editing control in a window, binds it to an editor view model, and answers
 * that view model's window requests: closing, blocking progress, jump point details, a save path
 * and tooltips. A user close is cancelled and deferred as Command.Close to the view model. The
 * view model then calls RequestClose, which raises PreviewClosing and, unless vetoed, sets
 * _closeFromCode and closes for real. After the first paint, a recorder view model may prompt for
 * the audio wizard. Setting DataContext hands the view model to the hosted control and binds the
 * window title to it.
 */
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
using SpeechExec.Core.UI.WinForms.Extensions;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.UI;
using SpeechExec.Recognition.SpeechMagic.UI.Controls;
using SpeechExec.Recognition.SpeechMagic.UI.Interfaces;
using SpeechExec.Recognition.SpeechMagic.UI.ViewModels;
using SpeechExec.Recognition.SpeechMagic.UI.ViewModels.AutotextProperties;
using SpeechExec.Recognition.SpeechMagic.UI.Windows;
using SpeechExec.Recognition.UI.Common.EventArgs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.UI.Common.Enums;
using ToolActionCancelEventArgs = SpeechExec.Recognition.SpeechMagic.UI.ViewModels.ToolActionCancelEventArgs;


namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition.SpeechMagic
{
    public class FrmSpeechMagicEditor : FrmSpecialRestorable, ISpeechMagicRecorderWindow, IToolTipProvider
    {
        private SpeechMagicEditorVMBase _dataContext;
        /// <summary>
        /// Set only in RequestClose; lets OnClosing tell a close routed through the view model from
        /// one started by the user or the system.
        /// </summary>
        private bool _closeFromCode;

        private IContainer components;
        private SpeechMagicControl _recControl;
        private ExecToolTipManager _toolTipManager;

        public event Action<ToolActionCancelEventArgs> PreviewClosing;

        public event Action AfterWindowActivated;

        public FrmSpeechMagicEditor()
        {
            Trace.LogEnter("FrmSpeechMagicRecorder", "FrmSpeechMagicRecorder");
            InitializeComponent();
            _recControl.ApplyToolTips(this);
        }

        /// <summary>
        /// Assigning null unbinds the form, clearing all of its DataBindings and not only the Text
        /// binding, and also clears the hosted control's view model.
        /// </summary>
        public SpeechMagicEditorVMBase DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                _recControl.DataContext = value;
                if (value != null)
                {
                    this.BindOneWay(x => x.Text, value, x => x.Title);
                }
                else
                {
                    DataBindings.Clear();
                }
            }
        }

        /// <summary>
        /// Creates the form handle first if it does not exist yet, so the editor can be reached
        /// before the window has been shown.
        /// </summary>
        public IRtfEditor RtfEditor
        {
            get
            {
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }

                return _recControl.RtfEditor;
            }
        }

        /// <summary>
        /// Acts only for a SpeechMagicRecorderVM whose session reports that the wizard is needed;
        /// other view models skip the prompt. Audio command processing is paused while the dialogs
        /// are up and resumed in finally, even if a dialog or the wizard throws. For example,
        /// choosing Run starts the wizard on this window's handle, and a NoDevicesAvailable result
        /// shows an error box titled with the window text.
        /// </summary>
        private void CheckDataContextAudioSettings()
        {
            Trace.LogEnter("SpeechMagicWorkflow", "CheckDataContextAudioSettings");
            var context = _dataContext as SpeechMagicRecorderVM;
            if (context != null && context.RecorderSession.IsAudioWizardNeeded)
            {
                // audiowizard is needed at first load
                try
                {
                    context.StopAudioCommandProcessing();

                    using (var frm = new FrmTaskDialog()
                    {
                        StartPosition = FormStartPosition.CenterParent,
                        Title = Properties.Resources.AudioWizardNeededTitle,
                        Message = Properties.Resources.AudioWizardNeededText,
                        Icon = SystemIcons.Warning,
                        IsCancelable = true,
                    })
                    {
                        // buttons must have proper order
                        frm.SetButtonOptions(0, Properties.Resources.AudioWizardRun, Properties.Resources.AudioWizardRunDescription, (int)DialogResult.Yes);
                        frm.SetButtonOptions(1, Properties.Resources.AudioWizardSkip, Properties.Resources.AudioWizardSkipDescription, (int)DialogResult.No);

                        // Button 0 was given the DialogResult.Yes value, so only Run starts the
                        // wizard; Skip or cancelling does nothing more.
                        if (frm.ShowDialog(this) == (int)DialogResult.Yes)
                        {
                            var result = context.RecorderSession.StartAudioWizard(Handle);
                            if (result == AudioWizardResult.NoDevicesAvailable)
                            {
                                MessageBox.Show(
                                    this,
                                    Properties.Resources.ErrorNoAudioDevice,
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                finally
                {
                    context.ResumeAudioCommandProcessing();
                }
            }
        }
        /// <summary>
        /// The prompt waits until after the base first-paint handling, so it opens over a window
        /// that is already drawn, with this form as its parent.
        /// </summary>
        protected override void OnFirstPaint(PaintEventArgs e)
        {
            base.OnFirstPaint(e);
            CheckDataContextAudioSettings();
        }

        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);
            OnAfterActivated();
        }

        private void OnAfterActivated()
        {
            AfterWindowActivated?.Invoke();
        }

        /// <summary>
        /// Only a close flagged by RequestClose actually proceeds; every other close is cancelled
        /// and turned into a view model command.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_closeFromCode)
            {
                // Detaching the view model removes the title binding before the window goes away,
                // and the owner is activated so focus returns to it.
                DataContext = null;
                Owner?.Activate();
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = true;

                // BeginInvoke runs the command after this handler returns, so the view model's
                // call to RequestClose and then Close does not happen inside the current closing
                // event.
                BeginInvoke(new Action(delegate
                {
                    _dataContext.ExecuteCommand(Command.Close, false);
                }));
            }
        }

        /// <summary>
        /// Any PreviewClosing subscriber can veto by setting Cancel. Returns true only when the
        /// window was told to close; the Close call re-enters OnClosing with the flag set.
        /// </summary>
        bool ISpeechMagicRecorderWindow.RequestClose(Command action)
        {
            Trace.LogEnter("FrmSpeechMagicRecorder", "RequestClose", "action = {0}", action);

            var e = new ToolActionCancelEventArgs(action);
            PreviewClosing?.Invoke(e);

            if (!e.Cancel)
            {
                _closeFromCode = true;
                Close();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shows a modal, text-only progress form while the action runs as a background task that
        /// receives a window handle. The message label is set just before the action runs, and the
        /// error callback returns true for every exception.
        /// </summary>
        void ISpeechMagicRecorderWindow.ExecuteActionWithBlockingForm(Action<IntPtr> action, string message)
        {
            Trace.LogEnter("FrmSpeechMagicRecorder", nameof(ISpeechMagicRecorderWindow.ExecuteActionWithBlockingForm));
            using (var blockingForm = new TransparentProgress())
            {
                blockingForm.InitializeFormToShowTextOnly();
                blockingForm.ShowDialogWithBackgroundTask(
                    FindForm(),
                    delegate (IntPtr formHandle)
                    {
                        blockingForm.SetProgressLabel(message);
                        action(formHandle);
                    },
                    Handle,
                    delegate (Exception exc)
                    {
                        return true;
                    });
            }
        }

        /// <summary>
        /// Assumes the session is an IAutotextEditorSession. The warning about named jump points is
        /// shown only while the session has none yet.
        /// </summary>
        JumpPoint ISpeechMagicRecorderWindow.GetNewJumppointDetails()
        {
            Trace.LogEnter("FrmSpeechMagicRecorder", nameof(ISpeechMagicRecorderWindow.GetNewJumppointDetails));

            var session = DataContext.Session as IAutotextEditorSession;
            var jumpPropertiesVm = new JumpPointPropertiesVM(DataContext.Session as IAutotextEditorSession);
            jumpPropertiesVm.IsDisplayingWarningAboutNamedJumppoint = !session.HasAnyNamedJumppoint();

            var wnd = new WndNewJumpPoint()
            {
                HelpId = HelpID,
                DataContext = jumpPropertiesVm
            };
            // The dialog result is a nullable bool, so both false and null lead to a null result.
            if (wnd.ShowDialog(this) == true)
            {
                return new JumpPoint(jumpPropertiesVm.Name, jumpPropertiesVm.PhoneticTranscription);
            }

            return null;
        }

        /// <summary>
        /// Returns the chosen file path with an overwrite prompt, or null when the dialog is
        /// cancelled.
        /// </summary>
        string ISpeechMagicRecorderWindow.GetDocumentPath()
        {
            Trace.LogEnter("FrmSpeechMagicRecorder", nameof(ISpeechMagicRecorderWindow.GetDocumentPath));

            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = Properties.Resources.FilterRtfFiles;
                dlg.OverwritePrompt = true;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    return dlg.FileName;
                }
            }

            return null;
        }

        /// <summary>
        /// Passes the formatted text to the tooltip manager configured in InitializeComponent.
        /// </summary>
        void IToolTipProvider.SetToolTipFormatted(Control control, string formattedToolTip)
        {
            Trace.LogEnter("FrmSpeechMagicRecorder", nameof(IToolTipProvider.SetToolTipFormatted));

            _toolTipManager.SetUltraToolTip(control, new UltraToolTipInfo() { ToolTipTextFormatted = formattedToolTip });
        }

        /// <summary>
        /// The interface event forwards to the base class FirstPaint, so subscribers through the
        /// interface hear the same event as those on the base.
        /// </summary>
        event Action ISpeechMagicRecorderWindow.FirstPaint
        {
            add
            {
                base.FirstPaint += value;
            }
            remove
            {
                base.FirstPaint -= value;
            }
        }

        /// <summary>
        /// Besides the designer components, disposes the view model's session if a view model is
        /// still attached at disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (DataContext != null)
                {
                    DataContext.Session.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The tooltips are balloon-style, disappear after 15000 ms and are capped at a length of
        /// 100. The editing control fills the client area, and the window cannot shrink below 900
        /// by 500.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toolTipManager = new ValdeZa.SpeechExec.UICommon.Controls.ExecToolTipManager(this.components);
            this._recControl = new SpeechMagicControl();
            this.SuspendLayout();

            // _toolTipManager
            this._toolTipManager.AutoPopDelay = 15000;
            this._toolTipManager.ContainingControl = this;
            this._toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            this._toolTipManager.MaxLength = 100;

            // _recControl
            this._recControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._recControl.Location = new System.Drawing.Point(0, 0);
            this._recControl.Name = "_recControl";
            this._recControl.Size = new System.Drawing.Size(884, 462);
            this._recControl.TabIndex = 2;

            // FrmSpeechMagicRecorder
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 462);
            this.Controls.Add(this._recControl);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(900, 500);
            this.Name = "FrmSpeechMagicRecorder";
            this.Text = "FrmSpeechMagicRecorder";
            this.ResumeLayout(false);
        }
    }
}
