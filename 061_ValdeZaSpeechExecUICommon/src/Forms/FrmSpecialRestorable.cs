/*
 * A form base that remembers its last window state other than minimized and can lock its own size.
 * SetSizable locks the size by pinning MinimumSize and MaximumSize to the current size, and
 * unlocks it by putting back the saved limits. OnLoad seeds the remembered state from local
 * preferences, and OnSizeChanged keeps it current. RestoreWindow uses that state to bring the form
 * back to the front, switching to the UI thread first if needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.UICommon.UserSettings;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public class FrmSpecialRestorable : FrmBase
    {
        #region Private fields
        /// <summary>
        /// Starts as Normal, the enum's default, and is used by RestoreWindow to undo minimizing.
        /// </summary>
        private FormWindowState _prevWindowState;
        protected Size _minumumSize;
        /// <summary>
        /// Stays Empty until the first lock, so unlocking before any lock only changes the boxes
        /// and the flag.
        /// </summary>
        protected Size _actualSize;
        protected bool _sizeable = true;
        private IContainer components;
        #endregion

        #region constructor
        public FrmSpecialRestorable()
        {
            Trace.LogEnter("FrmSpecialRestorable", "FrmSpecialRestorable");
            InitializeComponent();
        }
        #endregion

        #region Public functions
        public virtual void SetSizable(bool sizeable)
        {
            Trace.LogEnter("FrmSpecialRestorable", "SetSizable", "{0}", sizeable);
            MinimizeBox = sizeable;
            MaximizeBox = sizeable;
            _sizeable = sizeable;

            // Pinning both limits to the current size stops the user from resizing the form.
            if (!sizeable)
            {
                _minumumSize = MinimumSize;
                _actualSize = Size;
                MaximumSize = _actualSize;
                MinimumSize = _actualSize;
            }
            else if (!_actualSize.IsEmpty)
            {
                MinimumSize = _minumumSize;
                // A MaximumSize of 0,0 removes the upper limit.
                MaximumSize = new System.Drawing.Size(0, 0);
                Size = _actualSize;
            }
        }

        public void RestoreWindow()
        {
            Trace.LogEnter("FrmSpecialRestorable", "RestoreWindow");

            if (InvokeRequired)
            {
                // Invoke runs this method again on the UI thread, and the return stops it from
                // running a second time on the calling thread.
                this.Invoke(new Common.EventHandling.VoidDelegate(RestoreWindow));
                return;
            }

            if (_prevWindowState != FormWindowState.Minimized)
            {
                WindowState = _prevWindowState;
            }

            APIHelper.ShowWindow(Handle, 5);
            BringToFront();
            APIHelper.SetForegroundWindow(Handle);

            // If the form is still minimized after being shown, the saved state is applied again.
            // Otherwise the form is activated.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = _prevWindowState;
            }
            else
            {
                Activate();
            }

            Focus();
        }
        #endregion

        #region WinForm overriden functions
        protected override void OnLoad(EventArgs e)
        {
            Trace.LogEnter("FrmSpecialRestorable", "OnLoad");
            base.OnLoad(e);

            //Set window state
            if (LocalPreferencesManager.I != null)
            {
                // If LocalPreferencesManager.I is null, the field keeps its default of Normal.
                _prevWindowState = LocalPreferencesManager.I.getStoredFormState(this);
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            Trace.LogEnter("FrmSpecialRestorable", "OnSizeChanged");

            // Only states other than Minimized are recorded, so this handler never stores
            // Minimized.
            if (WindowState != FormWindowState.Minimized)
            {
                _prevWindowState = WindowState;
            }

            bool sizeble = false;
            // A locked form is unlocked while the base handler runs and then locked again. The
            // relock saves the size at that moment as the new pinned size.
            if (!_sizeable)
            {
                SetSizable(true);
                sizeble = true;
            }


            base.OnSizeChanged(e);

            if (sizeble)
            {
                SetSizable(false);
            }
            if (WindowState == FormWindowState.Minimized)
            {
                var ownedForms = OwnedForms;
            }
        }
        #endregion

        #region Clean up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
