/*
 * Hosts a proxy-settings user control and moves proxy configuration between it and the settings
 * panel's keyed values. The constructor builds the layout, then subscribes to the control's change
 * event and forwards it to OnSettingsChanged. TransferSettingsToControls reads the mode, address,
 * port, authentication flag and credentials from the panel into a ProxySettings object and shows
 * it on the control. TransferSettingsFromControls reverses this. GetSettingControlDescriptionList
 * returns an empty list, so only these two transfer methods carry the proxy values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.UICommon.Forms.Proxy;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    // required access modifier for SettingsPanelPageBase
    internal class InternetSettingsPage : SettingsPanelPageBase
    {
        /// <summary>
        /// Tag passed to every Trace.LogEnter call in this class.
        /// </summary>
        private const string ClassName = "InternetSettingsPage";

        public InternetSettingsPage(Interfaces.ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter(ClassName, "InternetSettingsPage");

            // InitializeComponent must run first because it creates ucProxySettings; subscribing
            // before it would dereference a null field.
            InitializeComponent();

            InitializeUserControl();
        }

        /// <summary>
        /// Initializes the user control
        /// </summary>
        private void InitializeUserControl()
        {
            // Relays each edit made in the proxy control to the panel as a settings change.
            ucProxySettings.SettingChanged += new Action(UcProxySettings_SettingChanged);
        }

        /// <summary>
        /// Called when a proxy setting was changed
        /// </summary>
        private void UcProxySettings_SettingChanged()
        {
            OnSettingsChanged();
        }

        /// <summary>
        /// Reads all relevant settings from GUI controls and transfers them to settings panel
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter(ClassName, "TransferSettingsFromControls");

            ProxySettings proxySettings = ucProxySettings.GetProxySettingsFromUI();

            // The ProxyMode enum is stored as an int, and TransferSettingsToControls casts it
            // back, so both sides must use the same setting ID and type.
            SettingsPanel.SetIntValue(SettingIDs.WL_Proxy_Mode, (int)proxySettings.ProxyMode);
            SettingsPanel.SetStringValue(SettingIDs.WL_Proxy_Address, proxySettings.ProxyServerAddress);
            SettingsPanel.SetIntValue(SettingIDs.WL_Proxy_Port, proxySettings.ProxyServerPort);
            SettingsPanel.SetBoolValue(SettingIDs.WL_Proxy_Auth_UseCustomProxyAuthentication, proxySettings.UseCustomProxyAuthentication);

            // The stored username and password are whatever the Encrypted getters return.
            // TransferSettingsToControls passes these stored strings unchanged to the
            // ProxySettings constructor, so the two methods must stay paired.
            SettingsPanel.SetStringValue(SettingIDs.WL_Proxy_Auth_Username, proxySettings.GetCustomAuthenticationUserNameEncrypted());
            SettingsPanel.SetStringValue(SettingIDs.WL_Proxy_Auth_Password, proxySettings.GetCustomAuthenticationPasswordEncrypted());
        }

        /// <summary>
        /// Transfers settings from settings panel to controls on this page
        /// </summary>
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter(ClassName, "TransferSettingsToControls");

            string proxyUser = SettingsPanel.GetStringValue(SettingIDs.WL_Proxy_Auth_Username);
            string proxyPass = SettingsPanel.GetStringValue(SettingIDs.WL_Proxy_Auth_Password);

            // Credentials go in through the constructor, while the other fields are set through
            // properties afterwards.
            ProxySettings proxySettings = new ProxySettings(proxyUser, proxyPass);

            proxySettings.ProxyMode = (ProxyMode)SettingsPanel.GetIntValue(SettingIDs.WL_Proxy_Mode);
            proxySettings.ProxyServerAddress = SettingsPanel.GetStringValue(SettingIDs.WL_Proxy_Address);
            proxySettings.ProxyServerPort = SettingsPanel.GetIntValue(SettingIDs.WL_Proxy_Port);
            proxySettings.UseCustomProxyAuthentication = SettingsPanel.GetBoolValue(SettingIDs.WL_Proxy_Auth_UseCustomProxyAuthentication);

            ucProxySettings.SetProxySettingsOnUI(proxySettings);
        }

        /// <summary>
        /// Called when this page is selected
        /// </summary>
        public override void PageSelected()
        {
            Trace.LogEnter(ClassName, "PageSelected");
        }

        /// <summary>
        /// Provides a list of settings that need to be read and written by the settings panel control.
        /// </summary>
        /// <returns></returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter(ClassName, "GetSettingControlDescriptionList");

            // With no descriptions, the panel binds nothing on this page generically, and every
            // proxy value depends on the transfer methods above.
            return new SettingControlDescriptionList();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-control components, hence the
            // null check before disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private ValdeZa.SpeechExec.UICommon.Forms.Proxy.ucProxySettings ucProxySettings;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InternetSettingsPage));
            this.ucProxySettings = new ValdeZa.SpeechExec.UICommon.Forms.Proxy.ucProxySettings();
            this.SuspendLayout();
            // 
            // ucProxySettings
            // 
            resources.ApplyResources(this.ucProxySettings, "ucProxySettings");
            this.ucProxySettings.BackColor = System.Drawing.SystemColors.Window;
            this.ucProxySettings.Name = "ucProxySettings";
            // 
            // InternetSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.ucProxySettings);
            this.Name = "InternetSettingsPage";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
