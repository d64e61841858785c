using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using ValdeZa.SpeechExec.UICommon.Controls;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// UI for SR initialization messages. The form requests a refresh after its first paint
    /// and raises <see cref="SecondPaint"/> once that second paint has happened.
    /// </summary>
    public class FrmInitSREngine : FrmBase
    {
        #region Constructors, Initializers, Disposers

        /// <summary>
        /// constructor
        /// </summary>
        public FrmInitSREngine()
        {
            Trace.LogEnter("FrmInitSREngine", "FrmInitSREngine");

            InitializeComponent();
            BackColor = Color.White;
            RestorePositionInFirstPaint = false;
            RestoreSizeInFirstPaint = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInitSREngine));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblMessage = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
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
            // FrmInitSREngine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmInitSREngine";
            this.ShowIcon = false;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        #endregion Constructors, Initializers, Disposers

        #region Overriden Methods

        /// <summary>
        /// On paint... once the first paint event has passed we request a refresh and set the second paint
        /// boolean to true.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            

            if (!this._secondPaintEventHappened)
            {
                if (!this._firstPaintOccured)
                {
                    // Set before Refresh, which paints synchronously and re-enters OnPaint before
                    // returning. The nested call takes the else branch instead of recursing, so
                    // SecondPaint is raised inside the first paint.
                    this._firstPaintOccured = true;

                    //Wait for second paint to occur
                    this.Refresh();
                }
                else
                {
                    //We first painted and then asked for a refresh.  It has returneed. 
                    this._secondPaintEventHappened = true;
                    // The flag is set before raising, so a handler that repaints the form does not
                    // raise the event again.
                    this.OnSecondPaint();
                }
            }
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Fires the second paint event when we returned from the refresh.
        /// </summary>
        private void OnSecondPaint()
        {
            Trace.LogEnter("FrmInitSREngine", "OnSecondPaint");

            if (this.SecondPaint != null)
            { 
                // Raised with null event args, so handlers must not read e.
                this.SecondPaint(this, null);
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Resets the painting members.
        /// </summary>
        /// <remarks>This method may be useful when the control is reused and the initialization message
        /// is to be repainted again after the second paint has already happened.</remarks>
        public void ResetPaintings()
        {
            Trace.LogEnter("FrmInitSREngine", "ResetPaintings");

            // This only clears the flags; the two-paint cycle restarts on the next paint, such as
            // the one LabelText forces.
            this._firstPaintOccured = false;
            this._secondPaintEventHappened = false;
        }

        /// <summary>
        /// Set the message on the notification form.
        /// </summary>
        public string LabelText
        {
            set 
            { 
                this.lblMessage.Text = value;
                // Repaints at once, so the text shows before the setter returns even if the UI
                // thread pumps no messages afterwards. With the flags cleared on a visible form,
                // this can raise SecondPaint from inside the setter.
                this.Refresh(); 
            }
        }

        /// <summary>
        /// Set text on the form.
        /// </summary>
        public string FormText
        {
            set { this.Text = value; }
        }

        #endregion

        #region Event Declrations

        /// <summary>
        /// Raised on the UI thread at most once per ResetPaintings cycle.
        /// </summary>
        public event EventHandler SecondPaint;

        #endregion

        private bool _firstPaintOccured =false;
        private bool _secondPaintEventHappened = false;

        #region UI Components

        private System.ComponentModel.IContainer components;

        private ExecUltraLabelCommonStyle lblMessage;
        #endregion
    }
}
