/*
 * Shows a modal yes/no question with an icon, and can close itself after a countdown with a preset
 * result. The static showDialog overloads fill in defaults and pass everything to the six-argument
 * overload. That overload builds the form, starts the countdown, chooses the focused button and
 * has the main worklist window show the form modally. The static m_Dlg holds the one instance
 * shown; while it is set, further showDialog calls return Cancel at once, and IsOpen and
 * acceptIfOpen read it from other code. The countdown ticks once a second, rebuilds the label from
 * the saved question text and sets DialogResult when it reaches zero.
 */
using ValdeZa.SpeechExec.Worklist.Forms.AutoDismiss;
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    internal class FrmAskQuestion : FrmAutoDismissBase
    {
        #region private fields
        /// <summary>
        /// Seconds left in the countdown; SetAutoCloseTimer sets it and each tick lowers it by one,
        /// closing the form at 0.
        /// </summary>
        int autoCloseInSeconds = 0;
        /// <summary>
        /// The message without any countdown line, kept so each tick can rebuild the label text
        /// from it.
        /// </summary>
        string questionText = "";
        /// <summary>
        /// Composite format string whose {0} receives the remaining seconds; when empty, the label
        /// shows no countdown line.
        /// </summary>
        string countDownText = "";

        /// <summary>
        /// The instance currently shown by showDialog, or null; it stays set from creation until
        /// the modal call returns and blocks a second dialog meanwhile.
        /// </summary>
        static private FrmAskQuestion m_Dlg = null;
        protected System.Windows.Forms.PictureBox pic;
        protected System.Windows.Forms.Label lblMessage;
        protected System.Windows.Forms.Button btnYes;
        protected System.Windows.Forms.Button btnNo;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Parameterless constructor used by the designer; it only builds the controls and applies
        /// the white background and the shared foreground colour.
        /// </summary>
        protected FrmAskQuestion()
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(FrmAskQuestion));
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            BackColor = System.Drawing.Color.White;
            ForeColor = StyleConstants.DefaultForeColor;
            lblMessage.ForeColor = StyleConstants.DefaultForeColor;
        }

        internal FrmAskQuestion(string title, string message)
            : this()
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(FrmAskQuestion), "{0}, {1}", title, message);
            if (DesignMode)
            {
                return;
            }

            RestoreSizeInFirstPaint = false;
            Text = title;
            // questionText and the label start with the same text; only the label later gets the
            // countdown appended.
            questionText = lblMessage.Text = message;
            this.AdjustTextHeight();
        }
        #endregion

        #region Static public interface
        /// <summary>
        /// Reports whether a dialog from showDialog exists and is visible; any exception from
        /// reading it is reported as not open.
        /// </summary>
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

        internal void SetAutoCloseTimer(int iAutoCloseIntervalSeconds, string sCountDownText)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(SetAutoCloseTimer), "{0}, {1}", iAutoCloseIntervalSeconds, sCountDownText);
            try
            {
                // The handler is removed first so repeated calls never subscribe it twice; a call
                // with 0 seconds therefore only detaches it.
                timAutoClose.Elapsed -= timAutoClose_Elapsed;
            }
            catch
            {
            }

            if (iAutoCloseIntervalSeconds > 0)
            {
                autoCloseInSeconds = iAutoCloseIntervalSeconds;

                // Example: 10 seconds and "Closing in {0} s" give the question, a blank line, then
                // "Closing in 10 s", and the form height is measured again for the extra lines.
                if (sCountDownText != "")
                {
                    countDownText = sCountDownText;
                    lblMessage.Text = questionText + Environment.NewLine + Environment.NewLine +
                                   String.Format(countDownText, iAutoCloseIntervalSeconds);
                    this.AdjustTextHeight();
                }
                timAutoClose.Elapsed += timAutoClose_Elapsed;
                // The timer repeats every 1000 ms, so the countdown runs in whole seconds.
                timAutoClose.AutoReset = true;
                timAutoClose.Interval = 1000;

                timAutoClose.Start();
            }
        }

        static internal DialogResult showDialog(string message)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(showDialog), "{0}", message);
            return showDialog(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, message);
        }

        static internal DialogResult showDialog(string title, string message)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(showDialog), "{0}, {1}", title, message);
            return showDialog(title, message, SystemIcons.Question);
        }

        static internal DialogResult showDialog(string title, string message, Icon icon)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(showDialog), "{0}, {1}", title, message);
            // No auto-dismiss (0 seconds), but the No result still makes btnNo the focused button.
            return showDialog(title, message, icon, 0, DialogResult.No, "");
        }

        static internal DialogResult showDialog(string title, string message, Icon icon, int autoDismissTime, DialogResult autoDismissResult, string autoDismissCountdownText)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(showDialog), "{0}, {1}, {2}, {3}", title, message, autoDismissTime, autoDismissCountdownText);
            
            // Returned unchanged when a dialog is already open, so the caller gets Cancel without
            // any question being shown.
            DialogResult dlgResult = DialogResult.Cancel;

            if (m_Dlg == null)
            {
                // The using block disposes the form after the modal call; m_Dlg is cleared only
                // afterwards, so IsOpen and acceptIfOpen see the form for the whole time it is up.
                using (m_Dlg = new FrmAskQuestion(title, message))
                {
                    m_Dlg.pic.Image = Bitmap.FromHicon(icon.Handle);

                    if (autoDismissTime > 0)
                    {
                        m_Dlg.SetAutoCloseTimer(autoDismissTime, autoDismissCountdownText);
                        // The countdown sets this result at zero; passing No yields
                        // DialogResult.No, while the No button yields Cancel.
                        m_Dlg.AutoDismissDialogResult = autoDismissResult;
                    }

                    // The preset result decides which button has the focus, whether or not a
                    // countdown runs.
                    if (autoDismissResult == DialogResult.Yes)
                        m_Dlg.btnYes.Select();

                    if (autoDismissResult == DialogResult.No)
                        m_Dlg.btnNo.Select();

                    dlgResult = FormManager.I.WLMain.showModalFormInWLThread(m_Dlg);
                    // Detaches the tick handler before disposal so later ticks no longer update
                    // this form.
                    m_Dlg.SetAutoCloseTimer(0, autoDismissCountdownText);
                }

                m_Dlg = null;
            }
            return dlgResult;
        }

        static internal void acceptIfOpen()
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(acceptIfOpen));
            // Answers Yes through closeWithYes, which switches to the UI thread; nothing happens
            // if no dialog is shown.
            if (m_Dlg != null && !m_Dlg.IsDisposed && m_Dlg.Visible)
            {
                m_Dlg.closeWithYes();
            }
        }
        #endregion

        /// <summary>
        /// Grows the form when the label text, wrapped to the label width, needs more height than
        /// the label has. Example: with a label 40 px high and a measured 57.3 px, Ceiling gives
        /// 58, so the form grows by 58 - 40 + 5 = 23 px. AutoScaleMode is set to None around the
        /// change and then restored. The form only grows here and never shrinks.
        /// </summary>
        private void AdjustTextHeight()
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(AdjustTextHeight));
            System.Drawing.Graphics formGraphics = this.CreateGraphics();
            if (formGraphics != null)
            {
                AutoScaleMode tmp = AutoScaleMode;
                AutoScaleMode = AutoScaleMode.None;
                SizeF theSize = formGraphics.MeasureString(lblMessage.Text, lblMessage.Font, lblMessage.Width);
                if (theSize.Height > lblMessage.Height)
                {
                    // we have to adjust the height
                    Height = Height + (int)Math.Ceiling(theSize.Height) - lblMessage.Height + 5;
                }
                AutoScaleMode = tmp;
            }
        }

        #region private helper
        private void closeWithNo()
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(closeWithNo));
            // Invoke runs the method again on the form's thread and waits, so DialogResult is only
            // set there; setting it on a modal form closes it.
            if (InvokeRequired)
            {
                this.Invoke((Action)this.closeWithNo);
                return;
            }
            // Cancel rather than No, matching btnNo.DialogResult and the CancelButton setting.
            DialogResult = DialogResult.Cancel;
        }

        private void closeWithYes()
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(closeWithYes));
            if (InvokeRequired)
            {
                this.Invoke((Action)this.closeWithYes);
                return;
            }
            DialogResult = DialogResult.Yes;
        }
        #endregion

        #region Internal event handling
        private void btnNo_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(btnNo_Click));
            this.closeWithNo();
        }

        private void btnYes_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(btnYes_Click));
            this.closeWithYes();
        }

        /// <summary>
        /// Runs once per second. It counts down, rewrites the label from questionText when a
        /// countdown text exists, and at 0 closes the form with AutoDismissDialogResult. Example:
        /// starting at 3, the label shows 2, then 1, then 0, and the form closes on the third tick.
        /// </summary>
        private void timAutoClose_Elapsed(object sender, ElapsedEventArgs e)
        {
            Trace.LogEnter(nameof(FrmAskQuestion), nameof(timAutoClose_Elapsed));

            --this.autoCloseInSeconds;
            if (countDownText != "")
            {
                lblMessage.Text = questionText + Environment.NewLine + Environment.NewLine +
                                  String.Format(countDownText, this.autoCloseInSeconds);
            }
            if (autoCloseInSeconds == 0)
            {
                DialogResult = AutoDismissDialogResult;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAskQuestion));
            this.pic = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.timAutoClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // timAutoClose
            // 
            this.timAutoClose.Enabled = false;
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
            // FrmAskQuestion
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
            this.Name = "FrmAskQuestion";
            ((System.ComponentModel.ISupportInitialize)(this.timAutoClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
