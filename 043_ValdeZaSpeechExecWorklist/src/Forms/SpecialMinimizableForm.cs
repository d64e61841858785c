using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UserSettings;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The worklist's main window base: minimized it leaves the taskbar unless m_bShowInTaskbarWhenMinimized says
    /// otherwise; activated it comes back in the state it had before (m_prevWindowState); its size and position
    /// are kept in the user's local preferences.
    /// </summary>
    public class SpecialMinimizableForm : FrmBase
    {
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
