/*
 * Holds the state that SpeechKit editor view models share and that the view binds to: title, panel
 * visibility, autotext list width and RTF zoom factor. Construction stores the session, window and
 * dictation properties, then calls the virtual Initialize. That subscribes to the window's closing
 * and activation events and creates a CommandExecutor tied to this instance. Window events are
 * relayed outward through PreviewClose and AfterWindowActivated. Commands pass through
 * ExecuteCommand to the executor. Derived classes supply the editor type and decide which RTF
 * commands are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using swd = System.Windows.Data;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using SpExec.Controls.Wpf.Common.ViewModels;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.Common.Interfaces.SpeechKit;
using SpeechExec.Recognition.SpeechKit.UI.Interfaces;
using SpeechExec.Recognition.SpeechKit.UI.ViewModels.Commands;
using SpeechExec.Recognition.UI.Common.Enums;
using SpeechExec.Recognition.UI.Common.EventArgs;
using SpeechExec.Recognition.UI.Common.ViewModel;

namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels
{
    public abstract class SpeechKitEditorVMBase : ObservableObject
    {
        #region Properties & Data Members

        private string _Title;
        /// <summary>
        /// Change args are built once per type from the property expression and reused on every
        /// raise, so no args object is allocated per change.
        /// </summary>
        private static readonly PropertyChangedEventArgs _TitleChangedArgs = CreateArgs<SpeechKitEditorVMBase>(o => o.Title);

        /// <summary>
        /// Protected so that a derived class overriding IsDictationPropertyPanelVisible can raise
        /// the same notification.
        /// </summary>
        protected static readonly PropertyChangedEventArgs _IsDictationPropertyPanelVisibleChangedArgs = CreateArgs<SpeechKitEditorVMBase>(o => o.IsDictationPropertyPanelVisible);
        private bool _IsDictationPropertyPanelVisible;
        private static readonly PropertyChangedEventArgs _IsAutotextListVisibleChangedArgs = CreateArgs<SpeechKitEditorVMBase>(o => o.IsAutotextListVisible);
        private bool _IsAutotextListVisible;
        private static readonly PropertyChangedEventArgs _AutotextListWidthChangedArgs = CreateArgs<SpeechKitEditorVMBase>(o => o.AutotextListWidth);
        private int _AutotextListWidth;
        private static readonly PropertyChangedEventArgs _RtfZoomFactorChangedArgs = CreateArgs<SpeechKitEditorVMBase>(o => o.RtfZoomFactor);
        private double _RtfZoomFactor;

        /// <summary>
        /// Initialize is virtual and runs inside this constructor, so an override executes before
        /// the derived constructor's body has set anything of its own.
        /// </summary>
        public SpeechKitEditorVMBase(ISpeechKitRecorderSession session, ISpeechKitRecorderWindow window, DictationPropertiesVM dictPropsVM)
        {
            Trace.LogEnter("SpeechKitEditorVMBase", "SpeechKitEditorVMBase");
            Session = session;
            Window = window;
            DictationPropertiesVM = dictPropsVM;
            Initialize();
        }

        protected virtual void Initialize()
        {
            Trace.LogEnter("SpeechKitEditorVMBase", "Initialize");
            //Subscribe to the events that get fired from the view.
            Window.PreviewClosing += new Action<ToolActionCancelEventArgs>(PreviewWindowClosing);
            // Both subscriptions relay the window's events through the public events below. They
            // are made before the command executor exists.
            Window.AfterWindowActivated += new Action(Window_AfterWindowActivated);

            // The executor receives this instance, which is why it is created only after Session
            // and Window are assigned.
            CommandExecutor = ObjectFactory.GetInstance<CommandExecutor>(false, this);
        }

        internal RecognizerType RecognizerType => RecognizerType.SpeechKit;


        public string Title
        {
            get { return _Title; }

            protected set
            {
                // Assigning the current value raises no notification; only a real change does.
                if (_Title != value)
                {
                    _Title = value;
                    RaisePropertyChanged(_TitleChangedArgs);
                }
            }
        }
        ///<summary>
        ///Gets the session to which this instance of view model is mapped to.
        /// </summary>
        [NotNotifyProperty]
        public ISpeechKitRecorderSession Session { get; private set; }

        [NotNotifyProperty]
        public ToolbarStateVM ToolbarStateVM { get; protected set; }

        [NotNotifyProperty]
        internal CommandExecutor CommandExecutor { get; private set; }

        /// <summary>
        /// Exposing property value to view.
        /// setting this property true will result setting 
        /// Visibility.Visible in the view property-><see cref="DictationSideState.IsVisible"/>.
        /// </summary>
        public virtual bool IsDictationPropertyPanelVisible
        {
            get
            {
                return _IsDictationPropertyPanelVisible;
            }
            set
            {
                if (_IsDictationPropertyPanelVisible != value)
                {
                    _IsDictationPropertyPanelVisible = value;
                    RaisePropertyChanged(_IsDictationPropertyPanelVisibleChangedArgs);
                }
            }
        }

        /// <summary>
        /// The color for the RTF border
        /// </summary>
        public virtual Color RtfBorderColor
        {
            get
            {
                // Returns the default frame border colour unless a derived class overrides it.
                return StyleConstants.DefaultFrameBorderColor;
            }
        }

        /// <summary>
        /// Gets the recorder window.
        /// </summary>        
        [NotNotifyProperty]
        public ISpeechKitRecorderWindow Window { get; private set; }

        [NotNotifyProperty]
        public DictationPropertiesVM DictationPropertiesVM { get; private set; }

        public bool IsAutotextListVisible
        {
            get
            {
                return _IsAutotextListVisible;
            }
            set
            {
                if (_IsAutotextListVisible != value)
                {
                    _IsAutotextListVisible = value;
                    RaisePropertyChanged(_IsAutotextListVisibleChangedArgs);
                }
            }
        }

        public int AutotextListWidth
        {
            get
            {
                return _AutotextListWidth;
            }
            set
            {
                if (_AutotextListWidth != value)
                {
                    _AutotextListWidth = value;
                    RaisePropertyChanged(_AutotextListWidthChangedArgs);
                }
            }
        }

        public double RtfZoomFactor
        {
            get
            {
                return _RtfZoomFactor;
            }
            set
            {
                // Exact comparison of doubles: setting 1.0 when the value is already 1.0 raises
                // nothing, but 1.0000001 counts as a change.
                if (_RtfZoomFactor != value)
                {
                    _RtfZoomFactor = value;
                    RaisePropertyChanged(_RtfZoomFactorChangedArgs);
                }
            }
        }

        public Icon AppIcon { get; set; }
        #endregion Properties & Data Members

        #region Event Handlers
        public event Action<ToolActionCancelEventArgs> PreviewClose;

        public event Action AfterWindowActivated;
        #endregion Event Handlers

        #region Methods
        /// <summary>
        /// Distinctly a viewcommand generators or the place to handle device buttons along with keyboard
        /// shortcuts. It typecasts internally and call the appropriate method 
        /// </summary>
        /// <param name="tool"></param>
        /// <param name="isDeviceEvent"></param>
        public virtual void ExecuteCommand(Command tool, bool isDeviceEvent)
        {
            Trace.LogEnter("SpeechKitEditorVMBase", "ExecuteToolAction", "tool = {0}, isDeviceEvent = {1}", tool, isDeviceEvent);
            // isDeviceEvent is only traced; the executor receives the command alone, so device and
            // keyboard sources are handled alike.
            CommandExecutor.TryExecuteCommand(tool);
        }

        /// <summary>
        /// This method is used to fire an event for the toolbar to verify toolstates
        /// against current doctype, authormode, shortcutmode
        /// </summary>
        protected void UpdateToolbarStateInvoked()
        {
            Trace.LogEnter("SpeechKitEditorVMBase", "UpdateToolbarStateInvoked");
            // When called off the window's thread, the raise is queued with BeginInvoke and this
            // method returns before the toolbar event fires. On the window's thread, the raise is
            // synchronous.
            if (Window.InvokeRequired)
            {
                // ToolbarStateVM is read when the queued delegate runs, not when it is queued.
                Window.BeginInvoke(new Action(() => { ToolbarStateVM.RaiseToolbarStateChangedEvent(); }), null);
            }
            else
            {
                ToolbarStateVM.RaiseToolbarStateChangedEvent();
            }
        }

        protected virtual void PreviewWindowClosing(ToolActionCancelEventArgs e)
        {
            Trace.LogEnter("SpeechKitEditorVMBase", "PreviewWindowClosing");
            // The null check skips the call when nobody has subscribed. The window's argument
            // object is passed through as is, so handlers see the same instance the window raised.
            if (PreviewClose != null)
            {
                PreviewClose(e);
            }
        }

        private void Window_AfterWindowActivated()
        {
            Trace.LogEnter("SpeechKitEditorVMBase", "Window_AfterWindowActivated");
            // With no subscribers, the activation is traced and otherwise ignored.
            if (AfterWindowActivated != null)
            {
                AfterWindowActivated();
            }
        }

        /// <summary>
        /// Each derived editor reports which editor kind it is, for example the autotext editor
        /// reports DictationAutotext.
        /// </summary>
        internal abstract EditorType EditorType { get; }

        /// <summary>
        /// Derived editors decide per command whether an RTF toolbar command is available.
        /// </summary>
        internal abstract bool IsRtfCommandEnabled(RtfCommand tool);
        #endregion Methods
    }
}
