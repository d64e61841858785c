/*
 * Decides whether a dictation queued for transcription or speech recognition should be posted to
 * the configured speech service, and posts it as JSON. A single shared instance is made in the
 * static constructor and reached through I. SendDictationToUploadQueueIfNeeded filters on the
 * dictation's state, loads the user's settings, and calls AddDictationToSpeechServiceUploadQueue.
 * If the post throws, it logs the error, reloads the dictation's properties through
 * DictationController.I, sets them to TRANSCRIPTION_PENDING and saves them, so the dictation
 * leaves the queued state instead of waiting on a request that failed.
 */
using System;
using System.IO;
using System.Net;
using EMS.Impl.Helpers;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using SpeechService.Common.Data;
using SpeechService.Common.Enums;
using SpeechService.Common.Helpers;
using DictationProperty = ValdeZa.SpeechExec.DictController.DictationProperty;
using Enterprise.ServiceCommon.Data;
using ValdeZa.SpeechExec.DictController;
using Newtonsoft.Json;

namespace EMS.Impl.Controllers
{
    public class SpeechServiceController
    {
        private static SpeechServiceController _Instance;

        static SpeechServiceController()
        {
            if (_Instance == null)
                _Instance = new SpeechServiceController();
        }

        public static SpeechServiceController I => _Instance;

        public SpeechServiceSettings GetSpeechServiceSettings(string userName)
        {
            Trace.LogEnter(nameof(SpeechServiceController), nameof(GetSpeechServiceSettings));

            // A new retriever is built on each call from the SEE root configuration, so settings
            // are read fresh every time and not cached in this class.
            EMSSEERootSettingsRetriever settingsRetriever = new EMSSEERootSettingsRetriever(
                ConfigurationHelper.BuildWithDefaultTimeout().SEERoot, userName);

            // Settings are always requested for the Author role, whatever role the user may have
            // elsewhere.
            return settingsRetriever.GetSpeechServiceSettings(userName, enWorklistUserRoleEnum.Author);
        }

        public void SendDictationToUploadQueueIfNeeded(Guid dictationID,
            IDictationProperty dictProp, string userName, string password,
            string dictationXmlFilePath, byte[] xmlFileHash)
        {
            Trace.LogEnter(nameof(SpeechServiceController), nameof(SendDictationToUploadQueueIfNeeded));

            // Only the two queued states go on; any other state returns before settings are read,
            // so no configuration access happens for ordinary dictations.
            if (dictProp.State != enDictationState.QUEUED_FOR_TRANSCRIPTION_SERVICE &&
                dictProp.State != enDictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION)
                return;

            SpeechServiceSettings settings = GetSpeechServiceSettings(userName);

            if (settings.IsSpeechServiceEnabled)
            {
                // Both the service switch and the feature switch that matches the state must be
                // on: a dictation in QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION with IsSREnabled
                // false is not posted, and its state is left unchanged.
                if (dictProp.State == enDictationState.QUEUED_FOR_TRANSCRIPTION_SERVICE && settings.IsTSEnabled ||
                    dictProp.State == enDictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION && settings.IsSREnabled)
                {
                    try
                    {
                        string dictationFilePath = DirectoryHelper.getFullFileNameWithoutExtension(dictationXmlFilePath);
                        AddDictationToSpeechServiceUploadQueue(settings.SpeechServiceUrl,
                            settings.IsMultiSpeakerTSEnabled, dictationID, dictProp, userName, password,
                            dictationFilePath, xmlFileHash.ToBase64());
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);

                        // Properties are read again from the XML file rather than reusing the
                        // passed object, so the revert is applied to what is on disk; the
                        // exception is logged and not rethrown.
                        dictProp = DictationController.I.GetDictationProperty(dictationXmlFilePath);
                        dictProp.State = enDictationState.TRANSCRIPTION_PENDING; // revert the state when error occurs adding dict to upload queue
                        dictProp.SaveDictationProperties();
                    }
                }
            }
        }

        private void AddDictationToSpeechServiceUploadQueue(string speechServiceUrl,
            bool isMultiSpeakerTSEnabled, Guid dictationID, IDictationProperty dictProp,
            string userName, string password, string dictationFilePath,
            string xmlFileHashInBase64)
        {
            Trace.LogEnter(nameof(SpeechServiceController), nameof(AddDictationToSpeechServiceUploadQueue),
                "speechServiceUrl: {0}, dictationFilePath: {1}", speechServiceUrl, dictationFilePath);

            // TrimEnd drops every trailing slash, so a base URL written with or without a final
            // "/" gives the same ".../dictations" endpoint.
            string endpoint = speechServiceUrl.TrimEnd(new[] { '/' }) + "/dictations";

            // The first callback builds and writes the request body; the response callback treats
            // any status other than 200 OK, including other 2xx codes, as failure by throwing.
            WebApiHelper.Post(endpoint, 30, true,
                request =>
                {
                    request.ContentType = "application/json";
                    request.Credentials = new NetworkCredential(userName, password);

                    // NumberOfSpeakers is forced to 1 when multi-speaker transcription is off,
                    // whatever the dictation holds; RequestedState carries the dictation's state
                    // as its integer value.
                    NewSpeechServiceDictation newSpeechServiceDictation = new NewSpeechServiceDictation
                    {
                        DictationType = SpeechServiceDictationType.SELiveEnterprise,
                        ClientType = SpeechServiceClientType.SEEMobileService,
                        DictationReferenceType = SpeechServiceDictationReferenceType.LocalFile,
                        DictationUri = dictationFilePath,
                        DictationID = dictationID,
                        // Remote clients always use DictationControllers to modify the dictation properties
                        // therefore RequestedState is always DictationController based
                        RequestedState = (int)dictProp.State,
                        LanguageCode6Char = dictProp.SELiveSpeechRecLanguageCode6Char,
                        NumberOfSpeakers = isMultiSpeakerTSEnabled ? (int)dictProp.NumberOfSpeakers : 1,
                        LocalHashInBase64 = xmlFileHashInBase64
                    };

                    // Disposing the writer also disposes the request stream, so the body is
                    // complete once this block ends.
                    using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                    {
                        string requestString = JsonConvert.SerializeObject(newSpeechServiceDictation);

                        writer.Write(requestString);
                        writer.Flush();
                        writer.Close();
                    }
                },
                null,
                response =>
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(
                            $"Failed to add dictation to the SpeechLive service upload queue. Response status code: {response.StatusCode}");
                    }
                },
                SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException);
        }
    }
}
