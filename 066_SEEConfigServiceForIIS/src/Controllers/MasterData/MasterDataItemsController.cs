/*
 * Answers a GET with an id by looking up one master-data item, and always replies HTTP 200 with an
 * indented JSON MasterDataResponse whose status says whether the lookup worked. AfterGet opens a
 * database context, queries the item and sends each outcome to one of two builders.
 * CreateMasterDataResponse converts the row into a record with status OK.
 * CreateMasterDataErrorResponse creates an incident number, logs it with the status and carries it
 * in the response. Both end in CreateMasterDataResponseInner, the single place where the body is
 * serialized.
 */
using Enterprise.ServiceCommon.MasterData;
using Newtonsoft.Json;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Utility;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace SEEConfigServiceForIIS.Controllers.MasterData
{
    public class MasterDataItemsController : ConfigServiceControllerBase
    {
        public MasterDataItemsController()
        {
            _AllowedHTTPMethods.Add(HttpMethod.Get);
        }

        protected override HttpResponseMessage AfterGet(string id)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("MasterDataItemsController", "AfterGet");

            try
            {
                // The using block disposes the context on every return path, including the early
                // error returns below.
                using (SEEConfigServiceForIIS.MasterData.Model.MasterDataDatabase db = new SEEConfigServiceForIIS.MasterData.MasterDataConnectionManager().CreateContext())
                {
                    // Failures while querying are reported as DatabaseGeneralError; failures
                    // opening or disposing the context fall to the outer catch as GeneralError.
                    try
                    {
                        // Take(2) is enough to tell none, one and several apart without loading
                        // every duplicate: five rows with the same ID fetch two, Count is 2, and
                        // the multiple-records error is returned.
                        var data = db.MasterDataItemsForSpeechExecEnterprise.Where(x => x.ID == id).Take(2).ToList();
                        if ((data == null) || (data.Count == 0))
                        {
                            // No record was found with the provided ID
                            return CreateMasterDataErrorResponse(MasterDataQueryStatus.ErrorRecordNotFound);
                        }
                        else if (data.Count > 1)
                        {
                            // Multiple records were found with the same ID
                            return CreateMasterDataErrorResponse(MasterDataQueryStatus.ErrorMultipleRecordsFound);
                        }
                        else
                        {
                            // Valid data
                            return CreateMasterDataResponse(data[0]);
                        }
                    }
                    catch (Exception e)
                    {
                        // General SQL error
                        return CreateMasterDataErrorResponse(MasterDataQueryStatus.DatabaseGeneralError, e.Message, e);
                    }
                }
            }
            catch (Exception e2)
            {
                // Generic Error
                return CreateMasterDataErrorResponse(MasterDataQueryStatus.GeneralError, e2.Message, e2);
            }
        }

        private HttpResponseMessage CreateMasterDataResponse(SEEConfigServiceForIIS.MasterData.Model.MasterDataItemsForSpeechExecEnterprise data, string additionalInfo = "")
        {
            ValdeZa.SpeechExec.Trace.LogEnter("MasterDataItemsController", "CreateMasterDataResponse");

            var masterDataRecord = data.GetMasterDataRecord();
            var masterDataResponse = new MasterDataResponse(MasterDataQueryStatus.OK, additionalInfo, masterDataRecord);
            return CreateMasterDataResponseInner(masterDataResponse);
        }

        private HttpResponseMessage CreateMasterDataErrorResponse(MasterDataQueryStatus status, string additionalInfo = "", Exception ex = null)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("MasterDataItemsController", "CreateMasterDataErrorResponse");

            MasterDataResponse masterDataResponse = null;

            string incidentNumber = IncidentHelper.CreateIncidentNumber();

            // Without an exception the extra info goes into the log line; with one, the exception
            // is logged after the status and incident number instead.
            if (ex == null)
            {
                ValdeZa.SpeechExec.Trace.LogError(string.Format("Error: {0} Incident number: {1} - {2}", status.ToString(), incidentNumber, additionalInfo));
            }
            else
            {
                ValdeZa.SpeechExec.Trace.LogError(string.Format("Error: {0} Incident number: {1}", status.ToString(), incidentNumber), ex);
            }

            masterDataResponse = new MasterDataResponse(status, additionalInfo, null);
            masterDataResponse.IncidentNumber = incidentNumber;

            return CreateMasterDataResponseInner(masterDataResponse);
        }

        private HttpResponseMessage CreateMasterDataResponseInner(MasterDataResponse masterDataResponse)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("MasterDataItemsController", "CreateMasterDataResponseInner");

            // Errors also use status 200, so clients must read the status in the JSON body, not
            // the HTTP code.
            var httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
            httpResponseMessage.Content = new StringContent(JsonConvert.SerializeObject(masterDataResponse, Formatting.Indented));
            return httpResponseMessage;
        }
    }
}
