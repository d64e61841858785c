namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
	partial class SrSpeechMagicProfilesPage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechMagicProfilesPage));
            this.profilesControl = new ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR.SpeechMagicProfilesControl();
            this.SuspendLayout();
            // 
            // profilesControl
            // 
            resources.ApplyResources(this.profilesControl, "profilesControl");
            this.profilesControl.Name = "profilesControl";
            // 
            // SrSpeechMagicProfilesPage
            // 
            this.Controls.Add(this.profilesControl);
            this.Name = "SrSpeechMagicProfilesPage";
            resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ResumeLayout(false);

		}

		#endregion

		#region Windows Forms controls

        private SpeechMagicProfilesControl profilesControl;

		#endregion
	}
}
