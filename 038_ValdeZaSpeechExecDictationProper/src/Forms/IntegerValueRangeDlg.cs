/*
 * Modal dialog for entering an integer range as minimum and maximum text fields, exposed unparsed
 * through Min and Max. A change in either field runs RangeValueChanged, which parses both fields
 * and enables OK only for a valid range. Callers set the fields and EditEnabled, show the dialog,
 * and read Min and Max after OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms
{
	/// <summary>
	/// Summary description for IntegerValueRangeDlg
	/// </summary>
	public class IntegerValueRangeDlg : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel label1;
		private Infragistics.Win.Misc.UltraLabel label2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textMinimum;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textMaximum;
		private Infragistics.Win.Misc.UltraButton buttonOK;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		private System.ComponentModel.Container components = null;

		private  void InitializeComponent()
		{
			Infragistics.Win.Appearance a1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegerValueRangeDlg));
			Infragistics.Win.Appearance a2 = new Infragistics.Win.Appearance();
			this.label1 = new Infragistics.Win.Misc.UltraLabel();
			this.label2 = new Infragistics.Win.Misc.UltraLabel();
			this.textMinimum = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textMaximum = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.textMinimum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textMaximum)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(a1, "appearance2");
			this.label1.Appearance = a1;
			resources.ApplyResources(label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(a2, "appearance1");
			this.label2.Appearance = a2;
			resources.ApplyResources(label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(textMinimum, "textMinimum");
			this.textMinimum.Name = "textMinimum";
			this.textMinimum.TextChanged += new EventHandler(RangeValueChanged);
			resources.ApplyResources(textMaximum, "textMaximum");
			this.textMaximum.Name = "textMaximum";
			this.textMaximum.TextChanged += new EventHandler(RangeValueChanged);
			resources.ApplyResources(buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new EventHandler(buttonOK_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new EventHandler(buttonCancel_Click);
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.BackColor = Color.White;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textMaximum);
			this.Controls.Add(this.textMinimum);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IntegerValueRangeDlg";
			this.ShowInTaskbar = false;
			this.Closing += new CancelEventHandler(IntegerValueRangeDlg_Closing);
			this.HelpRequested +=new HelpEventHandler(IntegerValueRangeDlg_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.textMinimum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textMaximum)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public string Min
		{
			get
			{
				return this.textMinimum.Text;
			}
			set
			{
				this.textMinimum.Text = value;
			}
		}
		public string Max
		{
			get
			{
				return this.textMaximum.Text;
			}
			set
			{
				this.textMaximum.Text = value;
			}
		}

		/// <summary>
		/// Reads true only while both fields are enabled; setting it enables or disables both
		/// together.
		/// </summary>
		public bool EditEnabled
		{
			get
			{
				return (this.textMinimum.Enabled && this.textMaximum.Enabled);
			}
			set
			{
				this.textMinimum.Enabled = value;
				this.textMaximum.Enabled = value;
			}
		}

		public IntegerValueRangeDlg()
		{
			Trace.LogEnter("IntegerValueRangeDlg", "IntegerValueRangeDlg");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter("IntegerValueRangeDlg", "Dispose", "{0}", new object[] {disposing});
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("IntegerValueRangeDlg", "buttonOK_Click");

			this.DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("IntegerValueRangeDlg", "buttonCancel_Click");

			this.DialogResult = DialogResult.Cancel;
		}


		private void IntegerValueRangeDlg_Closing(object sender, CancelEventArgs e)
		{
			Trace.LogEnter("IntegerValueRangeDlg", "IntegerValueRangeDlg_Closing");

		}
		/// <summary>
		/// Rechecks the range after any edit. Both fields empty is accepted as no range. Otherwise
		/// an empty minimum counts as 0 and an empty maximum as int.MaxValue, so min "5" with an
		/// empty max gives 5..int.MaxValue and enables OK.
		/// </summary>
		private void RangeValueChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("IntegerValueRangeDlg", "RangeValueChanged");
			try
			{
				if ((this.textMinimum.Text == String.Empty) && (this.textMaximum.Text == String.Empty))
				{
					this.buttonOK.Enabled = true;
					this.AcceptButton = this.buttonOK;
				}
				else
				{
					int minimum = 0;
					int maximum = int.MaxValue;
					if (this.textMinimum.Text != String.Empty)
						minimum = Convert.ToInt32(this.textMinimum.Text);

					if (this.textMaximum.Text != String.Empty)
						maximum = Convert.ToInt32(this.textMaximum.Text);

					// Requires a positive maximum not below the minimum: min "10" with max "3"
					// fails, max "0" fails even with an empty minimum, and min "-5" with max "3"
					// passes.
					if ((maximum >= minimum) && (maximum > 0))
					{
						this.buttonOK.Enabled = true;
						this.AcceptButton = this.buttonOK;
					}
					else
					{
						this.buttonOK.Enabled = false;
						// With AcceptButton moved to Cancel, Enter dismisses the dialog instead of
						// targeting a disabled OK.
						this.AcceptButton = this.buttonCancel;
					}
				}
			}
			catch
			{
				// Convert.ToInt32 throws on non-numeric text or on values outside the int range,
				// such as "abc" or "3000000000", so such input counts as invalid.
				this.buttonOK.Enabled = false;
				this.AcceptButton = this.buttonCancel;
			}
		}

		/// <summary>
		/// Shows one of two help topics depending on the help file type, and marks the event
		/// handled so it does not bubble to the parent form.
		/// </summary>
		private void IntegerValueRangeDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Trace.LogEnter("IntegerValueRangeDlg", "IntegerValueRangeDlg_HelpRequested");

			if (Help.GetHelpFileType() == Help.HelpFileType.DICT_PROP_CONF)
			{
				Help.I.Show(7);
			}
			else
			{
				Help.I.Show(15);
			}
			hlpevent.Handled = true;
		}
	}
}
