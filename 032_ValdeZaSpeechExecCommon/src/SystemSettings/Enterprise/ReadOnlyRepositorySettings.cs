/*
 * Exposes enterprise-wide, application-scoped settings read from a shared repository below a given
 * root path, and blocks saving through the public API. The constructor replaces the providers with
 * a RepositorySettingsProvider rooted at that path, so each property below loads from the
 * repository file instead of the normal application configuration. Each property reads and writes
 * its value under the name GetPropertyName returns for its lambda. The two server lists are stored
 * as single strings and split on semicolons by their Get methods. Derived types can still persist
 * values through ValidSave, which goes around the blocked Save.
 */
using System;
using System.Configuration;
using System.Linq.Expressions;
using ValdeZa.SpeechExec.Core.Extensions;
using ProviderBase = System.Configuration.Provider.ProviderBase;

namespace ValdeZa.SpeechExec.Common.SystemSettings.Enterprise
{
    [SettingsManageability(SettingsManageability.Roaming)]
    public class ReadOnlyRepositorySettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Both Get methods split their multi-server strings on this separator.
        /// </summary>
        protected const string MultipleServersSeparator = ";";

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyRepositorySettings"/> class.
        /// </summary>
        /// <param name="seeRootPath">The see root path.</param>
        public ReadOnlyRepositorySettings(string seeRootPath)
        {
            // When Providers is null, nothing is replaced and the properties keep the providers
            // they already had.
            if ( Providers != null)
            {
                var provider = new RepositorySettingsProvider(seeRootPath);
                // Clearing first leaves the repository provider as the only registered one.
                Providers.Clear();
                Providers.Add((ProviderBase) provider);

                // Each SettingsProperty carries its own provider reference, set when Properties
                // was built. Without this loop the values would still be read through the previous
                // provider even though the collection was replaced.
                foreach (SettingsProperty setting in Properties)
                {
                    setting.Provider = provider;
                }
            }
        }

        #region Available to all applications
        [ApplicationScopedSetting]
        public virtual bool IsADSynchronizationEnabled
        {
            // The setters are protected, so outside code can only read. This unboxing cast
            // requires the stored value to be a bool.
            get { return (bool)this[this.GetPropertyName(x => x.IsADSynchronizationEnabled)]; }
            protected set { this[this.GetPropertyName(x => x.IsADSynchronizationEnabled)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual string CentralDictationRootPath
        {
            // The as cast yields null instead of throwing when the stored value is missing or not
            // a string.
            get { return this[this.GetPropertyName(x => x.CentralDictationRootPath)] as string; }
            protected set { this[this.GetPropertyName(x => x.CentralDictationRootPath)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual bool UseDisplayedUserNames
        {
            get { return (bool)this[this.GetPropertyName(x => x.UseDisplayedUserNames)]; }
            protected set { this[this.GetPropertyName(x => x.UseDisplayedUserNames)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual string DefaultEnterpriseLicenseServerName
        {
            get { return this[this.GetPropertyName(x => x.DefaultEnterpriseLicenseServerName)] as string; }
            protected set { this[this.GetPropertyName(x => x.DefaultEnterpriseLicenseServerName)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual int DefaultEnterpriseLicenseServerPort
        {
            // Unboxing cast: the stored value must be an int for the read to succeed.
            get { return (int)this[this.GetPropertyName(x => x.DefaultEnterpriseLicenseServerPort)]; }
            protected set { this[this.GetPropertyName(x => x.DefaultEnterpriseLicenseServerPort)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual string RemoteSMAPIServers
        {
            // Holds several server entries joined by the separator; read them as an array through
            // GetRemoteSMAPIServers.
            get { return this[this.GetPropertyName(x => x.RemoteSMAPIServers)] as string; }
            protected set { this[this.GetPropertyName(x => x.RemoteSMAPIServers)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual string DataSynchronizationServers
        {
            // Same semicolon-joined format as RemoteSMAPIServers, split by
            // GetDataSynchronizationServers.
            get { return this[this.GetPropertyName(x => x.DataSynchronizationServers)] as string; }
            protected set { this[this.GetPropertyName(x => x.DataSynchronizationServers)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual bool EMSEnabled
        {
            get { return (bool)this[this.GetPropertyName(x => x.EMSEnabled)]; }
            protected set { this[this.GetPropertyName(x => x.EMSEnabled)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual string EMSLicenseServerAddress
        {
            get { return this[this.GetPropertyName(x => x.EMSLicenseServerAddress)] as string; }
            protected set { this[this.GetPropertyName(x => x.EMSLicenseServerAddress)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual int EMSLicenseServerPort
        {
            get { return (int)this[this.GetPropertyName(x => x.EMSLicenseServerPort)]; }
            protected set { this[this.GetPropertyName(x => x.EMSLicenseServerPort)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual string EntSpeechLiveServicesList
        {
            get { return this[this.GetPropertyName(x => x.EntSpeechLiveServicesList)] as string; }
            protected set { this[this.GetPropertyName(x => x.EntSpeechLiveServicesList)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual int DisplayedUserNameModeForPendingFolders
        {
            get { return (int)this[this.GetPropertyName(x => x.DisplayedUserNameModeForPendingFolders)]; }
            protected set { this[this.GetPropertyName(x => x.DisplayedUserNameModeForPendingFolders)] = value; }
        }

        [ApplicationScopedSetting]
        public virtual string ADGroupNames
        {
            get { return this[this.GetPropertyName(x => x.ADGroupNames)] as string; }
            protected set { this[this.GetPropertyName(x => x.ADGroupNames)] = value; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("1")]
        public virtual int TE
        {
            get { return (int) this[this.GetPropertyName(x => x.TE)]; }
            protected set { this[this.GetPropertyName(x => x.TE)] = value; }
        }
        #endregion

        #region Available to SpeechMikeDriverInterface

        public string[] GetRemoteSMAPIServers()
        {
            Trace.LogEnter("ReadOnlyRepositorySettings", "GetRemoteSMAPIServers");

            // No remote servers are currently configured on the central repository
            if (String.IsNullOrEmpty(RemoteSMAPIServers))
                return new string[] { };

            // Empty pieces are dropped but entries are not trimmed. For example, "a;;b;" gives
            // ["a", "b"], while "a; b" gives ["a", " b"].
            return RemoteSMAPIServers.Split(new string[] { MultipleServersSeparator }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion

        #region Available to Server Data Synchronization Manager and Server Management API Instances

        public string[] GetDataSynchronizationServers()
        {
            Trace.LogEnter("ReadOnlyRepositorySettings", "GetDataSynchronizationServers");

            // No Data Synchronization Services are currently configured
            if (String.IsNullOrEmpty(DataSynchronizationServers))
                return new string[] { };

            // Same rule as for the SMAPI servers: empty entries are removed and the whitespace
            // around each entry is kept.
            return DataSynchronizationServers.Split(new string[] { MultipleServersSeparator }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion

        /// <summary>
        /// Saving is not supported; these settings are read-only.
        /// </summary>
        /// <exception cref="NotSupportedException"/>
        public override void Save()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The public Save override throws, so derived types write through this method together
        /// with the protected setters, which calls the base ApplicationSettingsBase save.
        /// </summary>
        protected void ValidSave()
        {
            base.Save();
        }
    }
}
