/*
 * Shows a fixed dialog that asks the user to confirm a download or an install, with a Yes button
 * (button1) and a No button (button2). The constructor builds the designer controls and recolours
 * them. It then picks which of the download or install labels, and which of the application or
 * firmware labels, are visible from the form type. A caller may then assign Readme, and a
 * non-empty value enables a button that starts that string as a process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Updater.Styling;

namespace ValdeZa.SpeechExec.Updater
{
	public class FrmUpdate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the string started by the readme button; the constructor sets it to empty so the
        /// Length checks start from a non-null value.
        /// </summary>
        private string m_Readme;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label labelInstall;
		private System.Windows.Forms.Label labelDownload;
		private System.Windows.Forms.Button btnReadme;
        private Label labelApplication;
        private Label labelDpmFirmware;
        private Label labelInfoGenSettings;
        private System.ComponentModel.Container components;
        private Panel panFrame;

        public FrmUpdate(enFrmType frmtype)
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Must run after InitializeComponent, because it colours labels that only exist once
            // that call has created them.
            InitializeCustomControlStyles();

            this.m_Readme = "";
            this.btnReadme.Enabled = false;

            // One of labelInstall/labelDownload and one of labelApplication/labelDpmFirmware end
            // up visible; any value not listed falls to the default, which matches FrmDownload.
            switch (frmtype)
			{
				case enFrmType.FrmDownload:
					this.labelInstall.Visible= false;
					this.labelDownload.Visible = true;
                    this.labelDpmFirmware.Visible = false;
                    this.labelApplication.Visible = true;
                    break;
                case enFrmType.FrmDownloadDpmFirmware:
                    this.labelInstall.Visible = false;
                    this.labelDownload.Visible = true;
                    this.labelApplication.Visible = false;
                    this.labelDpmFirmware.Visible = true;
                    break;
                case enFrmType.FrmInstall:
					this.labelDownload.Visible = false;
					this.labelInstall.Visible = true;
                    this.labelDpmFirmware.Visible = false;
                    this.labelApplication.Visible = true;
                    break;
				default:
					this.labelInstall.Visible = false;
					this.labelDownload.Visible = true;
                    this.labelDpmFirmware.Visible = false;
                    this.labelApplication.Visible = true;
                    break;
			}
		}

        private void InitializeCustomControlStyles()
        {
            labelApplication.ForeColor = StyleConstants.DefaultForeColor;
            labelDownload.ForeColor = StyleConstants.DefaultForeColor;
            labelDpmFirmware.ForeColor = StyleConstants.DefaultForeColor;
            labelInfoGenSettings.ForeColor = StyleConstants.DefaultForeColor;
            labelInstall.ForeColor = StyleConstants.DefaultForeColor;

            this.BackColor = StyleConstants.DefaultWindowBackgroundColor;
        }

        #region Event handlers
        private void btnReadme_Click(object sender, System.EventArgs e)
		{
			if(m_Readme.Length > 0)
			{
				try
				{
					// Any exception, for example for a missing file, is swallowed, so a failed
					// open shows the user nothing.
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(m_Readme));
				}
				catch (Exception){}
			}
		}
        #endregion

        #region public properties
        public String Readme
		{
			get{return m_Readme;}
			set
			{
				m_Readme = value;
				// This only ever enables the button: a later empty string leaves it enabled, and
				// assigning null throws when Length is read.
				if(m_Readme.Length > 0)
				{
					btnReadme.Enabled = true;
				}
			}
		}
        #endregion

        #region Disposing the form
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The contained components are released only on an explicit Dispose, not on the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdate));
            this.labelApplication = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.labelInstall = new System.Windows.Forms.Label();
            this.labelDownload = new System.Windows.Forms.Label();
            this.btnReadme = new System.Windows.Forms.Button();
            this.labelDpmFirmware = new System.Windows.Forms.Label();
            this.labelInfoGenSettings = new System.Windows.Forms.Label();
            this.panFrame = new System.Windows.Forms.Panel();
            this.panFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelApplication
            // 
            resources.ApplyResources(this.labelApplication, "labelApplication");
            this.labelApplication.Name = "labelApplication";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // labelInstall
            // 
            resources.ApplyResources(this.labelInstall, "labelInstall");
            this.labelInstall.Name = "labelInstall";
            // 
            // labelDownload
            // 
            resources.ApplyResources(this.labelDownload, "labelDownload");
            this.labelDownload.Name = "labelDownload";
            // 
            // btnReadme
            // 
            resources.ApplyResources(this.btnReadme, "btnReadme");
            this.btnReadme.Name = "btnReadme";
            this.btnReadme.UseVisualStyleBackColor = true;
            this.btnReadme.Click += new System.EventHandler(this.btnReadme_Click);
            // 
            // labelDpmFirmware
            // 
            resources.ApplyResources(this.labelDpmFirmware, "labelDpmFirmware");
            this.labelDpmFirmware.Name = "labelDpmFirmware";
            // 
            // labelInfoGenSettings
            // 
            resources.ApplyResources(this.labelInfoGenSettings, "labelInfoGenSettings");
            this.labelInfoGenSettings.Name = "labelInfoGenSettings";
            // 
            // panFrame
            // 
            this.panFrame.BackColor = System.Drawing.Color.White;
            this.panFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panFrame.Controls.Add(this.labelDpmFirmware);
            this.panFrame.Controls.Add(this.labelInfoGenSettings);
            this.panFrame.Controls.Add(this.labelApplication);
            this.panFrame.Controls.Add(this.button1);
            this.panFrame.Controls.Add(this.btnReadme);
            this.panFrame.Controls.Add(this.button2);
            this.panFrame.Controls.Add(this.labelDownload);
            this.panFrame.Controls.Add(this.labelInstall);
            resources.ApplyResources(this.panFrame, "panFrame");
            this.panFrame.Name = "panFrame";
            // 
            // FrmUpdate
            // 
            this.AcceptButton = this.button1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.Controls.Add(this.panFrame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdate";
            this.panFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
