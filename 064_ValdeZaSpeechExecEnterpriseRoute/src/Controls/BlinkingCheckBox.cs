/*
 * A check box whose background alternates between transparent and a chosen color on a Windows
 * Forms timer while Blinking is true. Setting Blinking outside design mode starts or stops the
 * timer, and stopping restores the default colors. BlinkingRate feeds the timer interval, and each
 * tick flips BackColor.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;


	public class BlinkingCheckBox : System.Windows.Forms.CheckBox
	{
		private bool m_blinking;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerBlink;
		private int m_blinkingRate = 500;
		private Color m_blinkingColor = Color.FromArgb (0xD0, 0xEC, 0xFF);

		public BlinkingCheckBox ()
		{
			Trace.LogEnter ("BlinkingCheckBox", "BlinkingCheckBox");

			InitializeComponent();
			// InitializeComponent hard-codes 500 ms, so the field value is applied afterwards to
			// keep the timer in step with m_blinkingRate.
			timerBlink.Interval = m_blinkingRate;
		}

		[Browsable (true),
		 DefaultValue (false),
		 Description("Indicates whether the component is in Blinking state.")]
		public bool Blinking
		{
			get
			{
				return this.m_blinking;
			}
			set
			{
				this.m_blinking = value;
				// In the designer the flag is stored but the timer is not started, so the control
				// does not blink on the design surface.
				if (!this.DesignMode)
				{
					this.UpdateBlinking ();
				}
			}
		}

		[Browsable (true),
		 DefaultValue (500),
		 Description("Specifies the blinking rate in ms.")]
		public int BlinkingRate
		{
			get { return this.m_blinkingRate; }
			set
			{
				this.m_blinkingRate = value;
				if (this.timerBlink != null)
				{
					this.timerBlink.Interval = this.m_blinkingRate; 
				}
			}
		}

		[Browsable (true),
		 Description ("Specifies the blinking color.")]
		public Color BlinkingColor
		{
			get { return this.m_blinkingColor; }
			// A new color shows on the next tick that switches away from Transparent.
			set { this.m_blinkingColor = value; }
		}

		void UpdateBlinking ()
		{
			Trace.LogEnter ("BlinkingCheckBox", "UpdateBlinking");

			if (m_blinking)
			{
				this.timerBlink.Start ();
			}
			else
			{
				this.timerBlink.Stop ();
				// Resetting here keeps the control from staying on the blink color when the timer
				// stops mid-phase.
				this.BackColor = Color.Transparent;
				this.ForeColor = SystemColors.ControlText;
			}
		}

		private void timerBlink_Tick(object sender, System.EventArgs e)
		{
			Trace.LogEnter ("BlinkingCheckBox", "timerBlink_Tick");
			// Any BackColor other than Transparent becomes Transparent, and Transparent becomes
			// the blink color, so at 500 ms one on/off cycle takes 1 s.
			this.BackColor = (this.BackColor == Color.Transparent) ? this.m_blinkingColor : Color.Transparent;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.timerBlink = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerBlink
			// 
			this.timerBlink.Interval = 500;
			this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
