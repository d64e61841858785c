/*
 * Runs configuration self-tests for the service and reports each result as an HTTP response. Each
 * public check walks an ordered series of steps and appends one TestResult per step to a local
 * list. The first failing step ends the check at once, so the returned list holds every passed
 * step plus the one that failed. Both outcomes end in CreateResponseForRequest, which writes the
 * list as indented JSON. Failures pass through GetFailureResponse to get the custom failure status
 * and reason phrase, while a full pass gets 200 OK and the success reason phrase.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using ValdeZa.SpeechExec;

using SEEConfigServiceForIIS.Controllers;
using SEEConfigServiceForIIS.Enums;
using SEEConfigServiceForIIS.MasterData;

namespace SEEConfigServiceForIIS.Helpers
{
    public class TestHelper
    {
        #region Config strings
        /// <summary>
        /// Key looked up in appSettings; its value is taken as the root directory path that
        /// ValidateSEERoot checks.
        /// </summary>
        public const string SEERoot = "SEERoot";
        #endregion

        /// <summary>
        /// One of these two strings goes into StepResult for every step, so a caller reads the
        /// outcome of each step from the JSON.
        /// </summary>
        private const string StepResultSuccess = "SUCCESS";
        private const string StepResultFailure = "FAIL";

        /// <summary>
        /// The numeric prefix gives each step's order within one check; both checks start again at
        /// 001, so an ID is unique only within one check's result list.
        /// </summary>
        private const string StepIDSEERootFoundInConfig               = "001_SEERootFoundInConfig";
        private const string StepIDSEERootExists                      = "005_SEERootExists";
        private const string StepIDSEERootWritable                    = "010_SEERootWritable";
        private const string StepIDSEERootStructureCorrect            = "015_SEERootStructureCorrect";

        private const string StepIDMasterDataDBSettingsFoundInConfig  = "001_MasterDataDBSettingsFoundInConfig";
        private const string StepIDMasterDataDBConnection             = "005_MasterDataDBConnection";
        private const string StepIDMasterDataDBReadable               = "010_MasterDataDBReadable";

        /// <summary>
        /// Every failed check returns this status, built by casting an integer that is not a named
        /// HttpStatusCode member, so failures stand apart from 200 OK.
        /// </summary>
        private const HttpStatusCode TestConfigFailureStatusCode = (HttpStatusCode)566;

        /// <summary>
        /// Checks the SEE root in four steps: the key is in config, the directory exists, a
        /// write/read/delete round trip works, and the layout passes SEERootDirHelper. Example: a
        /// configured path that does not exist yields two entries, 001 SUCCESS and 005 FAIL, under
        /// the failure status.
        /// </summary>
        public HttpResponseMessage ValidateSEERoot()
        {
            Trace.LogEnter("TestHelper", "ValidateSEERoot");
            List<TestResult> steps = new();

            // Step 1 -------------------------------------------------------------
            // Check if we have a SEERoot in the config file
            if (!System.Configuration.ConfigurationManager.AppSettings.AllKeys.Contains(SEERoot))
            {
                // A missing key stops the check here, so the response carries only this FAIL
                // entry.
                steps.Add(new TestResult {
                    StepID = StepIDSEERootFoundInConfig,
                    StepResult = StepResultFailure,
                    StepDescription = Properties.Resources.StepIDSEERootFoundInConfigFailureDescription});
                return GetFailureResponse(steps);
            }
            {
                // This bare block runs only because the failure branch above returned; the same
                // shape follows every step.
                steps.Add(new TestResult {
                    StepID = StepIDSEERootFoundInConfig,
                    StepResult = StepResultSuccess,
                    StepDescription = Properties.Resources.StepIDSEERootFoundInConfigSuccessDescription});
            }

            // The value is not checked for emptiness; an empty path fails the next step, because
            // Directory.Exists returns false for it.
            string seeRoot = ConfigurationManager.AppSettings[SEERoot];
 
            // Step 2 -------------------------------------------------------------
            // Check if our SEERoot exists
            if (!Directory.Exists(seeRoot))
            {
                steps.Add(new TestResult {
                    StepID = StepIDSEERootExists,
                    StepResult = StepResultFailure,
                    StepDescription = Properties.Resources.StepIDSEERootExistsFailureDescription});
                return GetFailureResponse(steps);
            }
            {
                // The success text includes the resolved path, so the caller can see which
                // directory was tested.
                steps.Add(new TestResult {
                    StepID = StepIDSEERootExists,
                    StepResult = StepResultSuccess,
                    StepDescription = string.Format(Properties.Resources.StepIDSEERootExistsSuccessDescription, seeRoot)});
            }

            // Step 3 -------------------------------------------------------------
            // Check R/W permissions
            string testFile = Path.Combine(seeRoot, "test.tmp");
            // The probe file test.tmp sits directly in the SEE root; its content is arbitrary and
            // is never compared after reading.
            string testContent = "egy aprocska kalapocska, benne csacska macska mocska";
            try
            {
                // Write, read back and delete must all succeed; an exception from any of the three
                // lands in the catch and marks the root as not writable.
                File.WriteAllText(testFile, testContent);
                _ = File.ReadAllText(testFile);
                File.Delete(testFile);
            }
            catch
            {
                steps.Add(new TestResult {
                    StepID = StepIDSEERootWritable,
                    StepResult = StepResultFailure,
                    StepDescription = Properties.Resources.StepIDSEERootWritableFailureDescription});
                return GetFailureResponse(steps);
            }
            {
                steps.Add(new TestResult {
                    StepID = StepIDSEERootWritable,
                    StepResult = StepResultSuccess,
                    StepDescription = Properties.Resources.StepIDSEERootWritableSuccessDescription});
            }

            // Step 4 -------------------------------------------------------------
            // Check whether SEERootDirStructure exists and complies with expectations
            try
            {
                // Layout validation reports problems by throwing; the exception message is put
                // into the failure description, so the response says what is wrong.
                SEERootDirHelper seeRootDirHelper = new SEERootDirHelper();
                seeRootDirHelper.ValidateSEERootDirectoryElement(seeRoot, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 3);
            }
            catch (Exception ex)
            {
                steps.Add(new TestResult {
                    StepID = StepIDSEERootStructureCorrect,
                    StepResult = StepResultFailure,
                    StepDescription = string.Format(Properties.Resources.StepIDSEERootStructureCorrectFailureDescription, ex.Message)});
                return GetFailureResponse(steps);
            }
            {
                steps.Add(new TestResult {
                    StepID = StepIDSEERootStructureCorrect,
                    StepResult = StepResultSuccess,
                    StepDescription = Properties.Resources.StepIDSEERootStructureCorrectSuccessDescription});
            }

            HttpResponseMessage response = CreateResponseForRequest(HttpStatusCode.OK, steps);
            response.ReasonPhrase = Properties.Resources.TestConfigSuccessReason;
            return response;
        }

        /// <summary>
        /// Checks the master data database in three steps: the connection parameters build, a
        /// context can be created, and the master data set can be queried. It uses the same
        /// early-return rule as ValidateSEERoot.
        /// </summary>
        public HttpResponseMessage ValidateMasterDataSettings()
        {
            Trace.LogEnter("TestHelper", "ValidateMasterDataSettings");
            List<TestResult> steps = new();

            // Step 1 -------------------------------------------------------------
            // Check connection params
            try
            {
                MasterDataConnectionManager mdcm = new();
                // The built string is discarded; the step passes if building it does not throw.
                mdcm.BuildConnectionString();
            }
            catch (Exception ex)
            {
                steps.Add(new TestResult {
                    StepID = StepIDMasterDataDBSettingsFoundInConfig,
                    StepResult = StepResultFailure,
                    StepDescription = string.Format(Properties.Resources.StepIDMasterDataDBSettingsFoundInConfigFailureDescription, ex.Message)});
                return GetFailureResponse(steps);
            }
            {
                steps.Add(new TestResult {
                    StepID = StepIDMasterDataDBSettingsFoundInConfig,
                    StepResult = StepResultSuccess,
                    StepDescription = Properties.Resources.StepIDMasterDataDBSettingsFoundInConfigSuccessDescription});
            }

            // Step 2 -------------------------------------------------------------
            // Check connection
            try {
                // Connection success is recorded as soon as CreateContext returns; the using block
                // disposes the context on every exit, including the early return from the read
                // step.
                using (var mdc = new MasterDataConnectionManager().CreateContext()) {
                    steps.Add(new TestResult {
                        StepID = StepIDMasterDataDBConnection,
                        StepResult = StepResultSuccess,
                        StepDescription = Properties.Resources.StepIDMasterDataDBConnectionSuccessDescription
                    });

                    // Step 3 -------------------------------------------------------------
                    // Check if we can read
                    try {
                        // Take(0) asks for no rows, so this step tests that the query runs, not
                        // that the set holds data.
                        _ = mdc.MasterDataItemsForSpeechExecEnterprise.Take(0).ToList();
                        steps.Add(new TestResult {
                            StepID = StepIDMasterDataDBReadable,
                            StepResult = StepResultSuccess,
                            StepDescription = Properties.Resources.StepIDMasterDataDBReadableSuccessDescription
                        });
                    }
                    catch (Exception ex) {
                        // This inner handler catches query errors, so they are reported as a read
                        // failure and not as a connection failure.
                        steps.Add(new TestResult {
                            StepID = StepIDMasterDataDBReadable,
                            StepResult = StepResultFailure,
                            StepDescription = string.Format(Properties.Resources.StepIDMasterDataDBReadableFailureDescription, ex.Message)});
                        return GetFailureResponse(steps);
                    }
                }
            }
            catch (Exception ex) {
                // Reached when creating the context throws, or when disposing it throws; in the
                // second case the list already holds a connection SUCCESS entry before this FAIL.
                steps.Add(new TestResult {
                    StepID = StepIDMasterDataDBConnection,
                    StepResult = StepResultFailure,
                    StepDescription = string.Format(Properties.Resources.StepIDMasterDataDBConnectionFailureDescription, ex.Message)});
                return GetFailureResponse(steps);
            }

            HttpResponseMessage response = CreateResponseForRequest(HttpStatusCode.OK, steps);
            response.ReasonPhrase = Properties.Resources.TestConfigSuccessReason;
            return response;
        }

        /// <summary>
        /// Every failing step of both checks returns through here, with the custom status and the
        /// failure reason phrase.
        /// </summary>
        private HttpResponseMessage GetFailureResponse(List<TestResult> steps)
        {
            Trace.LogEnter("TestHelper", "GetFailureResponse");
            HttpResponseMessage response = CreateResponseForRequest(TestConfigFailureStatusCode, steps);
            response.ReasonPhrase = Properties.Resources.TestConfigFailureReason;
            return response;
        }

        /// <summary>
        /// The body is the steps list as indented JSON, sent with StringContent's default
        /// text/plain media type.
        /// </summary>
        private HttpResponseMessage CreateResponseForRequest(HttpStatusCode statusCode, List<TestResult> steps)
        {
            Trace.LogEnter("TestHelper", "CreateResponseForRequest", "statusCode: {0}", statusCode);
            return new HttpResponseMessage
            {
                StatusCode = statusCode,
                Content = new StringContent(JsonConvert.SerializeObject(steps, Formatting.Indented))
            };
        }
    }
}
