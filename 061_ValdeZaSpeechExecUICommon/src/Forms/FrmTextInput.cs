using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ValdeZa.SpeechExec.UICommon.Controls;

using ValdeZa.SpeechExec.UICommon.Resources;

using SpeechExec.Core.UI.WinForms;
using SpeechExec.Core.UI.WinForms.Styling;


using System.ComponentModel.Design;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
	/// <summary>
	/// Summary description for FrmTextInput.
	/// </summary>
	public class FrmTextInput : FrmBase
	{

		public FrmTextInput()
		{
			Trace.LogEnter("FrmTextInput", "FrmTextInput");
			InitializeComponent();
			CustomControlInitialize();

			// Caps the height at the designed height so the dialog can only be resized
			// horizontally; 10000 leaves the width effectively free.
			MaximumSize = new Size(10000, Size.Height);
		} // FrmTextInput()

		private void CustomControlInitialize()
		{
			Trace.LogEnter("FrmAboutBoxBase", "CustomControlInitialize");

			BackColor = StyleConstants.DefaultWindowBackgroundColor;

			// Resets fore colors to the system default so they do not inherit the form's styled
			// colors.
			foreach (Control ctrl in new Control[] { btnOK, btnCancel, txtText, lblExtension })
				ctrl.ForeColor = Control.DefaultForeColor;

			lblExtension.BackColor = txtText.BackColor = Color.White;
		}

		/// <summary>
		/// Event handler when the form loads for the first time.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmTextInput_Load(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTextInput", "FrmTextInput_Load");

			// Select the first control when the form loads.
			SelectNextControl(this, forward:true, tabStopOnly:true, nested:true, wrap:true);
		} // FrmTextInput_Load(object sender, System.EventArgs e)

		/// <summary>
		/// Event handler for when the OK button is clicked.
		/// </summary>
		/// <param name="sender">OK button.</param>
		/// <param name="e">Event Arguments.</param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTextInput", "btnOK_Click");

			// Starts uncancelled, so with no OKButtonClicked subscriber the dialog always closes
			// with OK.
			CancelEventArgs ev = new CancelEventArgs(false);

			OnOKButtonClicked(ev);

			// The result is set only when no handler vetoed, so a vetoed OK leaves the dialog open
			// for another edit.
			if (!ev.Cancel)
				DialogResult = DialogResult.OK;
		} // btnOK_Click(object sender, EventArgs e)

		private void lblTextInputType_SizeChanged(object sender, EventArgs e)
		{
			// Keeps a 5 pixel gap after the label. If the label grows from Right 80 to 95 with
			// txtText.Left at 90, the delta is -10, so the box moves right to 100 and narrows by
			// 10, keeping its right edge.
			int deltaWidth = txtText.Left - lblTextInputType.Right - 5;

			txtText.Left -= deltaWidth;
			txtText.Width += deltaWidth;
		} // lblTextInputType_SizeChanged(...)

		private void txtText_ValueChanged(object sender, EventArgs e)
		{
			// Empty text disables OK, so OKButtonClicked never fires with an empty value.
			btnOK.Enabled = txtText.Text.Length > 0;
		} // txtText_ValueChanged(...)

		/// <summary>
		/// Event indicating that the [OK] button was clicked.
		/// </summary>
		public event CancelEventHandler OKButtonClicked;

		/// <summary>
		/// Method to invoke the OKButtonClicked event.
		/// </summary>
		/// <param name="e">Event arguments containing whether the event should get canceled or not.</param>
		protected void OnOKButtonClicked(CancelEventArgs e)
		{
			Trace.LogEnter("FrmTextInput", "OnOKButtonClicked");

			if (OKButtonClicked != null)
			{
				OKButtonClicked(this, e);

				// The action was canceled while processing so un-close the window.
				if (e.Cancel)
				{
					// Select all of the text in the text box.
					try
					{
						// Selecting all the text lets the user retype the rejected value straight
						// away.
						txtText.SelectAll();
						txtText.Focus();
					}
					catch
					{
						// In case the text box has been thrown away
					}
				}
			}
		} // OnOKButtonClicked(CancelEventArgs e)

		public string TextInputLabel
		{
			get { return lblTextInputType.Text; }
			set { lblTextInputType.Text = value; }
		}

		public string TextInput
		{
			get { return txtText.Text; }
			set
			{
				txtText.Text = value;
				// Preselects the supplied text so typing replaces it.
				txtText.SelectAll();
			}
		}

		public string Extension
		{
			get { return lblExtension.Text; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					lblExtension.Text = string.Empty;
					lblExtension.Visible = false;

					// With no extension the box widens up to the hidden label's right edge, taking
					// over its space.
					txtText.Width = lblExtension.Right - txtText.Left;
				}
				else
				{
					lblExtension.Text = value;
					lblExtension.Visible = true;

					// The box ends where the extension label begins, so the label reads as a
					// suffix to the typed text.
					txtText.Width = lblExtension.Left - txtText.Left;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter("FrmTextInput", "Dispose", "{0}", disposing);

			// Components are disposed only on an explicit Dispose, never on the finalizer path.
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		} // Dispose(bool disposing)

		#region Windows Form Designer generated code

		private IContainer components;
		private ExecUltraTextEditorCommonStyle txtText;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private ExecUltraPanelAsFrame panel;
		private ExecUltraLabelCommonStyle lblTextInputType;
		private ExecUltraLabelCommonStyle lblExtension;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FrmTextInput));
			var appearance2 = new Infragistics.Win.Appearance();
			var appearance1 = new Infragistics.Win.Appearance();

			txtText = new ExecUltraTextEditorCommonStyle();
			btnOK = new Infragistics.Win.Misc.UltraButton();
			btnCancel = new Infragistics.Win.Misc.UltraButton();
			panel = new ExecUltraPanelAsFrame();
			lblExtension = new ExecUltraLabelCommonStyle();
			lblTextInputType = new ExecUltraLabelCommonStyle();

			((ISupportInitialize)(txtText)).BeginInit();
			panel.ClientArea.SuspendLayout();
			panel.SuspendLayout();
			SuspendLayout();

			resources.ApplyResources(txtText, "txtText");
			txtText.Name = "txtText";
			txtText.StyleLibraryName = "NEWSTYLESET";
			txtText.StyleSetName = "ULTRATEXTEDITOR";
			txtText.ValueChanged += txtText_ValueChanged;

			resources.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.Click += btnOK_Click;

			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Name = "btnCancel";

			resources.ApplyResources(panel, "panel");
			panel.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			panel.ClientArea.Controls.Add(lblExtension);
			panel.ClientArea.Controls.Add(lblTextInputType);
			panel.ClientArea.Controls.Add(txtText);
			panel.Name = "panel";
			panel.StyleLibraryName = "NEWSTYLESET";
			panel.StyleSetName = "ULTRAPANEL_FRAME";

			resources.ApplyResources(lblExtension, "lblExtension");
			resources.ApplyResources(appearance2, "appearance2");
			resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
			appearance2.FontData.ForceApplyResources = "FontData|";
			lblExtension.Appearance = appearance2;
			lblExtension.Name = "lblExtension";
			lblExtension.StyleLibraryName = "NEWSTYLESET";
			lblExtension.StyleSetName = "ULTRALABEL";

			resources.ApplyResources(appearance1, "appearance1");
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			appearance1.FontData.ForceApplyResources = "FontData|";
			lblTextInputType.Appearance = appearance1;
			resources.ApplyResources(lblTextInputType, "lblTextInputType");
			lblTextInputType.Name = "lblTextInputType";
			lblTextInputType.StyleLibraryName = "NEWSTYLESET";
			lblTextInputType.StyleSetName = "ULTRALABEL";
			lblTextInputType.SizeChanged += lblTextInputType_SizeChanged;

			AcceptButton = btnOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(panel);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Name = "FrmTextInput";
			Text = UICommonStrings.DBCOL_NAME_FLDR_ROLE;
			Load += FrmTextInput_Load;
			((ISupportInitialize)(txtText)).EndInit();
			panel.ClientArea.ResumeLayout(false);
			panel.ClientArea.PerformLayout();
			panel.ResumeLayout(false);
			ResumeLayout(false);
		} // InitializeComponent()

		#endregion

	}

}
