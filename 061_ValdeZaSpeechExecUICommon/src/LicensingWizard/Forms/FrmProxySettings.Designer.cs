namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Forms
{
	partial class FrmProxySettings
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProxySettings));
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.btnOK = new Infragistics.Win.Misc.UltraButton();
			this.ucProxySettings = new ValdeZa.SpeechExec.UICommon.Forms.Proxy.ucProxySettings();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// ucProxySettings
			// 
			resources.ApplyResources(this.ucProxySettings, "ucProxySettings");
			this.ucProxySettings.BackColor = System.Drawing.SystemColors.Window;
			this.ucProxySettings.Name = "ucProxySettings";
			// 
			// FrmProxySettings
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.ucProxySettings);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Name = "FrmProxySettings";
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private ValdeZa.SpeechExec.UICommon.Forms.Proxy.ucProxySettings ucProxySettings;
	}
}
