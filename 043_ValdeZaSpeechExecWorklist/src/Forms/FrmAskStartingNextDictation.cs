/*
 * Asks, with a fixed text and the question icon, whether the next dictation should start
 * automatically, and returns the user's choice. showDialog shows at most one instance at a time
 * through the main worklist window. It keeps that instance in the static m_Dlg so IsOpen and
 * acceptIfOpen can reach it from elsewhere. Every way of closing the form ends in closeWithYes or
 * closeWithNo. These run on the form's thread and set DialogResult only while it is still None, so
 * the first answer wins.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    internal class FrmAskStartingNextDictation : FrmBase
    {
        #region private fields
        /// <summary>
        /// The open instance or null; while it is set, showDialog returns Cancel without showing a
        /// second dialog.
        /// </summary>
        static private FrmAskStartingNextDictation m_Dlg = null;
        private System.Windows.Forms.PictureBox pic;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Guards the check-and-set of DialogResult in closeWithYes and closeWithNo.
        /// </summary>
        private object _lockObject = new object();
        #endregion

        #region Constructor
        internal FrmAskStartingNextDictation()
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(FrmAskStartingNextDictation));
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // In the designer, the runtime title, message and icon are not applied.
            if (DesignMode)
            {
                return;
            }

            Text = WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC;
            lblMessage.Text = WLStrings.MESSAGE_CONFIRM_AUTOSTART_NEXT_TRANSCRIPTION;
            pic.Image = Bitmap.FromHicon(SystemIcons.Question.Handle);
        }

        /// <summary>
        /// Replaces the label text; the form height is not adjusted to fit the new text.
        /// </summary>
        internal string Description
        {
            get
            {
                return lblMessage.Text;
            }
            set
            {
                lblMessage.Text = value;
            }
        }
        #endregion

        #region Static public interface
        static internal DialogResult showDialog()
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(showDialog));
            DialogResult dlgResult = DialogResult.Cancel;

            if (m_Dlg == null)
            {
                // The using block disposes the form after the modal call; m_Dlg is cleared only
                // after that.
                using (m_Dlg = new FrmAskStartingNextDictation())
                {
                    dlgResult = FormManager.I.WLMain.showModalFormInWLThread(m_Dlg);
                }
                m_Dlg = null;
            }
            return dlgResult;
        }

        static internal void acceptIfOpen()
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(acceptIfOpen));
            // The field is read once, so the checks and the call use the same instance even if
            // showDialog clears m_Dlg meanwhile.
            FrmAskStartingNextDictation dlg = m_Dlg;
            if (dlg != null && !dlg.IsDisposed && dlg.Visible)
            {
                try
                {
                    dlg.closeWithYes();
                }
                catch (ObjectDisposedException)
                {
                    // the dialog was closed by the user in the meantime
                }
                catch (InvalidOperationException)
                {
                    // the dialog handle was destroyed in the meantime
                }
            }
        }

        internal static bool IsOpen
        {
            get
            {
                try
                {
                    return m_Dlg != null && m_Dlg.Visible;
                }
                catch
                {
                    return false;
                }
            }
        }
        #endregion

        #region private helper
        private void closeWithNo()
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(closeWithNo));
            if (InvokeRequired)
            {
                this.Invoke((Action)this.closeWithNo);
                return;
            }
            lock (_lockObject)
            {
                // Only the first close request takes effect; a later Yes or No, such as
                // acceptIfOpen racing a button click, leaves the earlier result in place.
                if (DialogResult == DialogResult.None)
                {
                    // Cancel rather than No, matching btnNo.DialogResult and the CancelButton
                    // setting.
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void closeWithYes()
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(closeWithYes));
            if (InvokeRequired)
            {
                this.Invoke((Action)this.closeWithYes);
                return;
            }
            lock (_lockObject)
            {
                if (DialogResult == DialogResult.None)
                {
                    DialogResult = DialogResult.Yes;
                }
            }
        }
        #endregion

        #region Internal event handling
        private void btnNo_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(btnNo_Click));
            this.closeWithNo();
        }

        private void btnYes_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(btnYes_Click));
            this.closeWithYes();
        }

        /// <summary>
        /// BeginInvoke queues the call and returns at once. acceptIfOpen instead reaches
        /// closeWithYes, which blocks through Invoke until the result is set.
        /// </summary>
        public void CloseWithOKSynchronized()
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(CloseWithOKSynchronized));
            if (InvokeRequired)
            {
                BeginInvoke((Action)this.CloseWithOKSynchronized);
                return;
            }
            this.closeWithYes();
        }

        /// <summary>
        /// Same queued pattern, ending in closeWithNo and so in Cancel.
        /// </summary>
        public void CloseWithCancelSynchronized()
        {
            Trace.LogEnter(nameof(FrmAskStartingNextDictation), nameof(CloseWithCancelSynchronized));
            if (InvokeRequired)
            {
                BeginInvoke((Action)this.CloseWithCancelSynchronized);
                return;
            }
            this.closeWithNo();
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the rest is passed to the base.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAskStartingNextDictation));
            this.pic = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // pic
            // 
            resources.ApplyResources(this.pic, "pic");
            this.pic.Name = "pic";
            this.pic.TabStop = false;
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // FrmAskStartingNextDictation
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.pic);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnYes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAskStartingNextDictation";
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
