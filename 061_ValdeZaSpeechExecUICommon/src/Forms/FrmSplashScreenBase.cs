using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.UICommon.Controls;

using Infragistics.Win.UltraWinProgressBar;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
	/// <summary>
	/// Summary description for FrmSplashScreenBase.
	/// </summary>
	public class FrmSplashScreenBase : FrmBase
	{
		#region Types
		/// <summary>
		/// Encapsulates two colors.
		/// </summary>
		public class ProgressBarColors
		{
			/// <summary>
			/// Constructor
			/// </summary>
			public ProgressBarColors(Color backColor1, Color backColor2)
			{
				Trace.LogEnter("ProgressBarColors", "ProgressBarColors");
				this.BackColor1 = backColor1;
				this.BackColor2 = backColor2;
			}

			private Color m_BackColor1;
			/// <summary>
			/// First color of a pair
			/// </summary>
			public Color BackColor1
			{
				get { return this.m_BackColor1; }
				set { this.m_BackColor1 = value; }
			}

			private Color m_BackColor2;
			/// <summary>
			/// Second color of a pair.
			/// </summary>
			public Color BackColor2
			{
				get { return this.m_BackColor2; }
				set { this.m_BackColor2 = value; }
			}

		}//ProgressBarColors
		#endregion
		#region Private member variables
		/// <summary>
		/// Read only by SplashScreenImage; while false, which is the default, the image becomes the
		/// form background.
		/// </summary>
		bool _isSplashScreenLoadedFromFile;
		private System.Windows.Forms.PictureBox pic;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar prog;
		private AntialiasedLabel lblSiteLicInfo;
		
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		private AntialiasedLabel lblProductType;
		private AntialiasedLabel lblCopyright;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public FrmSplashScreenBase()
		{
			Trace.LogEnter("FrmSplashScreenBase", "FrmSplashScreenBase");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Use a space as a place holder. If we do not use a max string and a mask
			// this label sets its width to double of its initial width. Using a placeholder characer
			// in the initial label settings seems to prevent this behavior.
			prog.Text = " ";

			this.addControlWithNoSystemFlatStyle(this.lblSiteLicInfo);
			// Stays hidden until SiteLicensingInfo supplies text.
			this.lblSiteLicInfo.Visible = false;
	}

    public bool IsSplashScreenLoadedFromFile
    {
      set
      {
        if (value)
        {
          lblProductType.Visible = lblCopyright.Visible = false;
          pic.Visible = true;
          this.BackgroundImage = null;
        }
        else
        {
          // Background mode: the labels are drawn with transparent backgrounds over the form's
          // background image.
          lblProductType.Visible = lblCopyright.Visible = true;
          pic.Visible = false;
        }

        // Stored last so that a following SplashScreenImage set goes to the matching target.
        this._isSplashScreenLoadedFromFile = value;
      }
    }
    public string ProductTitle
    {
      set
      {}
    }
    public string ProductType
    {
      set
      {
        lblProductType.Text = value;
      }
    }
    			
    public string CopyrightText
    {
      set
      {
        lblCopyright.Text = value;
      }
    }
    public Image SplashScreenImage
    {
      set
      {
        // In image mode the background is cleared again, in case an image was assigned there
        // earlier.
        if(_isSplashScreenLoadedFromFile)
        {
          pic.Image = value;
          this.BackgroundImage = null;
        }
        else
        {
          this.BackgroundImage = value;
        }
      }
    }
				
		/// <summary>
		/// Site licensing information can be displayed on the splash screen.
		/// </summary>
		public string SiteLicensingInfo { set { this.setSiteLicensingInfo( value ); } }

		#region Helper function to set site licensing information
		private void setSiteLicensingInfo(string sText)
		{
			Trace.LogEnter("FrmSplashScreenBase", "setSiteLicensingInfo", "{0}", sText);
			// Invoke blocks until the UI thread has run the same method with the same text; the
			// early return stops the worker thread from touching the controls.
			if (InvokeRequired)
			{
				Invoke(new DelSiteLicensingInfo(setSiteLicensingInfo), sText);
				return;
			}
			
			this.lblSiteLicInfo.Visible = true;
			this.lblSiteLicInfo.Text = sText;
			// Forces an immediate repaint so the new text appears without waiting for a queued
			// paint.
			refresh();
		}//setSiteLicensingInfo
		#endregion


		/// <summary>
		/// Property that sets the colors of the progress bar
		/// </summary>
		public virtual ProgressBarColors ProgressBarColor
		{
			set
			{
				// Feeds the two colours into the fill's horizontal gradient that the designer sets
				// up.
				this.prog.FillAppearance.BackColor = value.BackColor1;
				this.prog.FillAppearance.BackColor2 = value.BackColor2;
			}
		}//ProgressBarColor


	    protected override void OnLoad(EventArgs e)
		{
            Trace.LogEnter("FrmSplashScreenBase", "OnLoad");

		    base.OnLoad(e);

            // Skips the restyling inside the designer, so only runtime instances lose the themed
            // border.
            if (DesignMode)
            {
                return;
            }

			//
			// Re style the progress bar as default style does not paint the border white.
			//
		    this.prog.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.prog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
		}//OnLoad


		//
		// The text, progress bar and copyright are located within the boundaries of the splash screen.
		// They are always left aligned to the bottom of the splash screen.
		//
		private void FrmSplashScreenBase_ClientSizeChanged(object sender, System.EventArgs e)
		{
            // Pins the bar 2 pixels above the bottom edge: with Height 345 and a 14-pixel bar, Top
            // becomes 345 - 14 - 2 = 329.
            prog.Top = this.Height - prog.Height - 2;

			this.lblCopyright.Top = prog.Top - 5 - this.lblCopyright.Height;
		}//FrmSplashScreenBase_ClientSizeChanged


		/// <summary>
		/// Overriden 'Show' method.
		/// </summary>
		public void Show()
		{
			Trace.LogEnter("FrmSplashScreenBase", "Show");
			// Removes the FixedSingle border that the designer sets, so the splash shows
			// frameless.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Show();
			// Paints at once rather than waiting for a queued paint message.
			this.Refresh();
		}//Show


		/// <summary>
		/// Public method to set progress information
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="iPercentage"></param>
		public void setProgressInfo(string sText, int iPercentage)
		{
			Trace.LogEnter("FrmSplashScreenBase", "setProgressInfo", "{0}, {1}", sText, iPercentage);
			if (InvokeRequired)
			{
                // Marshals both arguments to the UI thread and returns, as setSiteLicensingInfo
                // does.
                Invoke(new DelSetProgressInfo(setProgressInfo), sText, iPercentage);
				return;
			}

			this.prog.Text = sText;
			// Clamps into 0..Maximum: with Maximum 100, 120 becomes 100 and -5 becomes 0.
			this.prog.Value = Math.Max(0, Math.Min(prog.Maximum, iPercentage));
		}//setProgressInfo
		#region IPSplashForm members
		
		/// <summary>
		/// set a new image for the splashscreen at runtime
		/// </summary>
		public void SetImage(Image image)
		{
			Trace.LogEnter("FrmSplashScreenBase", "SetImage");
			if( this.InvokeRequired )
			{
				// The else branch keeps the worker thread off the controls, so no return is needed
				// here.
				this.Invoke(new TemplatedVoidDelegate<Image>(SetImage), image);
			}
			else
			{
				this.pic.Image = image;
				// A replaced image hides the site-licensing text drawn over the old one.
				this.lblSiteLicInfo.Visible = false;
			}
		}//SetImage
		#endregion
		
		
		/// <summary>
		/// Refreshes the form on the UI thread.
		/// </summary>
		public void refresh()
		{
			Trace.LogEnter("FrmSplashScreenBase", "refresh");
			if (InvokeRequired)
			{
                // The null argument array matches the parameterless delegate.
                Invoke(new DelEmpty(refresh), null);
				return;
			}
			
			this.Refresh();
		}//refresh


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            Trace.LogEnter("FrmSplashScreenBase", "Dispose", "{0}", disposing);

            // The designer container is released only on an explicit Dispose; the base is called
            // in both cases.
            if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}//Dispose
		


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.pic = new System.Windows.Forms.PictureBox();
            this.prog = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.lblSiteLicInfo = new ValdeZa.SpeechExec.UICommon.Controls.AntialiasedLabel();
            this.lblProductType = new ValdeZa.SpeechExec.UICommon.Controls.AntialiasedLabel();
            this.lblCopyright = new ValdeZa.SpeechExec.UICommon.Controls.AntialiasedLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // pic
            // 
            this.pic.Location = new System.Drawing.Point(0, 1);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(520, 330);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic.TabIndex = 0;
            this.pic.TabStop = false;
            this.pic.Visible = false;
            // 
            // prog
            // 
            this.prog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.Silver;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.prog.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(206)))), ((int)(((byte)(8)))));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(132)))), ((int)(((byte)(16)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.prog.FillAppearance = appearance2;
            this.prog.Location = new System.Drawing.Point(1, 330);
            this.prog.Name = "prog";
            this.prog.PercentFormat = "";
            this.prog.Size = new System.Drawing.Size(518, 14);
            this.prog.TabIndex = 1;
            this.prog.Text = "[Formatted]";
            this.prog.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // lblSiteLicInfo
            // 
            this.lblSiteLicInfo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblSiteLicInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblSiteLicInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSiteLicInfo.ForeColor = System.Drawing.Color.Black;
            this.lblSiteLicInfo.Location = new System.Drawing.Point(324, 159);
            this.lblSiteLicInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblSiteLicInfo.Name = "lblSiteLicInfo";
            this.lblSiteLicInfo.Size = new System.Drawing.Size(168, 56);
            this.lblSiteLicInfo.TabIndex = 2;
            this.lblSiteLicInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblProductType
            // 
            this.lblProductType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProductType.BackColor = System.Drawing.Color.Transparent;
            this.lblProductType.Font = new System.Drawing.Font("Tahoma", 23F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(238)));
            this.lblProductType.ForeColor = System.Drawing.Color.Black;
            this.lblProductType.Location = new System.Drawing.Point(15, 81);
            this.lblProductType.Margin = new System.Windows.Forms.Padding(0);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(487, 33);
            this.lblProductType.TabIndex = 1;
            this.lblProductType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCopyright
            // 
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(238)));
            this.lblCopyright.ForeColor = System.Drawing.Color.Black;
            this.lblCopyright.Location = new System.Drawing.Point(27, 292);
            this.lblCopyright.Margin = new System.Windows.Forms.Padding(0);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(471, 32);
            this.lblCopyright.TabIndex = 3;
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmSplashScreenBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(520, 345);
            this.ControlBox = false;
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblProductType);
            this.Controls.Add(this.lblSiteLicInfo);
            this.Controls.Add(this.prog);
            this.Controls.Add(this.pic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSplashScreenBase";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.ClientSizeChanged += new System.EventHandler(this.FrmSplashScreenBase_ClientSizeChanged);

		}
		#endregion

		#region Helper delegates
        /// <summary>
        /// Each delegate matches the signature of the method it marshals through Invoke; SetImage
        /// uses the generic TemplatedVoidDelegate instead.
        /// </summary>
        delegate void DelSetProgressInfo(string s, int i);
        delegate void DelEmpty();
		delegate void DelSiteLicensingInfo(string s);
		#endregion

	}//FrmSplashScreenBase
}//namespace
