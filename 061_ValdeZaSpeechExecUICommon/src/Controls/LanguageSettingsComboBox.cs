using System.ComponentModel;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for LanguageComboBox.
	/// </summary>
	public class LanguageSettingsComboBox : ExecComboBoxCommonStyle
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This is a default constructor for class.
		/// </summary>
		public LanguageSettingsComboBox()
		{
			// LogEnter
			Trace.LogEnter("LanguageSettingsComboBox", "LanguageSettingsComboBox");

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// A parameterized constructor.
		/// </summary>
		/// <param name="container"></param>
		public LanguageSettingsComboBox(IContainer container)
		{
			// LogEnter
			Trace.LogEnter("LanguageSettingsComboBox", "LanguageSettingsComboBox");

			// Registering with the container first lets the container dispose this combo box
			// together with its other components.
			container.Add(this);
			// InitializeComponent runs after the Add, so components is still null if the container
			// disposes this box before that call returns.
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// components is created by InitializeComponent, so it is null only if disposal happens
			// during construction.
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
