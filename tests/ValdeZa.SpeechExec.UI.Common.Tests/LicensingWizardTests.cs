/*
 * Tests the licensing wizard's service helper against a local HTTP listener, and the registration
 * form's field checks. The login test first initializes the common registry settings, then writes
 * the listener's address as the profile service URL under HKLM and calls Login once. RefuseAll
 * answers every request with 401 and a JSON refusal body. The test checks that one POST reached
 * /api/login, that the response carries the refusal and no dates, and that no offline licence was
 * stored. The finally block removes the registry value and stops the listener, which ends the
 * serving loop. The form test wires four validated user properties together and checks their
 * errors before and after valid input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using SpExec.Property.Interface;
using SpExec.Property.UI.UserProperty;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The licensing wizard's service calls and form checks (its windows are WPF, which Mono does not run).
    /// The licence service is a stand-in on this machine that refuses every request, as the real one does
    /// for a login without a licence.
    /// </summary>
    public class LicensingWizardTests
    {
        [Fact]
        public async Task ALoginTheLicenceServiceRefusesActivatesNothing()
        {
            // CommonInstance is read on the next line, so the settings must be initialized before
            // it.
            CommonRegistrySettings.initialize(false, WorklistAppType.PRO, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            string rootKey = CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY;
            var requests = new List<string>();
            // FreePort returns a port the system had free a moment earlier. HttpListener prefixes
            // must end with "/".
            string standInPrefix = "http://127.0.0.1:" + FreePort() + "/";

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(standInPrefix);
                listener.Start();
                // RefuseAll blocks in GetContext, so it runs on a pool thread. The task is never
                // awaited; it ends when Stop on the finally path makes GetContext throw.
                Task serving = Task.Run(() => RefuseAll(listener, requests));
                // CreateSubKey opens the key or creates it if it is missing. Writing under HKLM
                // needs rights to that hive.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(rootKey))
                {
                    // The base address ends in "api/", and the login request arrives as
                    // /api/login, as the assertion below checks. Login can only have reached the
                    // listener through this value.
                    key.SetValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SPEECHPROFILE_SERVICE_URL, standInPrefix + "api/");
                }
                try
                {
                    // The same GUID is sent as CRI and, as a string, keys the encryption of the
                    // password.
                    Guid cri = Guid.NewGuid();
                    LoginResponse response = await new SpeechProfileServiceHelper().Login(new SpeechProfileLoginData
                    {
                        CRI = cri,
                        ProfileEmail = "john.smith@speech.example",
                        PasswordBase64 = Encryption.I.EncryptString("Tester123", cri.ToString()),
                        ProductKey = "PDCO-11X-XXXX-XXXX-XXXX-XXXX-XX",
                        MachineIdentifier = "test machine"
                    });

                    // Exactly one request arrived, so Login made no retry and no other call.
                    Assert.Equal(new[] { "POST /api/login" }, requests);
                    Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
                    // The result code comes from the body's "ResultCode" string, mapped onto the
                    // enum; the status comes from the 401.
                    Assert.Equal(SpeechProfileServiceResultCodes.WrongUsernameOrPassword, response.ResultCode);
                    // The refusal body holds no dates, so both stay default(DateTime).
                    Assert.Equal(default(DateTime), response.LicenseExpirationDateTimeUtc);
                    Assert.Equal(default(DateTime), response.OfflineAllowedUntilDateTimeUtc);
                    // nothing was stored for working offline either
                    Assert.Null(await OfflineCookieHelper.LoadLicense(ProductType.ST));
                }
                finally
                {
                    // Removing the value keeps later runs from pointing at a port nobody serves.
                    // Stop makes GetContext throw, which ends RefuseAll.
                    CommonRegistrySettings.CommonInstance.DeleteRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SPEECHPROFILE_SERVICE_URL, false);
                    listener.Stop();
                }
            }
        }

        [Fact]
        public void TheRegistrationFormRefusesWhatTheServicesWouldNotTake()
        {
            // The only constraint is a minimum length of 1. A value without "@" is still flagged
            // below, so the email check comes from the EmailUserProperty type itself.
            var email = new EmailUserProperty
            {
                Type = UserPropertyType.String,
                Constraints = new List<UserPropertyValidationConstraint> { new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1) }
            };
            var password = new UserProperty
            {
                Type = UserPropertyType.String,
                Constraints = new List<UserPropertyValidationConstraint> { new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountPasswordFormat, null) }
            };
            var retype = new UserProperty
            {
                Type = UserPropertyType.String,
                Constraints = new List<UserPropertyValidationConstraint> { new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountMatchPassword, null) }
            };
            // The match constraint compares against its ValidationValue, which changes only
            // through this handler. Validating again here is what flags the retype when the
            // password changes later.
            password.ValueChanged += value => { retype.Constraints[0].ValidationValue = value; retype.ValidateValue(); };
            // The constraint value "select" is the value of the "Select a country" entry, so
            // picking that entry is an error.
            var country = new MandatoryUserProperty
            {
                Type = UserPropertyType.Enum,
                Constraints = new List<UserPropertyValidationConstraint> { new UserPropertyValidationConstraint(UserPropertyValidationKey.CountryValidator, "select") }
            };

            email.Value = "john.smith";
            password.Value = "tester";
            // The retype equals the password, so it has no error even though the password itself
            // fails its format check.
            retype.Value = "tester";
            country.EnumValue = new SelectableEnumValuePair("Select a country", "select");
            Assert.True(email.HasError["Value"]);
            Assert.True(password.HasError["Value"]);
            Assert.False(retype.HasError["Value"]);
            Assert.True(country.HasError["Value"]);

            email.Value = "john.smith@speech.example";
            password.Value = "Tester123";
            Assert.True(retype.HasError["Value"]);   // the password changed under it
            retype.Value = "Tester123";
            country.EnumValue = new SelectableEnumValuePair("Germany", "DE");
            Assert.False(email.HasError["Value"]);
            Assert.False(password.HasError["Value"]);
            Assert.False(retype.HasError["Value"]);
            Assert.False(country.HasError["Value"]);
            // An empty Errors list shows that the earlier mismatch error was removed, not only
            // that the HasError flag was reset.
            Assert.Empty(retype.Errors);
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port; it is read back from
            // LocalEndpoint.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // Stopping the probe releases the port, so HttpListener can bind to it.
            probe.Stop();
            return port;
        }

        /// <summary>The stand-in: every request gets 401 and the service's refusal of a login.</summary>
        private static void RefuseAll(HttpListener listener, List<string> requests)
        {
            // IsListening turns false after Stop or Close, which ends the loop between requests.
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives. When the listener stops, it
                    // throws one of the two exceptions below, and either one ends the loop.
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                // The list is shared with the test thread, so each entry, for example "POST
                // /api/login", is added under a lock.
                lock (requests)
                {
                    requests.Add(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                }
                // The body carries the result code and error text that Login turns into its
                // LoginResponse.
                byte[] body = Encoding.UTF8.GetBytes("{\"ResultCode\":\"WrongUsernameOrPassword\",\"ErrorInformation\":\"No licence for this account.\"}");
                context.Response.StatusCode = 401;
                context.Response.ContentType = "application/json";
                // The length is set before anything is written, so the response is sent with that
                // length.
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Close sends the response and releases the context.
                context.Response.Close();
            }
        }
    }
}
