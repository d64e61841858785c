/*
 * A user control for editing proxy settings: the default proxy or a custom server address and
 * port, plus optional user name and password authentication. SetProxySettingsOnUI copies a
 * ProxySettings object into the controls, and GetProxySettingsFromUI builds a new one from them.
 * Each edit goes through UpdateUIState or ValidateControls. These enable or disable dependent
 * fields, call the settings' Validate, raise SettingChanged and SettingsValidated, and place icons
 * beside bad fields. InitializeComponent attaches the change handlers, so the constructor must
 * call it before InitializeDefaults for the first radio selection to reach this pipeline.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Forms.Proxy
{
  public class ucProxySettings : UserControl
  {
    private IContainer components;
    /// <summary>
    /// Shows error icons beside the server address and the port.
    /// </summary>
    private ErrorProvider errorProvider;
    /// <summary>
    /// A second provider, so the user name gets a warning icon separate from the address and port
    /// errors.
    /// </summary>
    private ErrorProvider warningProvider;
    private ExecRadioButtonCommonStyle radUseDefaultProxy;
    private ExecRadioButtonCommonStyle radUseCustomProxyServer;
    private ExecUltraGroupBoxCommonStyle grbProxySettings;
    private ExecUltraLabelCommonStyle lblServerAddress;
    private ExecUltraLabelCommonStyle lblServerPort;
    /// <summary>
    /// Limited in InitializeComponent to 1 through 65535, with 1 as both the initial value and the
    /// null text.
    /// </summary>
    private ExecUltraNumEditorCommonStyle nupdServerPort;
    private ExecUltraLabelCommonStyle lblUserName;
    private ExecCheckBoxCommonStyle chkUseCustomProxyAuthentication;
    private ExecUltraTextEditorCommonStyle tbServerAddress;
    private ExecUltraTextEditorCommonStyle tbUserName;
    private ExecUltraTextEditorCommonStyle tbPassword;
    private ExecUltraLabelCommonStyle lblPassword;
    private ExecUltraLabelCommonStyle lblRestartWarning;

    /// <summary>
    /// Reads the port editor's value as an int. If the cast throws, the exception is logged and 0
    /// is returned instead. The setter writes straight to the editor, which then applies its own
    /// 1–65535 bounds.
    /// </summary>
    private int ServerPort
    {
      get
      {
        int port = 0;
        try
        {
          port = (int) this.nupdServerPort.Value;
        }
        catch (Exception ex)
        {
          Trace.LogErrorC(ex, "ServerPort");
        }
        return port;
      }
      set => this.nupdServerPort.Value = value;
    }

    /// <summary>
    /// Raised by ValidateControls on every edit, and once more by UpdateUIState when its flag is
    /// true. A radio or checkbox change therefore raises it twice.
    /// </summary>
    public event Action SettingChanged;

    /// <summary>
    /// Carries the result of ProxySettings.Validate after each validation pass, so a host can
    /// enable or disable its accept action.
    /// </summary>
    public event Action<bool> SettingsValidated;

    public ucProxySettings()
    {
      Trace.LogEnterC("", "", ".ctor");
      this.InitializeComponent();
      // Must follow InitializeComponent, because the Checked assignments in InitializeDefaults
      // rely on the handlers already being attached.
      this.InitializeDefaults();
    }

    private void InitializeDefaults()
    {
      Trace.LogEnterC("", "", "InitializeDefaults");
      try
      {
        this.errorProvider.Icon = ImageHelper.ResizeErrorProviderIcon(this.errorProvider.Icon, global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Error_32x32);
        this.warningProvider.Icon = ImageHelper.ResizeErrorProviderIcon(this.warningProvider.Icon, global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Warning_32x32);
        // Setting this fires radUseDefaultProxy_CheckedChanged, so UpdateUIState already runs
        // here. No handler can be subscribed yet during construction.
        this.radUseDefaultProxy.Checked = true;
        this.chkUseCustomProxyAuthentication.Checked = false;
        // Keeps room for four editor rows, the checkbox and the warning label plus 50 pixels. For
        // example, editors 21 high, a checkbox 17 high and a label 13 high give 50 + 84 + 17 + 13
        // = 164.
        int minimumHeight = 50 + this.tbServerAddress.Height * 4 + this.chkUseCustomProxyAuthentication.Height + this.lblRestartWarning.Height;
        this.grbProxySettings.MinimumSize = new Size(this.grbProxySettings.Width, minimumHeight);
        this.UpdateUIState(false);
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "InitializeDefaults");
      }
    }

    public void SetUIModeToLicenseLoginWindow()
    {
      Trace.LogEnterC("", "", "SetUIModeToLicenseLoginWindow");
      try
      {
        this.grbProxySettings.StyleSetName = "ULTRAGRPBOX_NORMAL_PANEL";
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "SetUIModeToLicenseLoginWindow");
      }
    }

    /// <summary>
    /// If neither radio is checked, the mode stays the default. If a step throws, the fields filled
    /// before it are still returned.
    /// </summary>
    public ProxySettings GetProxySettingsFromUI()
    {
      Trace.LogEnterC("", "", "GetProxySettingsFromUI");
      ProxySettings proxySettingsFromUi = new ProxySettings();
      try
      {
        ProxyMode proxyMode = ProxyMode.Use_Default_Proxy_Settings;
        if (this.radUseDefaultProxy.Checked)
          proxyMode = ProxyMode.Use_Default_Proxy_Settings;
        else if (this.radUseCustomProxyServer.Checked)
          proxyMode = ProxyMode.Use_Custom_Proxy_Settings;
        proxySettingsFromUi.ProxyMode = proxyMode;
        proxySettingsFromUi.ProxyServerAddress = this.tbServerAddress?.Text ?? "";
        proxySettingsFromUi.ProxyServerPort = this.ServerPort;
        proxySettingsFromUi.UseCustomProxyAuthentication = this.chkUseCustomProxyAuthentication?.Checked ?? false;
        proxySettingsFromUi.CustomAuthenticationUserName = this.tbUserName?.Text ?? "";
        proxySettingsFromUi.CustomAuthenticationPassword = this.tbPassword?.Text ?? "";
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "GetProxySettingsFromUI");
      }
      return proxySettingsFromUi;
    }

    /// <summary>
    /// A null argument resets the control: default mode, empty texts, port 1 and authentication
    /// off. Each assignment can fire a change handler that validates a half-updated form. The final
    /// UpdateUIState(false) sits outside the try, so it resyncs enabled states and icons even when
    /// an assignment failed.
    /// </summary>
    public void SetProxySettingsOnUI(ProxySettings proxySettings)
    {
      Trace.LogEnterC("", "", "SetProxySettingsOnUI");
      try
      {
        switch (proxySettings?.ProxyMode ?? ProxyMode.Use_Default_Proxy_Settings)
        {
          case ProxyMode.Use_Default_Proxy_Settings:
            this.radUseDefaultProxy.Checked = true;
            break;
          case ProxyMode.Use_Custom_Proxy_Settings:
            this.radUseCustomProxyServer.Checked = true;
            break;
          default:
            this.radUseDefaultProxy.Checked = true;
            break;
        }
        this.tbServerAddress.Text = proxySettings?.ProxyServerAddress ?? "";
        // 1 matches the port editor's minimum and null text.
        this.ServerPort = proxySettings?.ProxyServerPort ?? 1;
        this.chkUseCustomProxyAuthentication.Checked = proxySettings?.UseCustomProxyAuthentication ?? false;
        this.tbUserName.Text = proxySettings?.CustomAuthenticationUserName ?? "";
        this.tbPassword.Text = proxySettings?.CustomAuthenticationPassword ?? "";
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "SetProxySettingsOnUI");
      }
      this.UpdateUIState(false);
    }

    /// <summary>
    /// In default mode the server fields are disabled, so focus goes to the user name, but only
    /// when authentication is checked. Otherwise focus is left alone.
    /// </summary>
    public void FocusFirstEnabledTextBox()
    {
      Trace.LogEnterC("", "", "FocusFirstEnabledTextBox");
      if (this.radUseCustomProxyServer.Checked)
      {
        this.tbServerAddress.Focus();
        this.tbServerAddress.SelectAll();
      }
      else
      {
        if (!this.chkUseCustomProxyAuthentication.Checked)
          return;
        this.tbUserName.Focus();
        this.tbUserName.SelectAll();
      }
    }

    private void ValidateControls()
    {
      Trace.LogEnterC("", "", "ValidateControls");
      try
      {
        // SettingChanged is raised before validation, so subscribers see the change even when the
        // input is invalid.
        Action settingChanged = this.SettingChanged;
        if (settingChanged != null)
          settingChanged();
        ProxySettingsValidationResult validate = this.GetProxySettingsFromUI().Validate();
        Action<bool> settingsValidated = this.SettingsValidated;
        if (settingsValidated != null)
          settingsValidated(validate.IsValid);
        // A valid result clears all three icons at once. An invalid result is checked field by
        // field, so icons on fields that are now valid get cleared.
        if (validate.IsValid)
        {
          CommonErrorHelper.ClearErrorProvider(this.errorProvider, this.tbServerAddress);
          CommonErrorHelper.ClearErrorProvider(this.errorProvider, this.nupdServerPort);
          CommonErrorHelper.ClearErrorProvider(this.warningProvider, this.tbUserName);
        }
        else
        {
          // Address and port are judged only in custom mode. In default mode any icons left from
          // custom mode are removed.
          if (this.radUseCustomProxyServer.Checked)
          {
            Trace.LogDebug("Validating proxy server address from the UI");
            if (validate.InvalidValues.Contains(ProxySetting.ProxyServerAddress))
            {
              Trace.LogDebug("Proxy server address on the UI is invalid!");
              CommonErrorHelper.SetErrorProvider(this.errorProvider, this.tbServerAddress, UICommonStrings.WARNING_WL_PROXY_SETTINGS_INVLAID_SERVER_ADDRESS, ErrorIconAlignment.MiddleRight, 5);
            }
            else
            {
              Trace.LogDebug("Proxy server address on the UI is valid!");
              CommonErrorHelper.ClearErrorProvider(this.errorProvider, this.tbServerAddress);
            }
            Trace.LogDebug("Validating proxy server port from the UI");
            if (validate.InvalidValues.Contains(ProxySetting.ProxyServerPort))
            {
              Trace.LogDebug("Proxy server port on the UI is invalid!");
              CommonErrorHelper.SetErrorProvider(this.errorProvider, this.nupdServerPort, UICommonStrings.WARNING_WL_PROXY_SETTINGS_INVLAID_PORT, ErrorIconAlignment.MiddleRight, 5);
            }
            else
            {
              Trace.LogDebug("Proxy server port on the UI is valid!");
              CommonErrorHelper.ClearErrorProvider(this.errorProvider, this.nupdServerPort);
            }
          }
          else
          {
            CommonErrorHelper.ClearErrorProvider(this.errorProvider, this.tbServerAddress);
            CommonErrorHelper.ClearErrorProvider(this.errorProvider, this.nupdServerPort);
          }
          Trace.LogDebug("Validating proxy server authentication custom username from the UI");
          // The user name is flagged only while a proxy radio is selected and authentication is
          // checked. The password never gets an icon.
          if ((this.radUseDefaultProxy.Checked || this.radUseCustomProxyServer.Checked) && this.chkUseCustomProxyAuthentication.Checked && validate.InvalidValues.Contains(ProxySetting.ProxyServerAuthCustomUserName))
          {
            Trace.LogDebug("Proxy server authentication custom username on the UI is invalid!");
            CommonErrorHelper.SetErrorProvider(this.warningProvider, this.tbUserName, UICommonStrings.WARNING_WL_PROXY_SETTINGS_INVLAID_USERNAME, ErrorIconAlignment.MiddleRight, 5);
          }
          else
          {
            Trace.LogDebug("Proxy server authentication custom username on the UI is valid!");
            CommonErrorHelper.ClearErrorProvider(this.warningProvider, this.tbUserName);
          }
        }
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "ValidateControls");
      }
    }

    /// <summary>
    /// The flag suppresses only the extra SettingChanged raised here. ValidateControls still raises
    /// its own.
    /// </summary>
    private void UpdateUIState(bool fireSettingChanged = true)
    {
      Trace.LogEnterC("", "", "UpdateUIState");
      try
      {
        if (fireSettingChanged)
        {
          Action settingChanged = this.SettingChanged;
          if (settingChanged != null)
            settingChanged();
        }
        // Authentication applies to both proxy modes, but only custom mode needs a server address
        // and port. Enabled states are set before validation runs.
        this.SetCustomProxyAuthenticationSettingsEnabledState(this.radUseDefaultProxy.Checked || this.radUseCustomProxyServer.Checked);
        this.SetCustomProxyServerSettingsEnabledState(this.radUseCustomProxyServer.Checked);
        this.ValidateControls();
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "UpdateUIState");
      }
    }

    private void SetCustomProxyAuthenticationSettingsEnabledState(bool enabled)
    {
      Trace.LogEnterC("", "", "SetCustomProxyAuthenticationSettingsEnabledState");
      try
      {
        this.chkUseCustomProxyAuthentication.Enabled = enabled;
        // The user name and password fields need both this group enabled and the checkbox checked.
        // A disabled checkbox keeps its checked value.
        bool authenticationEnabled = enabled && this.chkUseCustomProxyAuthentication.Checked;
        this.tbPassword.Enabled = authenticationEnabled;
        this.lblPassword.Enabled = authenticationEnabled;
        this.tbUserName.Enabled = authenticationEnabled;
        this.lblUserName.Enabled = authenticationEnabled;
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "SetCustomProxyAuthenticationSettingsEnabledState");
      }
    }

    private void SetCustomProxyServerSettingsEnabledState(bool enabled)
    {
      Trace.LogEnterC("", "", "SetCustomProxyServerSettingsEnabledState");
      try
      {
        this.nupdServerPort.Enabled = enabled;
        this.lblServerPort.Enabled = enabled;
        this.tbServerAddress.Enabled = enabled;
        this.lblServerAddress.Enabled = enabled;
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "SetCustomProxyServerSettingsEnabledState");
      }
    }

    private void radDoNotUseProxy_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "radDoNotUseProxy_CheckedChanged");
      this.UpdateUIState();
    }

    private void radUseDefaultProxy_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "radUseDefaultProxy_CheckedChanged");
      this.UpdateUIState();
    }

    private void radUseCustomProxyServer_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "radUseCustomProxyServer_CheckedChanged");
      this.UpdateUIState();
    }

    private void chkUseCustomProxyAuthentication_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "chkUseCustomProxyAuthentication_CheckedChanged");
      this.UpdateUIState();
    }

    /// <summary>
    /// Text and value edits cannot change which fields are enabled, so these handlers only
    /// validate, and they skip the enabled-state refresh that UpdateUIState does.
    /// </summary>
    private void tbServerAddress_TextChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "tbServerAddress_TextChanged");
      this.ValidateControls();
    }

    private void nupdServerPort_ValueChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "nupdServerPort_ValueChanged");
      this.ValidateControls();
    }

    private void tbUserName_TextChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "tbUserName_TextChanged");
      this.ValidateControls();
    }

    private void tbPassword_TextChanged(object sender, EventArgs e)
    {
      Trace.LogEnterC("", "", "tbPassword_TextChanged");
      this.ValidateControls();
    }

    /// <summary>
    /// components owns the two error providers, which were created with it as their container. The
    /// child controls are disposed through base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Handlers are attached only after each control's resources and initial values are applied.
    /// Loading resources and setting the port to 1 therefore raise no change events. The BeginInit
    /// and EndInit pairs and SuspendLayout batch property changes until setup is done. The password
    /// editor masks input with '*'. Both error providers use this control as their container and
    /// never blink.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ucProxySettings));
      this.errorProvider = new ErrorProvider(this.components);
      this.warningProvider = new ErrorProvider(this.components);
      this.grbProxySettings = new ExecUltraGroupBoxCommonStyle();
      this.lblRestartWarning = new ExecUltraLabelCommonStyle();
      this.tbPassword = new ExecUltraTextEditorCommonStyle();
      this.lblPassword = new ExecUltraLabelCommonStyle();
      this.tbUserName = new ExecUltraTextEditorCommonStyle();
      this.tbServerAddress = new ExecUltraTextEditorCommonStyle();
      this.lblUserName = new ExecUltraLabelCommonStyle();
      this.chkUseCustomProxyAuthentication = new ExecCheckBoxCommonStyle();
      this.nupdServerPort = new ExecUltraNumEditorCommonStyle();
      this.lblServerPort = new ExecUltraLabelCommonStyle();
      this.lblServerAddress = new ExecUltraLabelCommonStyle();
      this.radUseDefaultProxy = new ExecRadioButtonCommonStyle();
      this.radUseCustomProxyServer = new ExecRadioButtonCommonStyle();
      ((ISupportInitialize) this.errorProvider).BeginInit();
      ((ISupportInitialize) this.warningProvider).BeginInit();
      ((ISupportInitialize) this.grbProxySettings).BeginInit();
      this.grbProxySettings.SuspendLayout();
      ((ISupportInitialize) this.tbPassword).BeginInit();
      ((ISupportInitialize) this.tbUserName).BeginInit();
      ((ISupportInitialize) this.tbServerAddress).BeginInit();
      ((ISupportInitialize) this.nupdServerPort).BeginInit();
      this.SuspendLayout();
      this.errorProvider.BlinkRate = 0;
      this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      this.errorProvider.ContainerControl = this;
      this.warningProvider.BlinkRate = 0;
      this.warningProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      this.warningProvider.ContainerControl = this;
      componentResourceManager.ApplyResources(this.warningProvider, "warningProvider");
      componentResourceManager.ApplyResources(this.grbProxySettings, "grbProxySettings");
      this.grbProxySettings.Controls.Add(this.lblRestartWarning);
      this.grbProxySettings.Controls.Add(this.tbPassword);
      this.grbProxySettings.Controls.Add(this.lblPassword);
      this.grbProxySettings.Controls.Add(this.tbUserName);
      this.grbProxySettings.Controls.Add(this.tbServerAddress);
      this.grbProxySettings.Controls.Add(this.lblUserName);
      this.grbProxySettings.Controls.Add(this.chkUseCustomProxyAuthentication);
      this.grbProxySettings.Controls.Add(this.nupdServerPort);
      this.grbProxySettings.Controls.Add(this.lblServerPort);
      this.grbProxySettings.Controls.Add(this.lblServerAddress);
      this.grbProxySettings.Controls.Add(this.radUseDefaultProxy);
      this.grbProxySettings.Controls.Add(this.radUseCustomProxyServer);
      this.grbProxySettings.Name = "grbProxySettings";
      this.grbProxySettings.StyleLibraryName = "NEWSTYLESET";
      this.grbProxySettings.StyleSetName = "ULTRAGRPBOX";
      componentResourceManager.ApplyResources(this.lblRestartWarning, "lblRestartWarning");
      this.lblRestartWarning.Name = "lblRestartWarning";
      this.lblRestartWarning.StyleLibraryName = "NEWSTYLESET";
      this.lblRestartWarning.StyleSetName = "ULTRALABEL";
      componentResourceManager.ApplyResources(this.tbPassword, "tbPassword");
      this.tbPassword.Name = "tbPassword";
      this.tbPassword.PasswordChar = '*';
      this.tbPassword.StyleLibraryName = "NEWSTYLESET";
      this.tbPassword.StyleSetName = "ULTRATEXTEDITOR";
      this.tbPassword.TextChanged += new EventHandler(this.tbPassword_TextChanged);
      componentResourceManager.ApplyResources(this.lblPassword, "lblPassword");
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.StyleLibraryName = "NEWSTYLESET";
      this.lblPassword.StyleSetName = "ULTRALABEL";
      componentResourceManager.ApplyResources(this.tbUserName, "tbUserName");
      this.tbUserName.Name = "tbUserName";
      this.tbUserName.StyleLibraryName = "NEWSTYLESET";
      this.tbUserName.StyleSetName = "ULTRATEXTEDITOR";
      this.tbUserName.TextChanged += new EventHandler(this.tbUserName_TextChanged);
      componentResourceManager.ApplyResources(this.tbServerAddress, "tbServerAddress");
      this.tbServerAddress.Name = "tbServerAddress";
      this.tbServerAddress.StyleLibraryName = "NEWSTYLESET";
      this.tbServerAddress.StyleSetName = "ULTRATEXTEDITOR";
      this.tbServerAddress.TextChanged += new EventHandler(this.tbServerAddress_TextChanged);
      componentResourceManager.ApplyResources(this.lblUserName, "lblUserName");
      this.lblUserName.Name = "lblUserName";
      this.lblUserName.StyleLibraryName = "NEWSTYLESET";
      this.lblUserName.StyleSetName = "ULTRALABEL";
      componentResourceManager.ApplyResources(this.chkUseCustomProxyAuthentication, "chkUseCustomProxyAuthentication");
      this.chkUseCustomProxyAuthentication.ForeColor = Color.FromArgb(42, 90, 125);
      this.chkUseCustomProxyAuthentication.Name = "chkUseCustomProxyAuthentication";
      this.chkUseCustomProxyAuthentication.UseVisualStyleBackColor = true;
      this.chkUseCustomProxyAuthentication.CheckedChanged += new EventHandler(this.chkUseCustomProxyAuthentication_CheckedChanged);
      appearance.BackColor = Color.White;
      componentResourceManager.ApplyResources(appearance, "appearance2");
      componentResourceManager.ApplyResources(appearance.FontData, "appearance2.FontData");
      appearance.ForceApplyResources = "|FontData";
      this.nupdServerPort.Appearance = appearance;
      componentResourceManager.ApplyResources(this.nupdServerPort, "nupdServerPort");
      this.nupdServerPort.BackColor = Color.White;
      this.nupdServerPort.MaxValue = (int) ushort.MaxValue;
      this.nupdServerPort.MinValue = 1;
      this.nupdServerPort.Name = "nupdServerPort";
      this.nupdServerPort.NullText = "1";
      this.nupdServerPort.PromptChar = ' ';
      this.nupdServerPort.SpinButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
      this.nupdServerPort.SpinIncrement = 1;
      this.nupdServerPort.StyleLibraryName = "NEWSTYLESET";
      this.nupdServerPort.StyleSetName = "ULTRANUMEDITOR";
      this.nupdServerPort.Value = 1;
      this.nupdServerPort.ValueChanged += new EventHandler(this.nupdServerPort_ValueChanged);
      componentResourceManager.ApplyResources(this.lblServerPort, "lblServerPort");
      this.lblServerPort.Name = "lblServerPort";
      this.lblServerPort.StyleLibraryName = "NEWSTYLESET";
      this.lblServerPort.StyleSetName = "ULTRALABEL";
      componentResourceManager.ApplyResources(this.lblServerAddress, "lblServerAddress");
      this.lblServerAddress.Name = "lblServerAddress";
      this.lblServerAddress.StyleLibraryName = "NEWSTYLESET";
      this.lblServerAddress.StyleSetName = "ULTRALABEL";
      componentResourceManager.ApplyResources(this.radUseDefaultProxy, "radUseDefaultProxy");
      this.radUseDefaultProxy.BackColor = Color.Transparent;
      this.radUseDefaultProxy.ForeColor = Color.FromArgb(42, 90, 125);
      this.radUseDefaultProxy.Name = "radUseDefaultProxy";
      this.radUseDefaultProxy.TabStop = true;
      this.radUseDefaultProxy.UseVisualStyleBackColor = false;
      this.radUseDefaultProxy.CheckedChanged += new EventHandler(this.radUseDefaultProxy_CheckedChanged);
      componentResourceManager.ApplyResources(this.radUseCustomProxyServer, "radUseCustomProxyServer");
      this.radUseCustomProxyServer.BackColor = Color.Transparent;
      this.radUseCustomProxyServer.ForeColor = Color.FromArgb(42, 90, 125);
      this.radUseCustomProxyServer.Name = "radUseCustomProxyServer";
      this.radUseCustomProxyServer.TabStop = true;
      this.radUseCustomProxyServer.UseVisualStyleBackColor = false;
      this.radUseCustomProxyServer.CheckedChanged += new EventHandler(this.radUseCustomProxyServer_CheckedChanged);
      componentResourceManager.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = SystemColors.Window;
      this.Controls.Add(this.grbProxySettings);
      this.Name = nameof (ucProxySettings);
      ((ISupportInitialize) this.errorProvider).EndInit();
      ((ISupportInitialize) this.warningProvider).EndInit();
      ((ISupportInitialize) this.grbProxySettings).EndInit();
      this.grbProxySettings.ResumeLayout(false);
      this.grbProxySettings.PerformLayout();
      ((ISupportInitialize) this.tbPassword).EndInit();
      ((ISupportInitialize) this.tbUserName).EndInit();
      ((ISupportInitialize) this.tbServerAddress).EndInit();
      ((ISupportInitialize) this.nupdServerPort).EndInit();
      this.ResumeLayout(false);
    }
  }
}
