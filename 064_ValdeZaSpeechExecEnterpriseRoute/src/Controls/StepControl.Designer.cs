namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls
{
    partial class StepControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.stepBar = new System.Windows.Forms.Panel();
            this.steps = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            //
            // stepBar
            //
            this.stepBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.stepBar.Location = new System.Drawing.Point(0, 0);
            this.stepBar.Name = "stepBar";
            this.stepBar.Size = new System.Drawing.Size(14, 229);
            this.stepBar.TabIndex = 1;
            this.stepBar.Paint += new System.Windows.Forms.PaintEventHandler(this.stepBarPaint);
            //
            // steps
            //
            this.steps.FormattingEnabled = true;
            this.steps.Location = new System.Drawing.Point(0, 0);
            this.steps.Name = "steps";
            this.steps.Size = new System.Drawing.Size(1, 4);
            this.steps.TabIndex = 2;
            this.steps.Visible = false;
            //
            // StepControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stepBar);
            this.Controls.Add(this.steps);
            this.Name = "StepControl";
            this.Size = new System.Drawing.Size(117, 229);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StepControl_Paint);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel stepBar;
        private System.Windows.Forms.ListBox steps;
    }
}
