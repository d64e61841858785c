/*
 * A modal dialog that hosts an ActiveX authentication control, from which the caller reads the
 * chosen user and context. When the dialog closes it probes which input channels the selected user
 * supports, by trying to select each channel on the control and recording whether that throws.
 * SMRecognizer reads User, ConText and both channel flags after ShowDialog returns and before it
 * disposes the form, because Dispose deinitializes the control.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using AxSMXAUTHLib;

namespace ValdeZa.SpeechExec.SR.SMPlugIn
{
	/// <summary>
	/// Dialog to select the user and context for the recognition.
	/// </summary>
	public class FrmSMAdmin : FrmBase
	{
		private AxSMXAUTHLib.AxSmAuthentication axSmAuthentication;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label lblSubmitExpl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set only by the Closing handler, so both flags stay false until the dialog has closed.
		/// </summary>
		private bool m_bHasMobileChannel;
		private bool m_bHasTelephoneChannel;
		private bool m_bDeinitialized;

		public FrmSMAdmin()
		{
			Trace.LogEnter("FrmSMAdmin", "FrmSMAdmin");

			InitializeComponent();

			if( DesignMode ) return;

			StartPosition = FormStartPosition.CenterParent;
			HelpID = 0x3B;

			m_bHasMobileChannel = false;

			axSmAuthentication.Initialize();
			axSmAuthentication.UIMode = (SMXAUTHLib.SmXAuthUIMode)5;
		}

		private void FrmSMAdmin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Trace.LogEnter("FrmSMAdmin", "FrmSMAdmin_Closing");

			if( DesignMode ) return;

			try
			{
				// Setting a channel the user lacks throws, and the catch turns that into false;
				// 200 is the value SMRecognizer assigns for mobile input.
				axSmAuthentication.SelectedInputChannel = (SMXAUTHLib.SmXInputChannel)200;
				m_bHasMobileChannel = true;
			}
			catch
			{
				m_bHasMobileChannel = false;
			}

			try
			{
				// This probe runs last, so when it succeeds the control is left with 100 selected,
				// SMRecognizer's telephone value.
				axSmAuthentication.SelectedInputChannel = (SMXAUTHLib.SmXInputChannel)100;
				m_bHasTelephoneChannel = true;
			}
			catch
			{
				m_bHasTelephoneChannel = false;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSMAdmin));
			this.axSmAuthentication = new AxSMXAUTHLib.AxSmAuthentication();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.lblSubmitExpl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.axSmAuthentication)).BeginInit();
			this.SuspendLayout();
			// 
			// axSmAuthentication
			// 
			this.axSmAuthentication.AccessibleDescription = resources.GetString("axSmAuthentication.AccessibleDescription");
			this.axSmAuthentication.AccessibleName = resources.GetString("axSmAuthentication.AccessibleName");
			this.axSmAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axSmAuthentication.Anchor")));
			this.axSmAuthentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axSmAuthentication.BackgroundImage")));
			this.axSmAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axSmAuthentication.Dock")));
			this.axSmAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("axSmAuthentication.Font")));
			this.axSmAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axSmAuthentication.ImeMode")));
			this.axSmAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("axSmAuthentication.Location")));
			this.axSmAuthentication.Name = "axSmAuthentication";
			this.axSmAuthentication.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSmAuthentication.OcxState")));
			this.axSmAuthentication.RightToLeft = ((bool)(resources.GetObject("axSmAuthentication.RightToLeft")));
			this.axSmAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("axSmAuthentication.Size")));
			this.axSmAuthentication.TabIndex = ((int)(resources.GetObject("axSmAuthentication.TabIndex")));
			this.axSmAuthentication.Text = resources.GetString("axSmAuthentication.Text");
			this.axSmAuthentication.Visible = ((bool)(resources.GetObject("axSmAuthentication.Visible")));
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			this.buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
			this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
			this.buttonOK.Enabled = ((bool)(resources.GetObject("buttonOK.Enabled")));
			this.buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
			this.buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
			this.buttonOK.ImageIndex = ((int)(resources.GetObject("buttonOK.ImageIndex")));
			this.buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
			this.buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
			this.buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
			this.buttonOK.TabIndex = ((int)(resources.GetObject("buttonOK.TabIndex")));
			this.buttonOK.Text = resources.GetString("buttonOK.Text");
			this.buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
			this.buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			// 
			// lblSubmitExpl
			// 
			this.lblSubmitExpl.AccessibleDescription = resources.GetString("lblSubmitExpl.AccessibleDescription");
			this.lblSubmitExpl.AccessibleName = resources.GetString("lblSubmitExpl.AccessibleName");
			this.lblSubmitExpl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSubmitExpl.Anchor")));
			this.lblSubmitExpl.AutoSize = ((bool)(resources.GetObject("lblSubmitExpl.AutoSize")));
			this.lblSubmitExpl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSubmitExpl.Dock")));
			this.lblSubmitExpl.Enabled = ((bool)(resources.GetObject("lblSubmitExpl.Enabled")));
			this.lblSubmitExpl.Font = ((System.Drawing.Font)(resources.GetObject("lblSubmitExpl.Font")));
			this.lblSubmitExpl.Image = ((System.Drawing.Image)(resources.GetObject("lblSubmitExpl.Image")));
			this.lblSubmitExpl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSubmitExpl.ImageAlign")));
			this.lblSubmitExpl.ImageIndex = ((int)(resources.GetObject("lblSubmitExpl.ImageIndex")));
			this.lblSubmitExpl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSubmitExpl.ImeMode")));
			this.lblSubmitExpl.Location = ((System.Drawing.Point)(resources.GetObject("lblSubmitExpl.Location")));
			this.lblSubmitExpl.Name = "lblSubmitExpl";
			this.lblSubmitExpl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSubmitExpl.RightToLeft")));
			this.lblSubmitExpl.Size = ((System.Drawing.Size)(resources.GetObject("lblSubmitExpl.Size")));
			this.lblSubmitExpl.TabIndex = ((int)(resources.GetObject("lblSubmitExpl.TabIndex")));
			this.lblSubmitExpl.Text = resources.GetString("lblSubmitExpl.Text");
			this.lblSubmitExpl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSubmitExpl.TextAlign")));
			this.lblSubmitExpl.Visible = ((bool)(resources.GetObject("lblSubmitExpl.Visible")));
			// 
			// FrmSMAdmin
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.lblSubmitExpl);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.axSmAuthentication);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmSMAdmin";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmSMAdmin_Closing);
			((System.ComponentModel.ISupportInitialize)(this.axSmAuthentication)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter("FrmSMAdmin", "Dispose", "{0}", disposing);
			
			// Runs once on the dispose path, before the components are released.
			if( disposing && !m_bDeinitialized )
			{
				// Set before Deinitialize so that a second Dispose(true) does not deinitialize the
				// control again.
				m_bDeinitialized = true;
				axSmAuthentication.Deinitialize();
			}

			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// User property delegated to the UI-Component
		/// </summary>
		public string User
		{
			get
			{
				return axSmAuthentication.SelectedUser;
			}
			set
			{
				axSmAuthentication.SelectedUser = value;
			}
		}

		/// <summary>
		/// Context property delegated to the UI-Component
		/// </summary>
		public string ConText
		{
			get
			{
				return axSmAuthentication.SelectedConText;
			}
		}

		public bool HasMobileChannel
		{
			get
			{
				return m_bHasMobileChannel;
			}
		}

		public bool HasTelephoneChannel
		{
			get
			{
				return m_bHasTelephoneChannel;
			}
		}


	}
}
