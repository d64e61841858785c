namespace SpExec.Enterprise.ConfigurationRoot
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;

    /// <summary>
    /// Specifies user scoped settings.
    /// </summary>
    [SettingsManageability(SettingsManageability.Roaming)]
    public class RepositorySettings : ReadOnlyRepositorySettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:RepositorySettings"/> class.
        /// </summary>
        /// <param name="seeRootPath">
        /// The SpeechExec enterprise root path.
        /// </param>
        public RepositorySettings(string seeRootPath)
            : base(seeRootPath)
        {
            // no updates, just using base constructor to populate the protected read properties from the base
        }

        /// <summary>
        /// Gets or sets a value indicating whether the active directory synchronization is enabled.
        /// </summary>
        /// <value>
        /// True if the active directory synchronization is enabled, false otherwise.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual bool IsADSynchronizationEnabled
        {
            get { return base.IsADSynchronizationEnabled; }
            set { base.IsADSynchronizationEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the central dictation root path.
        /// </summary>
        /// <value>
        /// Path to the central dictation root.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual string CentralDictationRootPath
        {
            get { return base.CentralDictationRootPath; }
            set { base.CentralDictationRootPath = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether names in UI must shown idependent from network style.
        /// </summary>
        /// <value>
        /// True if names must be shown in a form independent from network style, false otherwise.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual bool UseDisplayedUserNames
        {
            get { return base.UseDisplayedUserNames; }
            set { base.UseDisplayedUserNames = value; }
        }

        /// <summary>
        /// Gets or sets the name of the default enterprise license server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual string DefaultEnterpriseLicenseServerName
        {
            get { return base.DefaultEnterpriseLicenseServerName; }
            set { base.DefaultEnterpriseLicenseServerName = value; }
        }

        /// <summary>
        /// Gets or sets the default port of the enterprise license server.
        /// </summary>
        /// <value>
        /// The default license server port.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual int DefaultEnterpriseLicenseServerPort
        {
            get { return base.DefaultEnterpriseLicenseServerPort; }
            set { base.DefaultEnterpriseLicenseServerPort = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the EMS is enabled (True).
        /// </summary>
        /// <value>
        /// True if EMS is running an Enterprise system, otherwise False.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual bool EMSEnabled
        {
            get { return base.EMSEnabled; }
            set { base.EMSEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the EMS server address.
        /// </summary>
        /// <value>
        /// The EMS server address.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual string EMSLicenseServerAddress
        {
            get { return base.EMSLicenseServerAddress; }
            set { base.EMSLicenseServerAddress = value; }
        }

        /// <summary>
        /// Gets or sets the EMS server port.
        /// </summary>
        /// <value>
        /// The EMS server port.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual int EMSLicenseServerPort
        {
            get { return base.EMSLicenseServerPort; }
            set { base.EMSLicenseServerPort = value; }
        }

        /// <summary>
        /// Gets or sets a semicolon separated list of Enterprise SpeechLive service servers.
        /// </summary>
        /// <value>
        /// Speech live server names or addresses.
        /// </value>
        [ApplicationScopedSetting]
        public new virtual string EntSpeechLiveServicesList
        {
            get { return base.EntSpeechLiveServicesList; }
            set { base.EntSpeechLiveServicesList = value; }
        }

        /// <summary>
        /// Gets or sets how the pending folders of transcriptionists name their authors (the index of
        /// <see cref="ValdeZa.SpeechExec.Common.Enums.PendingFolderDisplayedUserNameMode"/>).
        /// </summary>
        [ApplicationScopedSetting]
        public new virtual int DisplayedUserNameModeForPendingFolders
        {
            get { return base.DisplayedUserNameModeForPendingFolders; }
            set { base.DisplayedUserNameModeForPendingFolders = value; }
        }

        /// <summary>
        /// Checks whether every server of a semicolon or line separated server list has a valid syntax.
        /// </summary>
        /// <param name="uiServersString">
        /// The server list as entered in the UI.
        /// </param>
        /// <returns>
        /// True if all servers are valid, false otherwise.
        /// </returns>
        public bool IsServersSyntaxValid(string uiServersString)
        {
            // The list is split on ";" and on the platform newline, and empty pieces are dropped,
            // so "a;;b" yields two entries and an empty or whitespace-only separator run never
            // fails the check. A null input throws before any entry is checked.
            Trace.LogEnter("RepositorySettings", "SetRemoteSMAPIServers");
            foreach (string server in uiServersString.Split(new string[] { ";", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A single invalid entry rejects the whole list, unlike GetValidServersString,
                // which drops invalid entries and keeps the rest.
                if (this.GetValidServerString(server) == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a semicolon separated list of the valid servers of the given server list.
        /// </summary>
        /// <param name="uiServersString">
        /// The server list as entered in the UI.
        /// </param>
        /// <returns>
        /// The semicolon separated list of valid servers.
        /// </returns>
        public string GetValidServersString(string uiServersString)
        {
            Trace.LogEnter("RepositorySettings", "GetValidServersString");
            List<string> validServers = new List<string>();
            // The same split rules as IsServersSyntaxValid apply, so both methods agree on what
            // counts as an entry.
            string[] servers = uiServersString.Split(new string[] { ";", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string server in servers)
            {
                string validServer = this.GetValidServerString(server);
                if (validServer != null)
                {
                    validServers.Add(validServer);
                }
            }

            // The result is always ";"-joined and normalized, for example "srv1
            // ;srv2:0080\r\nbad:x" becomes "srv1;srv2:80". An input with no valid entry yields an
            // empty string.
            return string.Join(";", validServers.ToArray());
        }

        /// <summary>
        /// Sets the remote SMAPI servers from the given server list, keeping only the valid servers.
        /// </summary>
        /// <param name="uiServersString">
        /// The server list as entered in the UI.
        /// </param>
        public void SetRemoteSMAPIServers(string uiServersString)
        {
            Trace.LogEnter("RepositorySettings", "SetRemoteSMAPIServers");
            // The stored value holds only the valid entries, so invalid input is silently dropped
            // rather than rejected.
            this.RemoteSMAPIServers = this.GetValidServersString(uiServersString);
        }

        /// <summary>
        /// Sets the data synchronization servers from the given server list, keeping only the valid servers.
        /// </summary>
        /// <param name="uiServersString">
        /// The server list as entered in the UI.
        /// </param>
        public void SetDataSynchronizationServers(string uiServersString)
        {
            Trace.LogEnter("RepositorySettings", "SetDataSynchronizationServers");
            // The same filtering as SetRemoteSMAPIServers applies; call IsServersSyntaxValid first
            // if invalid entries must be reported.
            this.DataSynchronizationServers = this.GetValidServersString(uiServersString);
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public override void Save()
        {
            // Saving goes through the base ValidSave path instead of a plain save.
            base.ValidSave();
        }

        /// <summary>
        /// Validates a single server entry in the form "server" or "server:port".
        /// </summary>
        /// <param name="uiServerString">
        /// The server entry.
        /// </param>
        /// <returns>
        /// The normalized server entry, null if the entry is invalid.
        /// </returns>
        private string GetValidServerString(string uiServerString)
        {
            // Splitting on ':' means an entry with more than one colon, such as an IPv6 address,
            // produces three or more parts and is rejected.
            string[] parts = uiServerString.Split(new char[] { ':' });
            if (parts.Length != 1 && parts.Length != 2)
            {
                return null;
            }

            // The host part must hold a non-whitespace character, so ":80" is rejected.
            if (string.IsNullOrWhiteSpace(parts[0]))
            {
                return null;
            }

            if (parts.Length == 1)
            {
                // Surrounding whitespace of the host is trimmed; the host's content is not checked
                // further.
                return parts[0].Trim();
            }

            int port;
            // The port must parse as an integer within 1 to 65535, with both ends included.
            // int.TryParse accepts surrounding spaces and leading zeros, so " 080" becomes 80 in
            // the output.
            if (!int.TryParse(parts[1], out port) || !port.IsInRange(1, 65535, true))
            {
                return null;
            }

            return parts[0].Trim() + ":" + port.ToString();
        }
    }
}
