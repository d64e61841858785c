using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.Worklist.Forms.Licensing
{
	/// <summary>
	/// Dialog that informs the user about the expired trial.
	/// </summary>
	public class FrmTrialExpired : FrmBase
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblMessage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// ctor
		/// </summary>
		public FrmTrialExpired()
		{
		    Trace.LogEnter("FrmTrialExpired", "FrmTrialExpired");

		    InitializeComponent();
		}

		/// <summary>
		/// Create the FrmTrialExpired form on the parent's thread and display it
		/// </summary>
		/// <param name="parent">The parent window</param>
        internal static void show(FrmBase parent)
        {
            Trace.LogEnter("FrmTrialExpired", "show");

            // The dialog is marshalled to the parent's UI thread, and the calling thread waits
            // until it is closed.
            if (parent != null && parent.InvokeRequired)
            {
                parent.Invoke(new System.Action<FrmBase>(show), parent);
                return;
            }

            using (FrmTrialExpired ftrx = new FrmTrialExpired())
            {
                ftrx.ShowDialog(parent);
            }
        }

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
            Trace.LogEnter("FrmTrialExpired", "Dispose", "{0}", disposing);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// OK is both the Accept and Cancel button, so Enter, Esc and OK all return
		/// DialogResult.OK.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmTrialExpired));

            lblMessage = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(lblMessage, "lblMessage");
            lblMessage.Name = "lblMessage";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Name = "btnOK";
            // 
            // FrmTrialExpired
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnOK;
            Controls.Add(btnOK);
            Controls.Add(lblMessage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "FrmTrialExpired";
            ResumeLayout(false);
		}
	}
}
