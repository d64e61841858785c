/*
 * A WinForms window hosts a SpeechKit recognition control and is driven by a view model that
 * supplies the caption and handles commands. A close started by the user is cancelled and passed
 * to the view model as a CloseWindow command. The view model then calls RequestClose, which raises
 * PreviewClosing and, unless that is vetoed, sets a flag so the next OnClosing pass really closes.
 * The window also hands out the rich text editor, creating its handle first, and offers an RTF
 * save prompt, a blocking progress overlay for long actions and formatted tooltips for the hosted
 * control.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechKit.UI.Controls;
using SpeechExec.Recognition.SpeechKit.UI.Interfaces;
using SpeechExec.Recognition.SpeechKit.UI.Properties;
using SpeechExec.Recognition.SpeechKit.UI.ViewModels;
using SpeechExec.Recognition.UI.Common.Enums;
using SpeechExec.Recognition.UI.Common.EventArgs;
using static SpeechExec.Core.UI.WinForms.Extensions.ControlExtensions;

namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition.SpeechKit
{
    public class FrmSpeechKitEditor : FrmSpecialRestorable, ISpeechKitRecorderWindow, IToolTipProvider
    {
        private SpeechKitEditorVMBase? _dataContext;
        /// <summary>
        /// Set only by RequestClose, so OnClosing can tell a close approved by the view model from
        /// one started by the user or the system.
        /// </summary>
        private bool _closeFromCode;

        public event Action<ToolActionCancelEventArgs> PreviewClosing;

        public FrmSpeechKitEditor()
        {
            Trace.LogEnter(nameof(FrmSpeechKitEditor), nameof(FrmSpeechKitEditor));

            InitializeComponent();

            HelpID = 193;

            // The hosted control registers its tooltips back through this form's IToolTipProvider
            // implementation, so _toolTipManager must already exist from InitializeComponent.
            _recControl.ApplyToolTips(this);
        }

        /// <summary>
        /// Setting a value passes it to the hosted control and binds the window caption one-way to
        /// Title. Setting null clears every binding on the form, which OnClosing does before the
        /// window goes away.
        /// </summary>
        public SpeechKitEditorVMBase? DataContext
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

        public event Action AfterWindowActivated;

        public IRtfEditor RtfEditor
        {
            get
            {
                // Ensures the underlying rich text control has a window handle, so callers can use
                // the editor before the form has been shown.
                CreateHandleIfNeeded();

                return _recControl.RtfEditor;
            }
        }

        public RichTextBox RtfControlAsRichTextBox
        {
            get
            {
                CreateHandleIfNeeded();

                return _recControl.RtfControlAsRichTextBox;
            }
        }

        protected override void OnFirstPaint(PaintEventArgs e)
        {
            base.OnFirstPaint(e);
        }

        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);

            // Raised on every activation, including when the user returns from another window, not
            // only the first time.
            OnAfterActivated();
        }

        private void OnAfterActivated()
        {
            AfterWindowActivated?.Invoke();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (_closeFromCode)
            {
                DataContext = null;
                if (Owner != null)
                {
                    Owner.Activate();
                }

                base.OnClosing(e);

                return;
            }

            // The user's close is cancelled and handed to the view model. BeginInvoke queues the
            // command to run after this closing event returns, so the later RequestClose and its
            // Close call are not nested inside this one.
            e.Cancel = true;
            BeginInvoke(new Action(() => { _dataContext!.ExecuteCommand(Command.CloseWindow, false); }));
        }

        bool ISpeechKitRecorderWindow.RequestClose(Command action)
        {
            Trace.LogEnter(nameof(FrmSpeechKitEditor), nameof(ISpeechKitRecorderWindow.RequestClose), "action = {0}", action);
            ToolActionCancelEventArgs cancelArgs = new(action);

            // Any subscriber may set Cancel. The window then stays open and the method returns
            // false.
            PreviewClosing?.Invoke(cancelArgs);

            if (!cancelArgs.Cancel)
            {
                _closeFromCode = true;

                Close();
                return true;
            }

            return false;
        }

        void ISpeechKitRecorderWindow.ExecuteActionWithBlockingForm(Action<IntPtr> action, string message)
        {
            Trace.LogEnter(nameof(FrmSpeechKitEditor), nameof(ISpeechKitRecorderWindow.ExecuteActionWithBlockingForm));

            using var blockingForm = new TransparentProgress();
            blockingForm.InitializeFormToShowTextOnly();
            // The action runs as a background task while the overlay is shown over this form, and
            // it receives this form's handle. The message is shown in the overlay's label just
            // before the action runs.
            blockingForm.ShowDialogWithBackgroundTask<IntPtr>(FindForm()!, formHandle =>
            {
                blockingForm.SetProgressLabel(message);
                action.Invoke(formHandle);
            }, Handle, (_) => { return true; });
        }

        string? ISpeechKitRecorderWindow.GetDocumentPath()
        {
            Trace.LogEnter(nameof(FrmSpeechKitEditor), nameof(ISpeechKitRecorderWindow.GetDocumentPath));

            using SaveFileDialog dlgSave = new();
            dlgSave.Filter = Properties.Resources.FilterRtfFiles;
            dlgSave.OverwritePrompt = true;

            // Returns null when the user cancels the dialog. The filter limits the choice to RTF
            // files.
            if (dlgSave.ShowDialog(this) == DialogResult.OK)
            {
                return dlgSave.FileName;
            }

            return null;
        }

        void IToolTipProvider.SetToolTipFormatted(Control control, string formattedToolTip)
        {
            Trace.LogEnter(nameof(FrmSpeechKitEditor), nameof(IToolTipProvider.SetToolTipFormatted));

            _toolTipManager.SetUltraToolTip(control, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipTextFormatted = formattedToolTip });
        }

        private void CreateHandleIfNeeded()
        {
            Trace.LogEnter(nameof(FrmSpeechKitEditor), nameof(CreateHandleIfNeeded));
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();

                // Skipped when DataContext has already been cleared, as the close path through
                // OnClosing does.
                if (DataContext != null)
                {
                    DataContext.Session.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer? components;
        private ExecToolTipManager _toolTipManager = null!;
        private SpeechKitControl _recControl = null!;

        /// <summary>
        /// The tooltip manager belongs to components, so disposing components in Dispose also
        /// disposes the manager.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this._toolTipManager = new ExecToolTipManager(this.components);
            this._recControl = new SpeechKitControl();
            this.SuspendLayout();
            // 
            // _toolTipManager
            // 
            this._toolTipManager.AutoPopDelay = 15000;
            this._toolTipManager.ContainingControl = this;
            this._toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this._toolTipManager.MaxLength = 100;
            // 
            // _recControl
            // 
            this._recControl.Dock = DockStyle.Fill;
            this._recControl.Location = new System.Drawing.Point(0, 0);
            this._recControl.Name = "_recControl";
            this._recControl.Size = new System.Drawing.Size(884, 462);
            this._recControl.TabIndex = 2;
            // 
            // FrmSpeechKitEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 462);
            this.Controls.Add(this._recControl);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(900, 500);
            this.Name = "FrmSpeechKitEditor";
            this.Text = "FrmSpeechKitRecorder";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Forwards interface subscriptions straight to the base class FirstPaint event, so both
        /// share one list of handlers.
        /// </summary>
        event Action ISpeechKitRecorderWindow.FirstPaint
        {
            add => base.FirstPaint += value;
            remove => base.FirstPaint -= value;
        }
    }
}
