using System;
using System.Drawing;
using System.Windows.Forms;
using SpExec.Core.UI;
using SpeechExec.Core.UI.Help;

namespace SpeechExec.Core.UI.WinForms.Forms
{
    /// <summary>
    /// Base of the program's Windows Forms forms: a window the worklist can track (IWindow), with its
    /// help topic shown on F1 and a hook for the first paint.
    /// </summary>
    public class FrmCoreBase : Form, IWindow
    {
        private bool firstPaintDone;

        /// <summary>The help file of the form; null shows no help.</summary>
        public HelpWrapper HelpWrapperObject { get; set; }

        /// <summary>The topic of the form in its help file; 0 shows no help.</summary>
        public int HelpID { get; set; }

        public event Action<IWindow> WindowClosed;
        public event Action<IWindow> AfterShowDialogAsync;

        /// <summary>Shows the form's help topic; false when there is no help for it.</summary>
        public virtual bool ShowHelp()
        {
            return HelpWrapperObject != null && HelpID != 0 && HelpWrapperObject.Help(HelpID);
        }

        /// <summary>Called once, before the first paint of the form.</summary>
        protected virtual void OnFirstPaint(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!firstPaintDone)
            {
                firstPaintDone = true;
                OnFirstPaint(e);
            }
            base.OnPaint(e);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            if (ShowHelp())
            {
                hevent.Handled = true;
            }
            base.OnHelpRequested(hevent);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WindowLoadedNotifier.NotifyWindowLoaded(this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Modal && AfterShowDialogAsync != null)
            {
                // Each subscriber runs on a pool thread, so a slow one does not hold the dialog up.
                foreach (Action<IWindow> action in AfterShowDialogAsync.GetInvocationList())
                {
                    action.BeginInvoke(this, null, null);
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            WindowClosed?.Invoke(this);
        }

        #region IWindow
        public bool IsModal => Modal;
        public bool IsVisible => Visible;
        public string Title => Text;
        public Cursor FormCursor { get => Cursor; set => Cursor = value; }
        public bool IsInvokeRequired => InvokeRequired;
        public Icon IconDrawing => Icon;
        public void ActivateForm() { Activate(); }
        public void RefreshWindow() { Refresh(); }
        #endregion
    }
}
