/*
 * Answers the broker's subscription-list request for an enterprise login. The email is cleaned,
 * login settings are fetched for it under the configured SEERoot, and the email and password are
 * checked against those settings. When validation passes, the caller always receives exactly one
 * subscription, built from fixed constants plus a base URL from configuration. Any failure along
 * the way is traced and rethrown as a fault built by BrokerErrorHelper.
 */
using System;
using System.ServiceModel;
using SELive.SELiveBroker.Service;
using EMS.Impl.Authentication;
using EMS.Impl.Helpers;
using ValdeZa.SpeechExec.BackEndProxy.Broker;
using SELive.SELiveBroker.Service.Faults;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.GroupSettings;
using EMS.Impl.Validators;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Internal;

namespace EMS.Impl.Broker
{
    /// <summary>
    /// AddressFilterMode.Any makes WCF accept messages whatever their To address, so the endpoint
    /// still matches when it is reached under a different address.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)] 
    public class SELiveBroker : ISELiveBroker 
    {
        public SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role, string clientVersion)
        {
            // The password is not traced, and role and clientVersion are read only by this trace
            // call.
            Trace.LogEnter("SELiveBroker", "GetAssociatedSubscriptionList", "email: {0}, role: {1}, clientVersion: {2}", new object[] { email, role, clientVersion});
            try
            {
                // The settings lookup and the validation both use the cleaned form, not the raw
                // email.
                var cleanedEmail = new UserNameCleaner().CleanUserName(email);

                var loginSettings = new EMSSEERootSettingsRetriever(ObjectFactory.GetInstance<ConfigurationHelper>(false).SEERoot, cleanedEmail).GetLoginSettings();

                // Must run before the result is built, because any exception it throws skips the
                // return and goes to the catch below.
                new UserValidator(cleanedEmail, password).ValidateUser(loginSettings);

                return new SubscriptionListContext
                {
                    AssociatedSubscriptions =
                        new[]
                        { 
                            new SubscriptionContext 
                            {
                                // SubscriptionId 0 and RegionId 1 are fixed and IsSuspended is
                                // always false, so this service never reports a suspended
                                // subscription.
                                SubscriptionName = StringConstants.SUBSCRIPTION_NAME,
                                RegionalServiceBaseUrl = ConfigurationHelper.GetBaseURL(EMSUrlType.RegionalService),
                                SubscriptionId = 0,
                                RegionId = 1,
                                IsSuspended = false,
                                SessionInfo = StringConstants.SESSION_INFO_32
                            }
                        }
                };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                // The converted fault is thrown in place of the original, so callers receive a
                // fault rather than the raw exception.
                throw BrokerErrorHelper.CreateFaultForException(ex);
            }
        }
    }
}
