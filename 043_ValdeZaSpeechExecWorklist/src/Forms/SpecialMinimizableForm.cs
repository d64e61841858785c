using System;
using System.Drawing;
using System.Windows.Forms;
using SpExec.Core.UI;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UserSettings;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The worklist's main window base: minimized it leaves the taskbar unless m_bShowInTaskbarWhenMinimized says
    /// otherwise; activated it comes back in the state it had before (m_prevWindowState); its size and position
    /// are kept in the user's local preferences.
    /// </summary>
    public class SpecialMinimizableForm : FrmBase, IWindow
    {
        public event Action<IWindow> WindowClosed;

        public event Action<IWindow> AfterShowDialogAsync;

        public bool IsModal => Modal;

        public bool IsVisible => Visible;

        public string Title => Text;

        public Cursor FormCursor
        {
            get => Cursor;
            set => Cursor = value;
        }

        public bool IsInvokeRequired => InvokeRequired;

        public Icon IconDrawing => Icon;

        public void ActivateForm() => Activate();

        public void RefreshWindow() => Refresh();

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            WindowClosed?.Invoke(this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Modal)
            {
                AfterShowDialogAsync?.Invoke(this);
            }
        }

        /// <summary>Calls <paramref name="action"/> for each control of the collection and of all controls below them.</summary>
        internal void enumerateControls(Control.ControlCollection controls, Action<Control> action)
        {
            foreach (Control control in controls)
            {
                action(control);
                enumerateControls(control.Controls, action);
            }
        }

        protected bool m_bShowInTaskbarWhenMinimized = true;
        protected FormWindowState m_prevWindowState = FormWindowState.Normal;

        internal bool Minimized => WindowState == FormWindowState.Minimized;

        internal bool MinimizedOrInvisible => Minimized || !Visible;

        protected override void OnSizeChanged(EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                ShowInTaskbar = m_bShowInTaskbarWhenMinimized;
            }
            else
            {
                m_prevWindowState = WindowState;
                ShowInTaskbar = true;
            }
            base.OnSizeChanged(e);
        }

        /// <summary>Shows the window in its earlier state and brings it to the front.</summary>
        internal virtual void activateWindow()
        {
            if (!Visible)
            {
                Visible = true;
            }
            ShowInTaskbar = true;
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = m_prevWindowState;
            }
            Activate();
        }

        public virtual void restoreSizeFromUserLocalPreferences()
        {
            LocalPreferencesManager.I?.loadFormAttributes(this);
        }

        public virtual void storeSizeToUserLocalPreferences()
        {
            LocalPreferencesManager.I?.storeFormSettings(this);
        }
    }
}
