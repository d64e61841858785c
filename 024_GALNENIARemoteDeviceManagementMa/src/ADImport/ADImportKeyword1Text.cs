/*
 * Rewrites the first keyword text of each serial-numbered device linked to a directory user, using
 * either the user's directory display name or the logon name. ChangeMode loads the full
 * configuration from the web service and edits the matching DPM4 or SpeechAir PDR rows in memory.
 * It then sends only the changed rows back. Display names come from a domain PrincipalContext that
 * is opened on first use and kept for later lookups, so the instance should be disposed when done.
 */
using GALNENIA.Common.Logger;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.RemoteDeviceManagement.Common;
using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    internal class ADImportKeyword1Text :IDisposable
    {
        #region Constructor

        PrincipalContext _ADContext;
        #endregion

        public void ChangeMode(ADImportKeyword1TextMode newMode)
        {
            Trace.LogEnter("ADImportKeyword1Text", "ChangeMode", null, newMode);

            PRDM2Config config = WebServiceClient.Call<PRDM2Config>("api/ManagementConsole/GetSerialConfigurations");
            // Single throws unless the response holds exactly one system info row.
            var systemInfoRow = config.SystemInfo.Single();
            if (!systemInfoRow.ADSynchronizationEnabled)
            {
                throw new InvalidOperationException("INTERNAL ERROR: AD synchronization is not enabled");
            }

            // Only rows with both a serial and a directory user take part; all other rows are left
            // untouched.
            foreach (var configRow in config.Configuration.Where(configuration => !configuration.IsSerialNull() && !configuration.IsADUserNull()))
            {
                string keyword1Value = GetKeyword1Value(newMode, configRow.ADUser);
                if (keyword1Value == null)
                {
                    // The directory user no longer exists; the device keeps its current keyword.
                    continue;
                }
                keyword1Value = SaveADImport.FormatDPMKeywordText(keyword1Value);
                // Each row is expected to reference a DPM4 or a SpeechAir PDR configuration; the
                // first non-null reference decides which field gets the text.
                if (!configRow.IsDPM4ConfigurationIdNull())
                {
                        configRow.DPM4ConfigurationRow.Keyword1Content1 = keyword1Value;
                }
                else if (!configRow.IsSpeechAirPDRConfigurationIdNull())
                {
                        configRow.SpeechAirPDRConfigurationRow.Author1 = keyword1Value;
                }
                else
                {
                    throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown serial device with AD user. LFH={0} Serial={1}",
                        configRow.LFH, configRow.Serial));
                }
            }

            // Nothing is sent until the loop ends, so an exception above saves nothing. GetChanges
            // gives null when no row was edited, which skips the save call.
            PRDM2Config changedConfig = (PRDM2Config)config.GetChanges();
            if (changedConfig == null)
            {
                return;
            }
            WebServiceClient.Call<PRDM2Config>("api/ManagementConsole/SaveADKeyword1Change", changedConfig);
        }

        string GetKeyword1Value(ADImportKeyword1TextMode newMode, string userName)
        {
            switch (newMode)
            {
                case ADImportKeyword1TextMode.FriendlyName:
                    return GetADFiendlyName(userName);
                    
                case ADImportKeyword1TextMode.LogonName:
                    return userName.Split('\\')[1];
                default:
                    throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown mode: {0}", newMode));
            }
        }

        string GetADFiendlyName(string userName)
        {
            if (_ADContext == null)
            {
                // Created once and reused for every later lookup until Dispose.
                _ADContext = new PrincipalContext(ContextType.Domain, ADReader.GetDomainName());
            }
            UserPrincipal ADUser = UserPrincipal.FindByIdentity(_ADContext, userName);
            // FindByIdentity gives null for an unknown user, so an unknown user gives null here.
            return ADUser?.Name;
        }

        #region IDisposable

        public void Dispose()
        {
            _ADContext?.Dispose();
        }

        #endregion

    }
}
