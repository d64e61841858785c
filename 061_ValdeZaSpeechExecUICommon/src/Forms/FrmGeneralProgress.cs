/*
 * A progress window whose public methods may be called from any thread. Each one checks
 * InvokeRequired and, when it is off the UI thread, calls itself again on the form's thread
 * through Invoke and a private delegate with the same signature, so the body always runs on the UI
 * thread. Init must run before the abort button can be used, because it stores the abort callback
 * and shows or hides the button. SetLabel, Step and SetValue then update the label and progress
 * bar, and Close ends the form the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public class FrmGeneralProgress : Form
    {
        /// <summary>
        /// Callback run when the user presses the abort button; Init takes it as null when aborting
        /// is not offered.
        /// </summary>
        public delegate void d_Abort();
        private delegate void d_void();
        private delegate void d_SetValue(int value);
        private delegate void d_SetLabel(string label);
        /// <summary>
        /// Matches Init's parameters so that Invoke can pass all six arguments across to the UI
        /// thread.
        /// </summary>
        private delegate void d_Init(string title, d_Abort onAbort, int min, int max, int value, int step);

        /// <summary>
        /// Stays null until Init supplies a callback.
        /// </summary>
        private d_Abort m_onAbort = null;

        public FrmGeneralProgress(Form owner)
        {
            Trace.LogEnter("FrmGeneralProgress", "FrmGeneralProgress");

            InitializeComponent();

            Owner = owner;

            btnAbort.Text = CommonStrings.ABORT;
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmGeneralProgress", "btnAbort_Click");

            // There is no null check here because Init hides and disables the button whenever no
            // callback is given.
            m_onAbort();
        }

        public void Init(string title, d_Abort onAbort, int min, int max, int value, int step)
        {
            Trace.LogEnter("FrmGeneralProgress", "Init", "{0}, {1}, {2}, {3}, {4}", 
                                                                    title, min, max, value, step
                                                                                            );
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has finished Init.
                Invoke(new d_Init(Init), title, onAbort, min, max, value, step);
                return;
            }

            Text = title;

            // Minimum and Maximum are set before Value because ProgressBar throws
            // ArgumentOutOfRangeException when Value falls outside them, e.g. min 0, max 10, value
            // 11.
            pbProgression.Minimum = min;
            pbProgression.Maximum = max;
            pbProgression.Value = value;
            pbProgression.Step = step;

            m_onAbort = onAbort;
            btnAbort.Visible = btnAbort.Enabled = onAbort != null;
            // With the designer layout (button Top 94, height 23), the client height is 117 + 10 =
            // 127 with the button and 94 without it, which cuts the button off.
            var clientHeight = onAbort != null ? btnAbort.Bottom + 10 : btnAbort.Top;
            ClientSize = new Size(ClientSize.Width, clientHeight);

            // The minimum and maximum heights both equal the current height, so the user can only
            // change the width, between 100 and 1000.
            MinimumSize = new Size(100, Size.Height);
            MaximumSize = new Size(1000, Size.Height);
        }

        public void SetLabel(string label)
        {
            Trace.LogEnter("FrmGeneralProgress", "SetLabel", "{0}", label);

            if (InvokeRequired)
            {
                Invoke(new d_SetLabel(SetLabel), label);
                return;
            }

            lblItem.Text = label;
        }

        public void Step()
        {
            Trace.LogEnter("FrmGeneralProgress", "Step");

            if (InvokeRequired)
            {
                Invoke(new d_void(Step));
                return;
            }

            // Adds Step to Value; ProgressBar stops at Maximum instead of going past it.
            pbProgression.PerformStep();
        }

        public void SetValue(int value)
        {
            Trace.LogEnter("FrmGeneralProgress", "SetValue", "{0}", value);

            if (InvokeRequired)
            {
                Invoke(new d_SetValue(SetValue), value);
                return;
            }

            // Throws if the value is outside the Minimum..Maximum range that Init set.
            pbProgression.Value = value;
        }

        public void Close()
        {
            Trace.LogEnter("FrmGeneralProgress", "Close");

            bool invokeRequired;
            try
            {
                invokeRequired = InvokeRequired;
            }
            catch
            {
                invokeRequired = true; // disposed controls throw an exception when checking for InvokeRequired
            }

            if (invokeRequired)
            {
                Invoke(new d_void(Close));
                return;
            }

            // base is needed here, because calling Close() would re-enter this method.
            base.Close();
        }

        #region disposing & Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbProgress = new Infragistics.Win.Misc.UltraGroupBox();
            this.pbProgression = new System.Windows.Forms.ProgressBar();
            this.lblItem = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gbProgress)).BeginInit();
            this.gbProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProgress
            // 
            this.gbProgress.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gbProgress.Controls.Add(this.pbProgression);
            this.gbProgress.Controls.Add(this.lblItem);
            this.gbProgress.Location = new System.Drawing.Point(12, 12);
            this.gbProgress.Name = "gbProgress";
            this.gbProgress.Size = new System.Drawing.Size(258, 67);
            this.gbProgress.TabIndex = 0;
            this.gbProgress.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // pbProgression
            // 
            this.pbProgression.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.pbProgression.Location = new System.Drawing.Point(10, 35);
            this.pbProgression.Name = "pbProgression";
            this.pbProgression.Size = new System.Drawing.Size(242, 12);
            this.pbProgression.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbProgression.TabIndex = 1;
            // 
            // lblItem
            // 
            this.lblItem.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblItem.BackColor = System.Drawing.Color.Transparent;
            this.lblItem.Location = new System.Drawing.Point(7, 15);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(245, 13);
            this.lblItem.TabIndex = 0;
            this.lblItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAbort.Location = new System.Drawing.Point(110, 94);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 1;
            this.btnAbort.Text = "Cancel";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // FrmGeneralProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(282, 127);
            this.ControlBox = false;
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.gbProgress);
            this.Name = "FrmGeneralProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmGeneralProgress";
            ((System.ComponentModel.ISupportInitialize)(this.gbProgress)).EndInit();
            this.gbProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox gbProgress;
        private ProgressBar pbProgression;
        private Label lblItem;
        private Button btnAbort;
    }
}
