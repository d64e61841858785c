/*
 * Provides a modal dialog that shows a label above a read-only-style list of warning lines, plus
 * two helpers for callers. Callers construct it, optionally with the label text, fill Warnings,
 * optionally hide the list frame, then call ShowDialog with an owner. The owner can be a WinForms
 * form, a WPF window or a Win32WindowWrapper built from a raw native handle. VisPropCheckItem
 * pairs a property's unique ID with its name so list controls can display the name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Resources;

using SpeechExec.Core.UI.WinForms;
using SpeechExec.Core.UI.WinForms.Styling;


using System.ComponentModel.Design;
using System.Windows;


namespace ValdeZa.SpeechExec.UICommon.Forms
{
	/// <summary>
	/// Dialog box that display warnings in the form of a list of string.
	/// </summary>
	public class FrmWarningList : FrmBase
	{
		public FrmWarningList()
		{
			Trace.LogEnter("FrmWarningList", "FrmWarningList");
			InitializeComponent();

			// Runs after InitializeComponent, so these values replace what the designer code set:
			// AutoScaleMode becomes None instead of Font, and the dialog gets no taskbar button.
			this.BackColor = StyleConstants.DefaultWindowBackgroundColor;
			AutoScaleMode = AutoScaleMode.None;
			ShowInTaskbar = false;
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the controls exist before the label
		/// text is assigned.
		/// </summary>
		public FrmWarningList(string sErrorLabel) : this()
		{
			Trace.LogEnter("FrmWarningList", "FrmWarningList", "{0}", sErrorLabel);
			labWarning.Text = sErrorLabel;
		}

		/// <summary>
		/// Hide the Warnings TextBox
		/// </summary>
		public void HideWarningsTextBox()
		{
			// Hiding the frame panel also hides the warnings text box inside it, leaving only the
			// label and the Close button visible.
			panTextBoxFrame.Hide();
		}

		public string WarningText
		{
			get { return this.labWarning.Text; }
			set { this.labWarning.Text = value; }
		}

		public string[] Warnings
		{
			get
			{
				// Each array element is one line of the text box, and setting the property
				// replaces the whole content.
				return this.textWarnings.Lines;
			}
			set
			{
				this.textWarnings.Lines = value;
			}
		}

		/// <summary>
		/// Opens the warning dialog based on the Window handle
		/// </summary>
		/// <param name="owner">Object implements a Win32 handle</param>
		/// <returns>Dialog Box result</returns>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			Trace.LogEnter("FrmWarningList", "ShowDialog");

			// A Form owner becomes Owner and lends its icon, and the dialog then opens through the
			// parameterless overload. A WPF Window is passed straight to the base overload. Any
			// other owner, including null, or any exception thrown here falls through to the
			// ownerless ShowDialog.
			try
			{
				if (owner is Form)
				{
					Owner = (Form) owner;
					Icon = Owner.Icon;
				}
				// Is this running in a WPF environment?
				else if (owner is Window)
					return base.ShowDialog(owner);
			}
			catch (Exception) {}

			return base.ShowDialog();
		}

		/// <summary>
		/// Closes Dialog when button pressed
		/// </summary>
		/// <param name="sender">Close button</param>
		/// <param name="e">Event Args</param>
		private void btClose_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmWarningList", "btClose_Click");
			// btClose carries DialogResult.Cancel, so a dialog closed this way reports Cancel to
			// the caller.
			Close();
		} // btClose_Click(object sender, System.EventArgs e)


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter("FrmWarningList", "Dispose", "{0}", disposing);

			if(disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		} // Dispose(bool disposing)

		#region Windows Form Designer generated code

		private Infragistics.Win.Misc.UltraButton btClose;
		private ExecUltraLabelCommonStyle labWarning;
		public ExecTextBoxCommonStyle textWarnings;

		private System.ComponentModel.Container components = null;
		private ExecUltraPanelAsFrame panWindowFrame;
		private ExecUltraPanelAsFrame panTextBoxFrame;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FrmWarningList));
			labWarning = new ExecUltraLabelCommonStyle();
			btClose = new Infragistics.Win.Misc.UltraButton();
			textWarnings = new ExecTextBoxCommonStyle();
			panWindowFrame = new ExecUltraPanelAsFrame();
			panTextBoxFrame = new ExecUltraPanelAsFrame();

			panWindowFrame.ClientArea.SuspendLayout();
			panWindowFrame.SuspendLayout();
			panTextBoxFrame.ClientArea.SuspendLayout();
			panTextBoxFrame.SuspendLayout();
			SuspendLayout();

			resources.ApplyResources(labWarning, "labWarning");
			labWarning.Name = "labWarning";
			labWarning.StyleLibraryName = "NEWSTYLESET";
			labWarning.StyleSetName = "ULTRALABEL";

			resources.ApplyResources(btClose, "btClose");
			btClose.DialogResult = DialogResult.Cancel;
			btClose.Name = "btClose";
			btClose.Click += btClose_Click;

			textWarnings.BackColor = System.Drawing.Color.White;
			textWarnings.BorderStyle = BorderStyle.None;
			resources.ApplyResources(textWarnings, "textWarnings");
			textWarnings.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
			textWarnings.Name = "textWarnings";

			resources.ApplyResources(panWindowFrame, "panWindowFrame");
			panWindowFrame.ClientArea.Controls.Add(panTextBoxFrame);
			panWindowFrame.ClientArea.Controls.Add(labWarning);
			panWindowFrame.Name = "panWindowFrame";
			panWindowFrame.StyleLibraryName = "NEWSTYLESET";
			panWindowFrame.StyleSetName = "ULTRAPANEL_FRAME";

			resources.ApplyResources(panTextBoxFrame, "panTextBoxFrame");
			panTextBoxFrame.ClientArea.Controls.Add(textWarnings);
			panTextBoxFrame.Name = "panTextBoxFrame";
			panTextBoxFrame.StyleLibraryName = "NEWSTYLESET";
			panTextBoxFrame.StyleSetName = "ULTRAPANEL_FRAME";
			
			AcceptButton = btClose;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btClose;
			Controls.Add(panWindowFrame);
			Controls.Add(btClose);
			Name = "FrmWarningList";

			panWindowFrame.ClientArea.ResumeLayout(false);
			panWindowFrame.ResumeLayout(false);
			panTextBoxFrame.ClientArea.ResumeLayout(false);
			panTextBoxFrame.ClientArea.PerformLayout();
			panTextBoxFrame.ResumeLayout(false);
			ResumeLayout(false);
		} // InitializeComponent()

		#endregion
	}

	/// <summary>
	/// List item holding a property's unique ID and name.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class VisPropCheckItem
	{
		public string UniqueID;
		public string Name;

		public VisPropCheckItem(ValdeZa.SpeechExec.Common.Property.Property prop)
			: this(prop.UniqueID, prop.Name)
		{
			Trace.LogEnter("VisPropCheckItem", "VisPropCheckItem");
		}

		public VisPropCheckItem(string sUniqueID, string sName)
		{
			Trace.LogEnter("VisPropCheckItem", "VisPropCheckItem", "{0}, {1}", sUniqueID, sName);
			UniqueID = sUniqueID;
			Name = sName;
		}// VisPropCheckItem(string sUniqueID, string sName)

		public override string ToString() 
		{
			// Lists and combo boxes that display items through ToString show the property's name,
			// while UniqueID travels with the item.
			return Name;
		}
	}


	/// <summary>
	/// Summary description for Win32WindowWrapper.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Win32WindowWrapper : IWin32Window
	{
		IntPtr m_hWnd = IntPtr.Zero;

		/// <summary>
		/// Create object from native handle
		/// </summary>
		/// <param name="ptrHandle"></param>
		public Win32WindowWrapper (IntPtr ptrHandle)
		{
			Trace.LogEnter("Win32WindowWrapper", "Win32WindowWrapper");
			m_hWnd = ptrHandle;
		}

		public Win32WindowWrapper (int iHandle)
		{
			Trace.LogEnter("Win32WindowWrapper", "Win32WindowWrapper", "{0}", iHandle);
			m_hWnd = new IntPtr(iHandle);
		}


		/// <summary>
		/// In a 32-bit process, new IntPtr(long) throws OverflowException for values outside the
		/// int range.
		/// </summary>
		public Win32WindowWrapper(long lHandle)
		{
			Trace.LogEnter("Win32WindowWrapper", "Win32WindowWrapper");
			m_hWnd = new IntPtr(lHandle);
		}

		#region IWin32Window Members

		public IntPtr Handle
		{
			get {return m_hWnd;}
		}
		#endregion
	}
}
