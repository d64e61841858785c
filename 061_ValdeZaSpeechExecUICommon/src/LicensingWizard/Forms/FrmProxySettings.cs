/*
 * A dialog around ucProxySettings. Callers push settings in with SetProxySettings, show the form,
 * then read the edited values back with GetProxySettings. OK stays disabled until the control
 * raises SettingsValidated with true.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Forms
{
	public partial class FrmProxySettings : FrmBase
	{
		/// <summary>
		/// Hides the base member with new, so it must be set through a FrmProxySettings reference,
		/// and before the form is shown, because OnShown reads it.
		/// </summary>
		public new bool SelectFirstEnabledText { get; set; }

		public FrmProxySettings() : base()
		{
			Trace.LogEnterC("", "", ".ctor");
			this.InitializeComponent();
			this.ShowInTaskbar = false;

			this.RestoreSizeInFirstPaint = false;
			this.RestorePositionInFirstPaint = false;
			// The width may grow without limit while the height stays fixed at the designed
			// height.
			this.MaximumSize = new System.Drawing.Size(Int32.MaxValue, this.Height);

			btnOK.Enabled = false;

			ucProxySettings.SetUIModeToLicenseLoginWindow();
			ucProxySettings.SettingsValidated += (isValid) => ((Control)btnOK).Enabled = isValid;
		}

		public void SetProxySettings(ProxySettings settings)
		{
			Trace.LogEnterC("", "", "SetProxySettings");
			ucProxySettings.SetProxySettingsOnUI(settings);
		}

		public ProxySettings GetProxySettings()
		{
			Trace.LogEnterC("", "", "GetProxySettings");
			return ucProxySettings.GetProxySettingsFromUI();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (SelectFirstEnabledText)
			{
				ucProxySettings.FocusFirstEnabledTextBox();
			}
		}
	}
}
