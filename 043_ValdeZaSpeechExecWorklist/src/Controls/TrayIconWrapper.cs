using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// The worklist's icon in the notification area: its menu is asked for (<see cref="RequestMenuItems"/>) each time
    /// the user right-clicks it, a double click raises <see cref="IconDoubleClick"/>.
    /// </summary>
    internal sealed class TrayIconWrapper : IDisposable
    {
        private readonly NotifyIcon m_notifyIcon = new NotifyIcon();

        internal TrayIconWrapper()
        {
            m_notifyIcon.MouseUp += onMouseUp;
            m_notifyIcon.DoubleClick += (s, e) => IconDoubleClick?.Invoke(this, EventArgs.Empty);
            Application.ApplicationExit += onApplicationExit;
        }

        /// <summary>Asked for the menu's items before the menu opens; a handler may replace the array.</summary>
        internal event TrayIconRequestMenuItems RequestMenuItems;

        internal event MouseEventHandler IconRightMouseUp;

        internal event EventHandler IconDoubleClick;

        internal Icon Icon
        {
            get => m_notifyIcon.Icon;
            set => m_notifyIcon.Icon = value;
        }

        /// <summary>The tooltip (a notification area text is at most 63 characters).</summary>
        internal string Text
        {
            get => m_notifyIcon.Text;
            set => m_notifyIcon.Text = value == null ? "" : (value.Length > 63 ? value.Substring(0, 63) : value);
        }

        internal bool Visible
        {
            get => m_notifyIcon.Visible;
            set => m_notifyIcon.Visible = value;
        }

        /// <summary>The items the menu would show now (as the handlers give them).</summary>
        internal MenuItem[] CurrentMenuItems()
        {
            MenuItem[] items = new MenuItem[0];
            RequestMenuItems?.Invoke(ref items);
            return items ?? new MenuItem[0];
        }

        internal void ShowBalloonTip(int timeout, string title, string text, ToolTipIcon icon)
        {
            m_notifyIcon.ShowBalloonTip(timeout, title, text, icon);
        }

        private void onMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            m_notifyIcon.ContextMenu = new ContextMenu(CurrentMenuItems());
            IconRightMouseUp?.Invoke(this, e);
        }

        private void onApplicationExit(object sender, EventArgs e)
        {
            Dispose();
        }

        public void Dispose()
        {
            Application.ApplicationExit -= onApplicationExit;
            m_notifyIcon.Visible = false;
            m_notifyIcon.Dispose();
        }
    }
}
