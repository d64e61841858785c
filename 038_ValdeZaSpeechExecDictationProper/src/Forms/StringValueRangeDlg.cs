/*
 * Modal dialog with a single text field for a maximum string length, exposed unparsed through
 * MaxLength, while EditEnabled toggles only that field. OK and Cancel set DialogResult to close
 * the dialog, and Help shows one of two topics depending on the current help file type. Unlike the
 * integer range dialog, this form attaches no TextChanged handler, so its own code never disables
 * OK, whatever the field holds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms
{
	/// <summary>
	/// Summary description for StringValueRangeDlg
	/// </summary>
	public class StringValueRangeDlg : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel label2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textMaximum;
		private Infragistics.Win.Misc.UltraButton buttonOK;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		private System.ComponentModel.Container components = null;

		private  void InitializeComponent()
		{
			Infragistics.Win.Appearance a1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringValueRangeDlg));
			this.label2 = new Infragistics.Win.Misc.UltraLabel();
			this.textMaximum = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.textMaximum)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(a1, "appearance1");
			this.label2.Appearance = a1;
			resources.ApplyResources(label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(textMaximum, "textMaximum");
			this.textMaximum.Name = "textMaximum";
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
			this.Controls.Add(this.label2);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StringValueRangeDlg";
			this.ShowInTaskbar = false;
			this.HelpRequested +=new HelpEventHandler(StringValueRangeDlg_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.textMaximum)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Returns the raw text, which may be empty or non-numeric; any conversion to a number is
		/// left to the caller.
		/// </summary>
		public string MaxLength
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
		public bool EditEnabled
		{
			get
			{
				return this.textMaximum.Enabled;
			}
			set
			{
				this.textMaximum.Enabled = value;
			}
		}

		public StringValueRangeDlg()
		{
			Trace.LogEnter("StringValueRangeDlg", "StringValueRangeDlg");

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
			Trace.LogEnter("StringValueRangeDlg", "Dispose", "{0}", new object[] {disposing});
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the caller.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("StringValueRangeDlg", "buttonOK_Click");

			this.DialogResult = DialogResult.OK;
		}
		
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("StringValueRangeDlg", "buttonCancel_Click");

			this.DialogResult = DialogResult.Cancel;
		}

		private void StringValueRangeDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Trace.LogEnter("StringValueRangeDlg", "StringValueRangeDlg_HelpRequested");

			if (Help.GetHelpFileType() == Help.HelpFileType.DICT_PROP_CONF)
			{
				Help.I.Show(8);
			}
			else
			{
				Help.I.Show(16);
			}
			hlpevent.Handled = true;
		}
	}
}
