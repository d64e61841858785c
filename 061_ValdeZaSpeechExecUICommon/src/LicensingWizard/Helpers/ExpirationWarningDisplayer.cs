/*
 * Decides whether to show a license-expiry warning for one product type and, if so, fetches the
 * message text from a remote service and shows it in a modal dialog. ShowIfNeeded drives the flow.
 * It computes whole days left, checks that count against a fixed list of warning days and a
 * per-role local preference, then queries the service. On the expiry day, if the service returns
 * no message, it falls back to built-in strings. After a warning is shown, the preference for that
 * day is stored as hidden so it appears once; DeleteAllFromLocalPrefs marks all of them visible
 * again.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.Common.Environment;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public class ExpirationWarningDisplayer
    {
        /// <summary>
        /// Days-left values that can trigger a warning; any other count shows nothing.
        /// DeleteAllFromLocalPrefs resets one preference entry for each of these.
        /// </summary>
        private static readonly int[] ExpirationWarningDays = new[] {0, 1, 2, 3, 4, 5, 6, 7, 14, 30, 60, 90};

        private ProductType _productType;
        private string _productTitle;

        public ExpirationWarningDisplayer(ProductType productType, string productTitle)
        {
            Trace.LogEnter(nameof(ExpirationWarningDisplayer), nameof(ExpirationWarningDisplayer));
            _productType = productType;
            _productTitle = productTitle;
        }

        /// <summary>
        /// Invoked after the service call returns and before any dialog opens, even when no warning
        /// ends up shown; it may be left null.
        /// </summary>
        public Action SpeechProfileQueryCompleted { private get; set; }

        public async Task ShowIfNeeded(SpeechExecLicenseType selectedLicenseType, DateTime expirationDateUtc, WndBase window,
                                       string productKey = "", string profileEmail = "", string profilePassword = "")
        {
            Trace.LogEnter(nameof(ExpirationWarningDisplayer), nameof(ShowIfNeeded));

            // Floating licenses get no expiry warning from this method.
            if (selectedLicenseType == SpeechExecLicenseType.FloatingLicense)
            {
                return;
            }

            // TimeSpan.Days truncates toward zero, so an expiry 2.5 days ahead gives 2 + 1 = 3. An
            // expiry three days past gives -3 + 1 = -2, which the clamp turns into 0, so a date
            // already past by a day or more counts as the expiry day.
            int daysLeftUntilExpiration = (expirationDateUtc.Subtract(DateTime.UtcNow)).Days + 1;
            daysLeftUntilExpiration = Math.Max(daysLeftUntilExpiration, 0);

            int userRole = (int)ApplicationInfo.I.Role;
            // The key is per days-left value and product type: 7 days for a product type X gives
            // LICENSE_EXPIRED_WARNING_7DAYS_X, and the role passed alongside scopes it further.
            string uiItemID = string.Format("LICENSE_EXPIRED_WARNING_{0}DAYS_{1}", daysLeftUntilExpiration, _productType.ToString());
            UIItemInfo localPreference = LocalPreferencesManager.I.loadUIItemInfo(userRole, uiItemID);

            if (ExpirationWarningDays.Any(d => d == daysLeftUntilExpiration))
            {
                // A stored hidden entry suppresses the warning only for non-zero days. Day 0
                // bypasses both this preference and the service's ShowWarningCode check below, so
                // it is shown on every call.
                if (localPreference == null || localPreference.Visible || daysLeftUntilExpiration == 0)
                {
                    bool isTrial = selectedLicenseType == SpeechExecLicenseType.TrialLicense;

                    // The service is asked even when the preference allows the warning; its answer
                    // can still veto it for non-zero days.
                    AppMessagesResponse speechProfileAppMessagesResponse =
                        await GetWarningTemplateFromSpeechProfileService(isTrial, expirationDateUtc, daysLeftUntilExpiration,
                            productKey, profileEmail, profilePassword);
                    SpeechProfileQueryCompleted?.Invoke();

                    // A code other than "YES" is logged instead of shown, except on day 0, where
                    // the dialog always appears.
                    if (speechProfileAppMessagesResponse.ShowWarningCode == "YES" || daysLeftUntilExpiration == 0)
                    {
                        AppMessages message = OverrideWarningTemplateIfNeeded(speechProfileAppMessagesResponse
                            .MessageJSONPlaceHoldersReplacedByServer, isTrial, expirationDateUtc, daysLeftUntilExpiration);

                        LicenseWarningDisplayer.Show(window, message.subject, message.body, message.button.caption,
                            message.button.link, UICommonStrings.CLOSE);

                        // Marks this day's entry hidden so the same threshold is not shown again
                        // for this role and product type; DeleteAllFromLocalPrefs undoes this.
                        LocalPreferencesManager.I.storeUIItemInfo(userRole, uiItemID, false);
                    }
                    else
                    {
                        Trace.Log($"License expiration warning is not shown due to the following reason: {speechProfileAppMessagesResponse.ShowWarningCode}, result code: {speechProfileAppMessagesResponse.ResultCode}");
                    }
                }
            }
        }

        /// <summary>
        /// Resets rather than removes: sets the entry for every warning day back to visible, so
        /// each threshold can warn again.
        /// </summary>
        public void DeleteAllFromLocalPrefs()
        {
            Trace.LogEnter(nameof(ExpirationWarningDisplayer), nameof(DeleteAllFromLocalPrefs));

            int userRole = (int)ApplicationInfo.I.Role;

            try
            {
                foreach (int daysLeftUntilExpiration in ExpirationWarningDays)
                {
                    string uiItemID = string.Format("LICENSE_EXPIRED_WARNING_{0}DAYS_{1}", daysLeftUntilExpiration, _productType.ToString());
                    // Writes are made without saving; the save in the finally block persists
                    // whatever was written, even if a later entry threw.
                    LocalPreferencesManager.I.storeUIItemInfoWithoutSave(userRole, uiItemID, true);
                }
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, nameof(DeleteAllFromLocalPrefs));
            }
            finally
            {
                LocalPreferencesManager.safeUpdatePreferences();
            }
        }

        /// <summary>
        /// Builds the request for the service and returns its response. For trial licenses the
        /// email, password and product key are sent as empty strings.
        /// </summary>
        private async Task<AppMessagesResponse> GetWarningTemplateFromSpeechProfileService(bool isTrial, 
                                                                           DateTime expirationDateUtc, 
                                                                           int daysLeftUntilExpiration,
                                                                           string productKey,
                                                                           string profileEmail,
                                                                           string profilePassword)
        {
            Trace.LogEnter(nameof(ExpirationWarningDisplayer), nameof(GetWarningTemplateFromSpeechProfileService));

            // One fresh GUID per request is sent as CRI and is also used as the key argument when
            // encrypting the password, so the two travel together.
            Guid cri = Guid.NewGuid();

            AppMessagesData appMessagesData = new AppMessagesData
            {
                CRI = cri,
                ProfileEmail = isTrial ? "" : profileEmail,
                PasswordBase64 = isTrial ? "" : !string.IsNullOrEmpty(profilePassword) ? Encryption.I.EncryptString(profilePassword, cri.ToString()) : "",
                ProductKey = isTrial ? "" : productKey,
                IsTrial = isTrial,
                DaysBeforeExpiration = daysLeftUntilExpiration,
                ApplicationLevel = ApplicationInfo.I.Level == ApplicationLevel.Basic ? "Basic" : "Pro",
                ClientApplicationInformation = new ClientApplicationInformation
                {
                    ExpirationDate = expirationDateUtc.ToString("yyyy-MM-dd HH:mm:ss"),
                    NrOfDaysTilExpiration = daysLeftUntilExpiration,
                    ApplicationName = _productTitle,
                    CurrentUILanguageCode = CommonLanguageSettings.StoredUILanguageCode.ToUpper()
                }
            };

            // The helper instance comes from ObjectFactory, so its configuration is decided
            // outside this class.
            return await ObjectFactory.GetInstance<SpeechProfileServiceHelper>().GetExpirationWarningMessage(appMessagesData);
        }

        /// <summary>
        /// Replaces the message only when the service returned none and the license is at day 0. In
        /// every other case the service's message is returned unchanged, including a null one.
        /// </summary>
        private AppMessages OverrideWarningTemplateIfNeeded(AppMessages message, bool isTrial, DateTime expirationDateUtc,
                                                            int daysLeftUntilExpiration)
        {
            Trace.LogEnter(nameof(ExpirationWarningDisplayer), nameof(OverrideWarningTemplateIfNeeded));

            if (message == null && daysLeftUntilExpiration == 0)
            {
                // The body text depends on trial versus product-key license; the button points to
                // a fixed link.
                message = new AppMessages
                {
                    subject = UICommonStrings.TitleLicensingWizardLicenseExpirationWarning,
                    body = isTrial ? UICommonStrings.TextLicensingWizardResultPageError_TrialExpired : UICommonStrings.TextLicensingWizardResultPageError_ProductKeyExpired,
                    button = new AppMessageDynamicButtonData
                    {
                        caption = UICommonStrings.TextLicensingWizardLicenseExpirationWarningMoreInformation,
                        link = "https://www.dictation.example/speechexec",
                    }
                };

                return ReplacePlaceHoldersInTemplate(message, expirationDateUtc, daysLeftUntilExpiration);
            }

            return message;
        }

        /// <summary>
        /// Fills placeholders in subject, body and button caption, matched case-insensitively as
        /// regular expressions; the button link is left as is. For example, with 0 days left
        /// {{NrOfDaysTillExpiration}} becomes "0".
        /// </summary>
        private AppMessages ReplacePlaceHoldersInTemplate(AppMessages template, DateTime expirationDateUtc,
                                                          int daysLeftUntilExpiration)
        {
            Trace.LogEnter(nameof(ExpirationWarningDisplayer), nameof(ReplacePlaceHoldersInTemplate));

            System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            // Interpolated quadruple braces yield the literal {{LicenseExpirationDate}}. The date
            // is shown in local time, unlike the UTC value sent to the service.
            dict.Add($"{{{{LicenseExpirationDate}}}}", expirationDateUtc.ToLocalTime().ToString("yyyy-MM-dd HH:mm"));
            dict.Add($"{{{{NrOfDaysTillExpiration}}}}", daysLeftUntilExpiration.ToString());
            dict.Add($"{{{{ApplicationName}}}}", _productTitle);

            foreach (var pair in dict)
            {
                template.subject = Regex.Replace(template.subject, pair.Key, pair.Value, RegexOptions.IgnoreCase);
                template.body = Regex.Replace(template.body, pair.Key, pair.Value, RegexOptions.IgnoreCase);
                template.button.caption = Regex.Replace(template.button.caption, pair.Key, pair.Value, RegexOptions.IgnoreCase);
            }

            return template;
        }
    }
}
