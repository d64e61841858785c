using System.ComponentModel;
using System.Windows.Forms;

using SpExec.Common.Profiles;
using ValdeZa.SpeechExec.Common.SystemSettings;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for PlaybackDeviceComboBox.
	/// </summary>
	public class PlaybackDeviceComboBox : ExecComboBoxCommonStyle
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This is a default constructor for class.
		/// </summary>
		public PlaybackDeviceComboBox()
		{
			// LogEnter
			Trace.LogEnter("PlaybackDeviceComboBox", "PlaybackDeviceComboBox");

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// components is created by InitializeComponent and holds nothing yet, so disposing it
			// here only releases the empty container.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
