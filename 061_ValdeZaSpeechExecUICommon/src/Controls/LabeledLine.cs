using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for LabeledLine.
	/// </summary>
	public class LabeledLine : UserControl
	{
        /// <summary>
        /// A two pixel high Fixed3D label drawn as the separator; it sits at y 5 so it runs through
        /// the middle of the 16 pixel tall control.
        /// </summary>
        private Label lblLine;
        /// <summary>
        /// AutoSize label drawn over the line at the left, so longer text covers more of the line.
        /// </summary>
        private Label lblText;
		// This field stores any text specified by the user.
		protected string m_sText = string.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This is a default constructor for class.
		/// </summary>
		public LabeledLine()
		{
			// LogEnter
			Trace.LogEnter("LabeledLine", "LabeledLine");

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// [From MSDN] There is not much use for this property
		/// since any static text displayed by this control belongs in the
		/// label/caption.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Localizable(true)]
		public override string Text
		{
			get
			{
				// Returns the stored copy rather than the base control text, so the value set here
				// is what callers read back.
				return m_sText;
			}
			set
			{
				// Save any text the user has provided.
				m_sText = value;

				// Set the text beside the line.
				lblText.Text = m_sText;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// LogEnter
			Trace.LogEnter("LabeledLine", "Dispose", "{0}", disposing);

			if( disposing )
			{
				// components is never assigned in this class, so this branch only matters if
				// designer code adds one.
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
			this.lblLine = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLine
			// 
			this.lblLine.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLine.Location = new System.Drawing.Point(0, 5);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(150, 2);
			this.lblLine.TabIndex = 0;
			// 
			// lblText
			// 
			this.lblText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblText.AutoSize = true;
			this.lblText.Location = new System.Drawing.Point(0, 0);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(0, 16);
			this.lblText.TabIndex = 1;
			// 
			// LabeledLine
			// 
			this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblLine);
			this.Name = "LabeledLine";
			this.Size = new System.Drawing.Size(150, 16);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
