/*
 * Base form for the manager's dialogs. It sets no minimize box, keeps the form out of the taskbar
 * and centers it on its parent. When shown with an owner, the form copies the owner's icon, and a
 * hidden owner switches placement to screen center. ShowDialog(owner) sets Owner only for Form
 * owners; other window handles go through the plain base overload. Exceptions thrown by dialog-key
 * handling are routed to Application.ThreadException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
	public class FormBase : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;

		public FormBase()
		{
			Trace.LogEnter("FormBase","FormBase");
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter("FormBase","Dispose", "{0}", disposing);

			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBase));
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FormBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormBase";
        }
		#endregion

		/// <summary>
		/// A key's action (Enter on the accept button) that throws goes to Application.ThreadException, as a click's
		/// does; under Mono it would otherwise leave the message loop and end the program.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			try { return base.ProcessDialogKey(keyData); }
			catch (Exception ex) { Application.OnThreadException(ex); return true; }
		}

		public virtual DialogResult ShowDialog (System.Windows.Forms.IWin32Window owner)
		{
			Trace.LogEnter("FormBase","ShowDialog");
			try
			{
				// Any exception from assigning Owner is ignored; the null check below then decides
				// which path shows the dialog.
				if(owner is Form)
					this.Owner = (Form)owner;
			}
			catch(Exception){}
	
			if(this.Owner == null)
				return ShowDialogOld (owner);
			return ShowDialog();
		}

		public virtual DialogResult ShowDialog ()
		{
			Trace.LogEnter("FormBase","ShowDialog");
			if(this.Owner != null)
			{
				this.Icon = this.Owner.Icon;
				// CenterParent over an invisible owner would not place the form sensibly, so it
				// centers on screen instead.
				if(this.Owner.Visible == false)
					this.StartPosition = FormStartPosition.CenterScreen;
			}
			return base.ShowDialog();
		}

		public virtual DialogResult ShowDialogOld (System.Windows.Forms.IWin32Window owner)
		{
			Trace.LogEnter("FormBase","ShowDialogOld");
			return base.ShowDialog (owner);
		}

		/// <summary>
		/// This hides Form.Show rather than overriding it, so a call made through a Form-typed
		/// reference skips the icon copy.
		/// </summary>
		public virtual new void Show()
		{
			Trace.LogEnter("FormBase","Show");
			if(this.Owner != null)
			{
				this.Icon = this.Owner.Icon;
			}
			base.Show();
		}
	}
}
