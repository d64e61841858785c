namespace GALNENIA.RemoteDeviceManagement.Common.ProgressForm
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// --------------------------------------------------------------------
    /// <summary>
    /// Base form for progress presentation forms
    /// </summary>
    /// --------------------------------------------------------------------
    public class ProgressFormBase : FormBase
    {
        #region Private fields

        /// <summary>
        /// Set only by DoCloseProgress, so OnClosing can tell a programmatic close from the user
        /// pressing the close box; any other close is cancelled and turns into an exit prompt.
        /// </summary>
        private bool _Closing;
        private bool _DelayLoadEnabled;

        #endregion

        /// --------------------------------------------------------------------
        /// <summary>
        /// Creates a new instance of the class ProgressFormBase.
        /// </summary>
        /// --------------------------------------------------------------------
        public ProgressFormBase()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ProgressFormBase", "ctor");
            
            InitializeComponent();

            _Closing = false;
            // Delayed display is the default; nothing shown here turns it off.
            _DelayLoadEnabled = true;
        }

        /// --------------------------------------------------------------------
        /// <summary>
        /// Shows the progress form.
        /// </summary>
        /// <param name="owner">
        /// Owner of the form.
        /// </param>
        /// --------------------------------------------------------------------
        protected void DoShowProgress(Form owner)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ProgressFormBase", "DoShowProgress");

            this.Owner = owner;

            // The owner stays locked with a wait cursor until DoCloseProgress, which is the only
            // place that enables it again. The owner must not be null, since it is used here
            // straight away.
            this.Owner.Cursor = Cursors.WaitCursor;
            this.Owner.Enabled = false;

            CenterToParent();

            //  Show the progress form after a timeout. This will eliminate annoying flicker when
            //  "small" operations are performed. This may cause update conflicts if user closes
            //  the owner form or if the operation completes within the timeout period.
            if ( _DelayLoadEnabled )
            {
                // The timer interval is 500 ms, so an operation that calls CloseProgress within
                // half a second never shows the form. The owner is still disabled immediately, so
                // input is blocked from the first moment.
                DisplayFormTimer.Enabled = true;
            }
            else
            {
                Show(owner);
            }
        }

        
        /// --------------------------------------------------------------------
        /// <summary>
        /// User: close form and enable owner form
        /// </summary>
        /// --------------------------------------------------------------------
        protected void DoCloseProgress()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ProgressFormBase", "DoCloseProgress");

            // The owner is enabled again before Close, so it can take focus back once the progress
            // form goes away.
            this.Owner.Enabled = true;
            this.Owner.Cursor = Cursors.Default;

            // Must be set before Close, because Close raises OnClosing and reads this flag.
            _Closing = true;
            Close();
        }


        #region Event overrides

        /// --------------------------------------------------------------------
        /// <summary>
        /// Closing event
        /// </summary>
        /// <param name="e">
        /// OnClosing event parameters.
        /// </param>
        /// --------------------------------------------------------------------
        protected override void OnClosing(CancelEventArgs e)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ProgressFormBase", "OnClosing");

            // A close started by DoCloseProgress always goes through without asking the user.
            if (_Closing == true)
            {
                e.Cancel = false;
                return;
            }

            //  Inform user
            e.Cancel = true;

            // Button2 makes No the default, so pressing Enter keeps the application running.
            DialogResult userResponse = MessageBox.Show( this,
                                                         Res.TerminateApplicationConfirmation,
                                                         Res.MessageBoxCaption,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question,
                                                         MessageBoxDefaultButton.Button2 );
            if ( userResponse == DialogResult.Yes )
            {
                GALNENIA.Common.Logger.Trace.LogInfo("terminate application");
                Application.Exit();
            }
        }
        #endregion Event overrides


        #region ProgressFormBase Event Handlers

        /// --------------------------------------------------------------------
        /// <summary>
        /// Handles a tick event on the DisplayFormTimer by activating the progress form.
        /// </summary>
        /// <param name="sender">
        /// Standard .NET event parameter.
        /// </param>
        /// <param name="e">
        /// Standard .NET event paramter.
        /// </param>
        /// --------------------------------------------------------------------
        private void DisplayFormTimer_Tick(object sender, System.EventArgs e)
        {
            GALNENIA.Common.Logger.Trace.LogEnter("ProgressFormBase", "DisplayFormTimer_Tick");

            // Stops the timer before showing so the tick fires only once per DoShowProgress call.
            DisplayFormTimer.Enabled = false;
            // Shown without an owner argument; the Owner was already set in DoShowProgress.
            this.Show();
        }

        #endregion ProgressFormBase Event Handlers


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer DisplayFormTimer;

        /// --------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True to release managed resources as well.
        /// </param>
        /// --------------------------------------------------------------------
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer generated code
        
        /// --------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// --------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DisplayFormTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // DisplayFormTimer
            // 
            this.DisplayFormTimer.Interval = 500;
            this.DisplayFormTimer.Tick += new System.EventHandler(this.DisplayFormTimer_Tick);
            // 
            // ProgressFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressFormBase";
            this.Text = "Please wait";
            this.ResumeLayout(false);

        }

        #endregion Designer generated code

        #endregion
    }
}
