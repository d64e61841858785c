/*
 * Shows a fixed-size window with one centred text line while a longer operation runs, on top of
 * the waiting and close handling in ProgressFormBase. Callers call ShowProgress, then
 * AddProgressText any number of times, then CloseProgress. ShowProgress disables the owner and
 * shows the window after the base class's 500 ms timer, so short operations may never display it.
 */
namespace GALNENIA.RemoteDeviceManagement.Common.ProgressForm
{
    using System.Windows.Forms;

    /// --------------------------------------------------------------------
    /// <summary>
    /// Simple form for "just text" progress presentation.
    /// </summary>
    /// --------------------------------------------------------------------
    public class TextOnlyProgressForm : ProgressFormBase, IProgressForm
    {
        /// --------------------------------------------------------------------
        /// <summary>
        /// Creates a new instance of the class TextOnlyProgressForm.
        /// </summary>
        /// --------------------------------------------------------------------
        public TextOnlyProgressForm()
        {
            GALNENIA.Common.Logger.Trace.LogEnter("TextOnlyProgressForm", "ctor");
            
            // The base constructor has already built its timer and a 292x266 size; this call then
            // adds the label and shrinks the client area to 292x62.
            InitializeComponent();
        }


        #region IProgressForm Members

        /// --------------------------------------------------------------------
        /// <summary>
        /// Show form.
        /// </summary>
        /// <param name="owner">
        /// Owner form.
        /// </param>
        /// --------------------------------------------------------------------
        public void ShowProgress(Form owner)
        {
            // The owner is stored here, and CloseProgress uses it to re-enable that form, so this
            // call must come before CloseProgress.
            DoShowProgress(owner);
        }


        /// --------------------------------------------------------------------
        /// <summary>
        /// Closes the form.
        /// </summary>
        /// --------------------------------------------------------------------
        public void CloseProgress()
        {
            // The base sets its closing flag before Close, so OnClosing lets the window close
            // without asking the user whether to exit the application.
            DoCloseProgress();
        }

        /// --------------------------------------------------------------------
        /// <summary>
        /// Sets the presentation text.
        /// </summary>
        /// <param name="text">
        /// Presentation text.
        /// </param>
        /// --------------------------------------------------------------------
        public void AddProgressText(string text)
        {
            // Replaces the whole label text rather than appending. It can be set during the
            // display delay, before the window is visible.
            TextLabel.Text = text;
        }

        #endregion


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label TextLabel;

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
            // The base disposal releases the base class's own component container, which holds the
            // display timer.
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
            this.TextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TextLabel
            // 
            this.TextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextLabel.Location = new System.Drawing.Point(12, 9);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(268, 44);
            this.TextLabel.TabIndex = 0;
            this.TextLabel.Text = "TextLabel";
            this.TextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextOnlyProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 62);
            this.Controls.Add(this.TextLabel);
            this.Name = "TextOnlyProgressForm";
            this.ResumeLayout(false);

        }

        #endregion Designer generated code

        #endregion
    }
}
