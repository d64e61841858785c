/*
 * Checks a mobile service endpoint over HTTP by sending an empty POST to the configured server URL
 * and judging the reply. Run obtains an HttpClient from ObjectFactory, blocks on the POST and on
 * reading the body, requires a success status code, and passes the scan only when the lower-cased
 * body ends with "alive". Exceptions become FAILED steps instead of propagating; for request
 * failures UnfoldOriginalException gathers the "Message:" lines of the formatted exception so the
 * recorded message names the inner causes. Initialize and Cleanup do nothing.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Internal.ExceptionManagement;
using TORDALOR.Enterprise.HealthScannerInterface;
using System;
using System.Net.Http;


namespace TORDALOR.Enterprise.HealthScannerServer.HealthScannerPerformer
{
    internal class HealthScannerPerformerMobileServer : HealthScannerPerformerBase
    {
        private const String ENTERPRISE_MOBILE_SERVICE_SERVER_HEADER = "TORDALOR-Enterprise-Mobile-Service";
        /// <summary>
        /// Matched against the end of the lower-cased body: "Alive" and "Server is ALIVE" pass,
        /// while "alive." or "alive" followed by a newline fail.
        /// </summary>
        private const String ALIVE_RESPONSE = "alive";

        public HealthScannerPerformerMobileServer(HealthScanItem settings) : base(settings)
        {
        }
        public override HealthScanResult PerformHealthScan()
        {
            return base.PerformHealthScan();
        }

        #region internal
        protected override void Initialize()
        {
            //Nothing to do
        }

        /// <summary>
        /// Records at most three steps: CREATE_HTTP_CLIENT, VERIFY_HTTP_RESPONSE, then
        /// TEST_SERVER_STATUS. A failure from the POST onward is recorded under
        /// VERIFY_HTTP_RESPONSE; a failure before it is recorded under CREATE_HTTP_CLIENT.
        /// </summary>
        protected override HealthScanResult Run()
        {
            Trace.LogEnter(nameof(HealthScannerPerformer), nameof(Run));

            try
            {
                var httpClient = ObjectFactory.GetInstance<HttpClient>(true);
                this.AddScanResult(HealthScanResultCode.SUCCESSFUL, HealthScanStep.CREATE_HTTP_CLIENT);

                try
                {
                    // Reading .Result blocks until the request completes and wraps failures in an
                    // AggregateException, whose outer message says little, hence the unfolding in
                    // the catch below. EnsureSuccessStatusCode throws for any non-2xx status,
                    // landing in the same catch.
                    var httpResponse = httpClient.PostAsync(_Settings.ServerURL, null).Result;
                    httpResponse.EnsureSuccessStatusCode();
                    var serverHeaderContent = httpResponse.Headers.Server.ToString();
                    var serverContentResult = httpResponse.Content.ReadAsStringAsync().Result;
                    // This step is marked successful once a 2xx reply and its body have arrived,
                    // before the body content is judged.
                    this.AddScanResult(HealthScanResultCode.SUCCESSFUL, HealthScanStep.VERIFY_HTTP_RESPONSE);

                    if (this.ServerResponseValid(serverHeaderContent, serverContentResult))
                    {
                        this.AddScanResult(HealthScanResultCode.SUCCESSFUL, HealthScanStep.TEST_SERVER_STATUS);
                    }
                    else
                    {
                        this.AddScanResult(HealthScanResultCode.FAILED, HealthScanStep.TEST_SERVER_STATUS, null, "Invalid response from server");
                    }
                }
                catch (Exception ex)
                {
                    // The unfolded text becomes the stored message and the full exception is kept
                    // as well; the "Unknown exception" branch is reached only when even ex.Message
                    // is blank.
                    var originalHTTPException = this.UnfoldOriginalException(ex);
                    if (!String.IsNullOrWhiteSpace(originalHTTPException))
                    {
                        Trace.LogDebug(ex);
                        this.AddScanResult(HealthScanResultCode.FAILED, HealthScanStep.VERIFY_HTTP_RESPONSE, ex, originalHTTPException);
                    }
                    else
                    {
                        this.AddScanResult(HealthScanResultCode.FAILED, HealthScanStep.VERIFY_HTTP_RESPONSE, null, "Unknown exception occured");
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogDebug(ex);
                this.AddScanResult(HealthScanResultCode.FAILED, HealthScanStep.CREATE_HTTP_CLIENT, ex, ex.Message);
            }

            return ConstructHealthScanResult();
        }

        private Boolean ServerResponseValid(String header, String result)
        {
            // A null body fails; otherwise only the ending of the body decides, ignoring case.
            return result == null ? false : result.ToLower().EndsWith(ALIVE_RESPONSE);
        }

        /// <summary>
        /// Example: exception text with the lines "Message: A" and "Message: B" yields "A", then a
        /// newline, a tab, " -" and " B". Text before "Message:" on later lines is kept untrimmed.
        /// When no line contains "Message:", ex.Message is returned.
        /// </summary>
        private String UnfoldOriginalException(Exception ex)
        {
            Trace.LogEnter(nameof(HealthScannerPerformer), nameof(UnfoldOriginalException));
            var unfoldedException = ExceptionManager.ExceptionString(ex);
            var retVal = "";
            if (!String.IsNullOrWhiteSpace(unfoldedException))
            {
                // Listing "\r\n" before "\n" keeps Windows line endings from leaving a stray
                // carriage return at the end of each line.
                foreach (var line in unfoldedException.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                {//We are interested only on that "Message:" parts, so this may be considered as hardcode but we do not have other option
                    if (line.Contains("Message:"))
                    {
                        if (retVal.Length == 0)
                        {//Hardcoded to avoid building strings when string is empty
                            retVal += line.Replace("Message:", "").Trim();
                        }
                        else
                        {
                            retVal += line.Replace("Message:", $"{Environment.NewLine}\t -");
                        }
                    }
                }
            }
            if (retVal.Length == 0)
            {
                return ex.Message;
            }
            else
            {
                return retVal;
            }
        }

        protected override void Cleanup()
        {
            //Nothing to do

            return;
        }
        #endregion
    }
}
