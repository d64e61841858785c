/*
 * About dialog whose title, module name and icon depend on whether it is opened for recording or
 * for transcription. The constructor builds the layout from localized resources, then overwrites
 * the product label with a build number taken from the assembly file version.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Forms
{
	[System.Runtime.InteropServices.ComVisible( false )]
	public class AboutBox : Form
	{
		private System.Windows.Forms.Button m_btOK;
		private System.Windows.Forms.Label m_lblProdName;
		private System.Windows.Forms.Label m_lblPlatforms;
		private System.Windows.Forms.Label m_lblCopyright;
		private System.Windows.Forms.Label m_lblAllRights;
		private System.Windows.Forms.Label m_lblWarning;
		private System.Windows.Forms.PictureBox m_pbIcon;
		private System.ComponentModel.Container components = null;
		
		public AboutBox( bool bRecorder )
		{
			Trace.LogEnter( nameof(AboutBox), nameof(AboutBox), "{0}", bRecorder );
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string sProdName = DictationStrings.PRODUCT_NAME;
			string sModulename = (bRecorder) ? DictationStrings.DICTATION_MODULE_NAME : DictationStrings.TRANSCRIPTION_MODULE_NAME;
			Text = DictationStrings.ABOUT_TITLE + " " + sProdName + " " + sModulename;
		
			string basicText = sProdName + " 4.0 B";

			string sVersion = 
				System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetAssembly(GetType()).Location).FileVersion.ToString();
			int iStart = sVersion.IndexOf(".");
			int iEnd = sVersion.IndexOf(".", iStart + 1);
			string sBuildVersion = sVersion.Substring(iStart + 1, iEnd - iStart - 1);
			// Pads the build toward three digits: "5" becomes basicText + "005", "12" becomes
			// basicText + "012", and longer values still get one leading zero.
			if ( sBuildVersion.Length < 2 )
				m_lblProdName.Text = basicText + "00" + sBuildVersion;
			else
				m_lblProdName.Text = basicText + "0" + sBuildVersion;

			Icon icon = ( bRecorder ) ? DictationIcons.Recorder : DictationIcons.Player;
			m_pbIcon.Image = icon.ToBitmap();
		}

		public void SetIcon(Icon ico)
		{
			Trace.LogEnter( nameof(AboutBox), nameof(SetIcon) );
		}

		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter( nameof(AboutBox), nameof(Dispose), "{0}", disposing );
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
			this.m_btOK = new System.Windows.Forms.Button();
			this.m_lblProdName = new System.Windows.Forms.Label();
			this.m_lblPlatforms = new System.Windows.Forms.Label();
			this.m_lblCopyright = new System.Windows.Forms.Label();
			this.m_lblAllRights = new System.Windows.Forms.Label();
			this.m_lblWarning = new System.Windows.Forms.Label();
			this.m_pbIcon = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// m_btOK
			// 
			this.m_btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.m_btOK, "m_btOK");
			this.m_btOK.Name = "m_btOK";
			// 
			// m_lblProdName
			// 
			resources.ApplyResources(this.m_lblProdName, "m_lblProdName");
			this.m_lblProdName.Name = "m_lblProdName";
			// 
			// m_lblPlatforms
			// 
			resources.ApplyResources(this.m_lblPlatforms, "m_lblPlatforms");
			this.m_lblPlatforms.Name = "m_lblPlatforms";
			// 
			// m_lblCopyright
			// 
			resources.ApplyResources(this.m_lblCopyright, "m_lblCopyright");
			this.m_lblCopyright.Name = "m_lblCopyright";
			// 
			// m_lblAllRights
			// 
			resources.ApplyResources(this.m_lblAllRights, "m_lblAllRights");
			this.m_lblAllRights.Name = "m_lblAllRights";
			// 
			// m_lblWarning
			// 
			resources.ApplyResources(this.m_lblWarning, "m_lblWarning");
			this.m_lblWarning.Name = "m_lblWarning";
			// 
			// m_pbIcon
			// 
			resources.ApplyResources(this.m_pbIcon, "m_pbIcon");
			this.m_pbIcon.Name = "m_pbIcon";
			this.m_pbIcon.TabStop = false;
			// 
			// AboutBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_pbIcon);
			this.Controls.Add(this.m_lblWarning);
			this.Controls.Add(this.m_lblAllRights);
			this.Controls.Add(this.m_lblCopyright);
			this.Controls.Add(this.m_lblPlatforms);
			this.Controls.Add(this.m_lblProdName);
			this.Controls.Add(this.m_btOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			((System.ComponentModel.ISupportInitialize)(this.m_pbIcon)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
