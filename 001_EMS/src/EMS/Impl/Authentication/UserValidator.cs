using System;
using System.IO;
using System.Linq;
using EMS.Impl.Data;
using EMS.Impl.Exceptions;
using EMS.Impl.Helpers;
using Enterprise.ServiceCommon.Authentication;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;

namespace EMS.Impl.Authentication
{
    /// <summary>
    /// Lets a mobile user in when the user is a SpeechExec Enterprise user (has a user configuration
    /// in the SEE root), the domain accepts the password, and the user holds one of the EMS
    /// licence's user places on the License Server (the EMS licence server of the SEE root's
    /// configuration). Otherwise throws UserValidationException with the reason.
    /// </summary>
    public class UserValidator
    {
        private readonly string _UserName;
        private readonly string _Password;

        public UserValidator(string userName, string password)
        {
            _UserName = userName;
            _Password = password;
        }

        public void ValidateUser(LoginSettings loginSettings)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("UserValidator", "ValidateUser", "userName: {0}, loginType: {1}", _UserName, loginSettings?.LoginType);

            string seeRoot = ObjectFactory.GetInstance<ConfigurationHelper>(false).SEERoot;
            if (string.IsNullOrEmpty(_UserName) || !File.Exists(SEERootDirHelper.GetUserSettingsFilePath(seeRoot, _UserName)))
            {
                throw new UserValidationException();
            }

            if (!new ADAuthenticationHelper().ValidateCredentials(_UserName, _Password))
            {
                throw new UserValidationException();
            }

            ValidateEmsLicense(new ReadOnlyRepositorySettings(seeRoot));
        }

        /// <summary>
        /// A user already on the licence's user list is in; a new one is added while places are
        /// free (the list is written with the version read, so two services can't take one place).
        /// </summary>
        private void ValidateEmsLicense(ReadOnlyRepositorySettings repositorySettings)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("UserValidator", "ValidateEmsLicense");

            try
            {
                var licenseClient = new MobileServiceLicenseClient(repositorySettings.EMSLicenseServerAddress, repositorySettings.EMSLicenseServerPort, new TaskTimeoutProvider());
                for (int attempt = 0; attempt < 3; attempt++)
                {
                    EMSLicenseInfo info = licenseClient.GetEMSLicenseInfo();
                    string[] users = info.CurrentUserList ?? new string[0];
                    if (users.Contains(_UserName, StringComparer.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    if (users.Length >= info.MaxUserCount)
                    {
                        break;
                    }
                    EMSLicenseResult result = licenseClient.SetEMSLicenseInfo(users.Concat(new[] { _UserName }).ToArray(), info.LicenseInfoVersion);
                    if (result.StatusCode == EMSLicenseStatusCode.Success)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogError(ex);
            }
            throw new UserValidationException(ValidationErrorReason.EmsLicenseInvalid);
        }
    }
}
