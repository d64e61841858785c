/*
 * Shows a modal, topmost error dialog about a speech recognition profile. When a SecondPaint
 * handler is attached, it runs that handler once the window has painted twice, then adds the
 * outcome to the message. The constructor passes the error text through ErrorMessage, which
 * formats it into the label's resource text and can make the form taller. ShowDialog, OnPaint and
 * OnSecondPaint share the two paint flags and _errorMessageOnly. Whether a handler is attached
 * before ShowDialog decides if the label first drops its template.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

#region ValdeZa.SpeechExec.UICommon Namespaces

using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Resources;

#endregion

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// UI class for restoring Speech Recognition profile during training.
    /// </summary>
    public class FrmRestoreProfileDuringTraining : FrmBase
    {
        /// <summary>
        /// Set by the first paint, which forces the second paint.
        /// </summary>
        private bool m_firstPaintOccured;
        /// <summary>
        /// Set once OnSecondPaint has started, so later paints do nothing extra.
        /// </summary>
        private bool m_secondPaintEventHappened;
        /// <summary>
        /// Unformatted error text, kept so later label rewrites can rebuild the message without the
        /// resource template.
        /// </summary>
        private string _errorMessageOnly = "";

        /// <summary>
        /// The _second paint.
        /// </summary>
        public event EventHandler SecondPaint;
        private IContainer components;
        private ExecUltraLabelCommonStyle lblMessage;
        private PictureBox pbIcon;
        private Button btnOk;
        private Panel panel;

        /// <summary>
        /// Initializes a new instance of the FrmRestoreProfileDuringTraining class.
        /// </summary>
        /// <param name="errorMessage">
        /// User friendly error message.
        /// </param>
        public FrmRestoreProfileDuringTraining(string errorMessage)
        {
            Trace.LogEnter("FrmRestoreProfileDuringTraining", "FrmRestoreProfileDuringTraining", "{0}", new object[] { errorMessage });
            InitializeComponent();
            pbIcon.Image = SystemIcons.Error.ToBitmap();
            // Must follow InitializeComponent, because the setter formats the resource-loaded
            // label text and changes Height.
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns>
        /// Dialog result.
        /// </returns>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            Trace.LogEnter("FrmRestoreProfileDuringTraining", "ShowDialog");

            // With no subscriber the label shows only the error text before the window appears.
            // Over 130 characters it adds 14 pixels per full 60 characters, e.g. 150 characters
            // adds 28, on top of any growth from ErrorMessage.
            if(SecondPaint == null)
            {
                lblMessage.Text = _errorMessageOnly;

                if (_errorMessageOnly.Length > 130)
                {
                    Height = Height + (14 * (_errorMessageOnly.Length / 60));
                }
            }

            return base.ShowDialog(owner);
        }

        #region Protected Methods

        /// <summary>
        /// The on paint.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The first paint calls Refresh, which repaints at once and re-enters here as the
            // second paint. That paint runs OnSecondPaint a single time, and every later paint
            // skips this block.
            if (!m_secondPaintEventHappened)
            {
                if (!m_firstPaintOccured)
                {
                    m_firstPaintOccured = true;
                    Refresh();
                }
                else
                {
                    // Set before DoEvents, so paints pumped by DoEvents cannot start OnSecondPaint
                    // again. DoEvents lets pending messages draw before the handler runs on the UI
                    // thread.
                    m_secondPaintEventHappened = true;
                    System.Windows.Forms.Application.DoEvents();
                    OnSecondPaint();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The on second paint.
        /// </summary>
        private void OnSecondPaint()
        {
            Trace.LogEnter("FrmRestoreProfileDuringTraining", "OnSecondPaint");
            var message = string.Empty;

            // Handlers receive null event args. Success shows the resource success text. A
            // SpeechExecLocalizedException shows its localized message, and any other exception
            // shows its plain message, so failures end up in the label instead of propagating.
            if (SecondPaint != null)
            {
                try
                {
                    SecondPaint(this, null);
                    message = UICommonStrings.MESSAGE_SR_PROFILE_HAS_BEEN_RESTORED;
                }
                catch (SpeechExecLocalizedException exception)
                {
                    message = exception.LocalizedMessage;
                }
                catch (Exception exception)
                {
                    message = exception.Message;
                }
            }

            // Rebuilds the label as the error text, a blank line, then the outcome. With no
            // subscriber the outcome is empty, so only line breaks follow the error.
            lblMessage.Text = string.Format("{0}{1}{1}{2}", _errorMessageOnly, Environment.NewLine, message);

            // Adds 14 pixels per full 60 characters of outcome beyond 80, e.g. 100 characters adds
            // 14.
            if (message.Length > 80)
            {
                Height = Height + (14 * (message.Length / 60));
            }
            // Enabling OK here lets the user close the dialog, through its DialogResult.OK, after
            // the outcome is shown.
            btnOk.Enabled = true;
        }

        #endregion
        
        /// <summary>
        /// Sets ErrorMessage.
        /// </summary>
        public string ErrorMessage 
        {
            set
            {
                // The label's resource text works as a format template, with {0} taking the error.
                // Braces inside the value are inserted as they are, since only the template is
                // parsed.
                lblMessage.Text = string.Format(lblMessage.Text, value);
                Refresh();

                _errorMessageOnly = value;

                // Over 80 characters the form grows 14 pixels per full 60 characters, e.g. 130
                // characters adds 28. ShowDialog and OnSecondPaint can add more, so the growth
                // adds up.
                if (_errorMessageOnly.Length > 80)
                {
                    Height = Height + (14 * (_errorMessageOnly.Length / 60));
                }
            }
        }

        /// <summary>
        /// Sets the title for the form
        /// </summary>
        public string FormText
        {
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used, and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; base.Dispose handles the form and its
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        /// <remarks>
        /// Do not change with code editor : form's designer is incompatible.
        /// </remarks>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRestoreProfileDuringTraining));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblMessage = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lblMessage.Appearance = appearance1;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.StyleLibraryName = "NEWSTYLESET";
            this.lblMessage.StyleSetName = "ULTRALABEL";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Controls.Add(this.lblMessage);
            this.panel.Controls.Add(this.pbIcon);
            this.panel.Name = "panel";
            // 
            // FrmRestoreProfileDuringTraining
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmRestoreProfileDuringTraining";
            this.ShowIcon = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
