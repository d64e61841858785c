using System;
using System.Collections.Generic;
using System.Diagnostics;
using SpeechExec.Core.UI.WinForms.Forms;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.Recognition;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

using UICommonForms = ValdeZa.SpeechExec.UICommon.Forms; // for frmFilter

using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Windows;
using UICommonWindows = ValdeZa.SpeechExec.UICommon.Windows;
namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// This class is used to manage and switch between forms and controls.
    /// </summary>
    public sealed class FormManager : WindowManagerBase
    {
        /// <summary>
        /// Created by the static constructor and set to null by deinitialize.
        /// </summary>
        private static FormManager _instance;
        /// <summary>
        /// Null until initialize fills it, so AddWindow and RemoveWindow depend on initialize
        /// having run.
        /// </summary>
        private static List<FormTypeInfo> _knownFormTypes;

        private object m_lockObject = new object();

        // variable to trace
        private bool bTrace = true;

        #region constructors and destructors

        /// <summary>
        /// The Constructor
        /// </summary>
        private FormManager()
        {
            Trace.LogEnter("FormManager", "FormManager");
        }

        static FormManager()
        {
            _instance = new FormManager();
        }

        #endregion

        /// <summary>
        /// Registers the form types whose open state is reported through CurrentlyOpenFormTypes,
        /// then initializes the base manager.
        /// </summary>
        internal static void initialize()
        {
            Trace.LogEnter("FormManager", "initialize");
            _knownFormTypes = new List<FormTypeInfo>();
            _knownFormTypes.Add(new FormTypeInfo(typeof(FrmWorkListMain), OpenFormTypes.WorklistMain));
            // Reads the localized "$this.Text" resource of FrmPreferences, so that entry only
            // matches a preferences window carrying exactly that title.
            var rm = new System.ComponentModel.ComponentResourceManager(typeof(FrmPreferences));
            _knownFormTypes.Add(new FormTypeInfo(typeof(FrmPreferences), rm.GetString("$this.Text"), OpenFormTypes.GeneralSettings));
            _knownFormTypes.Add(new FormTypeInfo(typeof(FrmDpmDragonTrainingIntro), OpenFormTypes.DpmSourceTrainingInfo));

            _instance.initInstance();
        }

        private void initInstance()
        {
            Trace.LogEnter("FormManager", "initInstance");
            Initialize();
        }

        private void deinitInstance()
        {
            Trace.LogEnter("FormManager", "deinitInstance");
            Deinitialize();
        }

        internal static void deinitialize()
        {
            Trace.LogEnter("FormManager", "deinitialize");
            if (_instance != null)
            {
                // The main form is deinitialized before the base manager so it can still use the
                // manager while shutting down.
                if (_instance.m_wlMain != null)
                {
                    _instance.m_wlMain.Deinitialize();
                }
                _instance.deinitInstance();
                _instance.m_wlMain = null;
            }
            _instance = null;
        }

        internal static DialogResult MsgBoxError(string errorMessage)
        {
            Trace.LogEnter("FormManager", "MsgBoxError", "{0}", errorMessage);
            return MsgBox(errorMessage, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static DialogResult MsgBox(string errorMessage, string sTitle)
        {
            Trace.LogEnter("FormManager", "MsgBox", "{0}, {1}", errorMessage, sTitle);
            return MsgBox(errorMessage, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal static DialogResult MsgBox(string sMessage, string sTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Trace.LogEnter("FormManager", "MsgBox", "{0}, {1}", sMessage, sTitle);

            return msgBoxInvoked(sMessage, sTitle, buttons, icon);
        }

        private delegate DialogResult DelMsgBox(
            string sMessage,
            string sTitle,
            MessageBoxButtons buttons,
            MessageBoxIcon icon);

        /// <summary>
        /// When a main form is registered, the message box is handed to it. Otherwise the call is
        /// marshalled by re-entering this method on the thread of the active form, or of
        /// TopMostForm when no form is active. Only when no marshalling is needed is the box shown
        /// directly. IsMessageBoxDisplayed stays true only while a box is up, and the finally
        /// blocks reset it even if showing throws.
        /// </summary>
        private static DialogResult msgBoxInvoked(string sMessage, string sTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Trace.LogEnter("FormManager", "msgBoxInvoked", "{0}, {1}", sMessage, sTitle);

            if (I != null && I.WLMain != null)
            {
                try
                {
                    _instance.IsMessageBoxDisplayed = true;
                    return I.WLMain.showMsgBoxInWLThread(sMessage, sTitle, buttons, icon);
                }
                finally
                {
                    _instance.IsMessageBoxDisplayed = false;
                }
            }

            var parentOwner = Form.ActiveForm;
            if (parentOwner != null && parentOwner.InvokeRequired)
            {
                return (DialogResult)parentOwner.Invoke(new DelMsgBox(msgBoxInvoked), sMessage, sTitle, buttons, icon);
            }
            
            if (parentOwner == null && (_instance.TopMostForm != null) && _instance.TopMostForm.IsInvokeRequired)
            {
                return (DialogResult)_instance.TopMostForm.Invoke(new DelMsgBox(msgBoxInvoked), sMessage, sTitle, buttons, icon);
            }

            try
            {
                _instance.IsMessageBoxDisplayed = true;
                // The active form owns the box. When there is none, TopMostForm is used instead,
                // which is the last modal dialog or else the main form.
                return MessageBox.Show((IWin32Window)parentOwner ?? _instance.TopMostForm, sMessage, sTitle, buttons, icon);
            }
            finally
            {
                _instance.IsMessageBoxDisplayed = false;
            }
        }
        /// <summary>
        /// Scans windows from the highest index down and returns the help of the first WPF or
        /// WinForms window that has a help property. This may return a null help. Forms.Help.I is
        /// used only when no window of either kind exists.
        /// </summary>
        private global::SpeechExec.Core.UI.Help.HelpWrapper GetHelpOfLastWindowOrDefault()
        {
            Trace.LogEnter("FormManager", "GetHelpOfLastWindowOrDefault");
            for (int i = Count - 1; i >= 0; i--)
            {
                var wndBase = this[i] as WndBaseWithHelp;
                if (wndBase != null)
                    return wndBase.Help;

                var wndForm = this[i] as FrmBase;
                if (wndForm != null)
                    return wndForm.HelpWrapperObject;
            }
            return Forms.Help.I;
        }

        /// <summary>
        /// Only fills in help that is still missing, so help assigned by the caller is kept.
        /// </summary>
        private void SetHelp(IWindow window)
        {
            Trace.LogEnter("FormManager", "SetHelp");
            var wpfWnd = window as WndBaseWithHelp;
            if ((wpfWnd != null) && (wpfWnd.Help == null))
            {
                wpfWnd.Help = GetHelpOfLastWindowOrDefault();
            }

            var wndform = window as FrmBase;
            if ((wndform != null) && (wndform.HelpWrapperObject == null))
            {
                wndform.HelpWrapperObject = GetHelpOfLastWindowOrDefault();
            }
        }

        /// <summary>
		/// Add the window to the collection of windows, assign its help and 
		/// track the types of the currently open forms.
		/// </summary>
        /// <param name="newWindow"></param>
        public override void AddWindow(IWindow newWindow)
        {
            Trace.LogEnter("FormManager", "AddWindow");
            if (newWindow != null)
            {
                // Help is assigned before the window joins the collection. Otherwise the backward
                // scan would find the new window itself, whose help is still null.
                SetHelp(newWindow);
                base.AddWindow(newWindow);
                // A window that matches no known type yields OpenFormTypes.None, which leaves the
                // mask unchanged. A matching FrmWorkListMain adds the WorklistMain bit.
                CurrentlyOpenFormTypes |= FormTypeInfo.GetFormTypeFlag(_knownFormTypes, newWindow);
            }
        }

        /// <summary>
        /// Remove the window, update the open form types and raise the WindowRemoved event
        /// </summary>
        /// <param name="closedWindow">The window to close</param>
        public override void RemoveWindow(IWindow closedWindow)
        {
            Trace.LogEnter("FormManager", "RemoveWindow");
            if (closedWindow != null)
            {
                base.RemoveWindow(closedWindow);
                // Clears the bits of the removed window's type; then listeners are told that a
                // window was removed.
                CurrentlyOpenFormTypes &= ~FormTypeInfo.GetFormTypeFlag(_knownFormTypes, closedWindow);
                OnWindowRemoved();    
            }
        }

        /// <summary>
        /// This method is used to determine whether or not a window is modal. 
        /// A modal window needs to be displayed on top of everything as long 
        /// as it's open.
        /// </summary>
        /// <param name="window">The window to check.</param>
        /// <returns>Whether or not the window is modal.</returns>
        public override bool IsWindowModal(IWindow window)
        {
            Trace.LogEnter("FormManager", "IsWindowModal");
            // The splash screens are compared by exact type, so classes derived from them are not
            // treated as modal by this check.
            return base.IsWindowModal(window) ||
                   typeof(UICommonForms.FrmSplashScreenBase) == window.GetType() ||
                   typeof(UICommonWindows.SplashScreenWindow) == window.GetType();
        }

        private void writeInfoToConsole(string s)
        {
            if (bTrace)
            {
                System.Console.WriteLine(Thread.CurrentThread.Name + " " + DateTime.Now.ToString("HH:mm:ss.fffff") + " FormManager: " + s);
            }
        }

        /// <summary>
        /// BeginInvoke calls the listeners asynchronously, so RemoveWindow returns without waiting
        /// for them.
        /// </summary>
        private void OnWindowRemoved()
        {
            Trace.LogEnter("FormManager", "OnWindowRemoved");
            if (WindowRemoved != null)
            {
                WindowRemoved.BeginInvoke(null, null);
            }
        }

        internal event EventHandler CurrentlyOpenFormTypesChanged;
        internal event Action WindowRemoved;

        #region Properties

        /// <summary>
        /// An instance of FormManager
        /// </summary>
        internal static FormManager I
        {
            get
            {
                return _instance;
            }
        }

        private OpenFormTypes _currentlyOpenFormTypes;
        internal OpenFormTypes CurrentlyOpenFormTypes
        {
            get
            {
                return _currentlyOpenFormTypes;
            }
            // The change event fires only when the flag set actually changes, so adding an
            // untracked window raises nothing.
            private set
            {
                if (_currentlyOpenFormTypes != value)
                {
                    _currentlyOpenFormTypes = value;
                    if (CurrentlyOpenFormTypesChanged != null)
                        CurrentlyOpenFormTypesChanged(this, EventArgs.Empty);
                }
            }
        }

        internal IWindow LastOpenedModalDialog
        {
            get { return LastOpenedModalWindow; }
        }

        /// <summary>Whether a modal dialog (or a message box) of the worklist is open.</summary>
        internal bool IsAModalDialogOpen => LastOpenedModalWindow != null || IsMessageBoxDisplayed;

        internal IWindow TopMostForm
        {
            // Falls back to the main form of WorklistMainClass when no modal dialog is open.
            get { return LastOpenedModalDialog ?? (IWindow) WorklistMainClass.I.MainForm; }
        }

        FrmWorkListMain m_wlMain;
        internal FrmWorkListMain WLMain
        {
            get { return m_wlMain; }
            // Can be set only once. A second assignment throws, even if the new value is null or
            // the same form.
            set
            {
                if (m_wlMain != null)
                {
                    throw new ArgumentException("The main form reference has already been set!");
                }
                m_wlMain = value;
            }
        }

        #endregion

        #region private classes / structures / types

        /// <summary>
        /// Describes one known form by its simple type name, an optional title and the flag it
        /// contributes to CurrentlyOpenFormTypes.
        /// </summary>
        private sealed class FormTypeInfo
        {
            public FormTypeInfo(Type formType, OpenFormTypes formTypeFlag)
                : this(formType, "", formTypeFlag)
            {
                Trace.LogEnter("FormTypeInfo", "FormTypeInfo");
            }

            public FormTypeInfo(Type formType, string title, OpenFormTypes formTypeFlag)
                : this(formType.Name, title, formTypeFlag)
            {
                Trace.LogEnter("FormTypeInfo", "FormTypeInfo", "{0}", title);
            }

            public FormTypeInfo(string typeName, string title, OpenFormTypes formTypeFlag)
            {
                Trace.LogEnter("FormTypeInfo", "FormTypeInfo", "{0}, {1}", typeName, title);
                FormTypeName = typeName;
                // A null title becomes empty, and an empty title means any window title matches.
                FormTitle = title ?? "";
                FormTypeFlag = formTypeFlag;
            }

            public string FormTypeName { get; private set; }
            public string FormTitle { get; private set; }
            public OpenFormTypes FormTypeFlag { get; private set; }

            /// <summary>
            /// Compared with another FormTypeInfo, both name and title must be equal. Compared with
            /// a window, that window must not be disposed or disposing, its class name must equal
            /// FormTypeName without regard to namespace, and its title must match when one is set.
            /// For example, the preferences entry matches a FrmPreferences window only if its Title
            /// equals the resource text.
            /// </summary>
            public override bool Equals(object obj)
            {
                var otherInfo = obj as FormTypeInfo;
                if (otherInfo == null)
                {
                    var window = obj as IWindow;
                    return window != null && !window.IsDisposed && !window.Disposing &&
                           FormTypeName == window.GetType().Name && (string.IsNullOrEmpty(FormTitle) || window.Title == FormTitle);
                }

                return otherInfo.FormTypeName == FormTypeName && otherInfo.FormTitle == FormTitle;
            }

            /// <summary>
            /// Built from the same two fields used in info-to-info equality, so equal infos hash
            /// alike.
            /// </summary>
            public override int GetHashCode()
            {
                return (FormTypeName + "|" + FormTitle).GetHashCode();
            }

            /// <summary>
            /// Returns the flag of the first matching entry in list order, or None when nothing
            /// matches.
            /// </summary>
            internal static OpenFormTypes GetFormTypeFlag(List<FormTypeInfo> knownFormTypes, IWindow window)
            {
                Trace.LogEnter("FormTypeInfo", "GetFormTypeFlag");
                foreach (var info in knownFormTypes)
                {
                    if (info.Equals(window))
                        return info.FormTypeFlag;
                }
                return OpenFormTypes.None;
            }
        }
        #endregion
    }
}
