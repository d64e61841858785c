/*
 * Static WorkflowManager helpers that read and write a dictation's property record and decide when
 * its property dialog is shown. setDictationState checks that the file exists and can be opened
 * exclusively. It then loads the property object or takes the caller's, remaps the two queued
 * states by eligibility, optionally zeroes positions, saves, and returns the previous state and
 * last user. AddDictationToSpeechLiveServiceUploadQueue gives an eligible dictation a fresh id,
 * saves it, and posts a JSON description to the service's dictations endpoint.
 * updateXMLFromSoundFile refreshes the property file from the audio file and then stores the
 * creation time, stop position and recognition flags. needToDisplayDictPropDlg chooses a user
 * setting and falls back to hasUnfilledMandatoryProperty. displayDictPropDlg configures the shared
 * property UI and detaches its handlers afterwards.
 */
#region Using Directives

using System;
using System.IO;
using System.Net;
using System.Threading;
using Newtonsoft.Json;
using System.Windows.Forms;

using SpeechService.Common.Data;
using SpeechService.Common.Enums;
using SpeechService.Common.Helpers;
using SpeechService.Common.Exceptions;

using SpExec.Core.UI.Resources;
using SpeechExec.Recognition.UI.Common.Enums;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Workflow.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Recognition.RecognitionInformation;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.GroupSettings;

using DictationState = ValdeZa.SpeechExec.DictController.enDictationState;

#endregion

#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CS0168

namespace ValdeZa.SpeechExec.Worklist.Workflow
{
    public partial class WorkflowManager : DictationWorkflowBase
    {
        /// <summary>
        /// Returns a default SetDictationStateReturnValue whenever nothing is changed: state
        /// UNKNOWN, missing file without bThrowExceptions, or no exclusive access. Its old-state
        /// fields are filled only once exclusive access is confirmed, so callers can tell a no-op
        /// from a change.
        /// </summary>
        internal static SetDictationStateReturnValue setDictationState(string sDictFileSpec, DictController.IDictationProperty sourceDictPropObj,
                                              DictationState newState, bool bThrowExceptions, string sLastUserName, bool bResetDictPos)
        {
            Trace.LogEnter("WorkflowManager", "setDictationState", "{0}, {1}, {2}, {3}", new object[] { sDictFileSpec, bThrowExceptions, sLastUserName, bResetDictPos });
            // Filled by reference from CanAccessExclusively; only when it ends up true is the
            // property object read, changed or saved.
            bool lockFile = false;
            // Rejected before any file access, so UNKNOWN can never be written into a property
            // file, even when bThrowExceptions is true.
            if (newState == DictationState.UNKNOWN)
            {
                Trace.LogError("WorkflowManager.setDictationState: Dictation state cannot be set to UNKNOWN: " + sDictFileSpec, null);
                return new SetDictationStateReturnValue();
            }

            // Existence is checked before locking so a missing file gives ExFileNotFound, or a
            // quiet empty result, rather than an access error.
            if (DirectoryHelper.CommonFastFileExists(sDictFileSpec, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.FileExists))
            {
                try
                {
                    // A throw here with bThrowExceptions false is only logged, and the method goes
                    // on with whatever lockFile holds after the call.
                    DictContWrapper.DictFileMan.CanAccessExclusively(ref lockFile, sDictFileSpec);
                }
                catch (Exception ex)
                {
                    // The bare throw keeps the original exception and stack trace for the caller.
                    if (bThrowExceptions)
                        throw;
                    Trace.LogError(ex);
                }
            }
            else
            {
                if (bThrowExceptions)
                    throw new ExFileNotFound(sDictFileSpec, sDictFileSpec);
                else
                    return new SetDictationStateReturnValue();
            }

            // Created here so that every path below, including the early return for eligible
            // queued states, hands back the same object.
            SetDictationStateReturnValue returnValue = new SetDictationStateReturnValue();
            if (lockFile)
            {
                // A caller-supplied object is used as is, so any unsaved changes the caller made
                // to it are saved together with the new state.
                IDictationProperty dictProp = (sourceDictPropObj == null) ? DictContWrapper.getDictationPropertyObject(sDictFileSpec) : sourceDictPropObj;

                // Captured before anything is modified, so the returned values are the ones on
                // disk before this call.
                returnValue.OldDictationState = dictProp.State;
                returnValue.OldLastUserName = dictProp.LastUserName;

                //	SpeechLive: Change new state if necessary. Dictation state should not be changed if DictNotReady state is expected for SpeechLive recognition
                if ((newState == DictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION || newState == DictationState.QUEUED_FOR_TRANSCRIPTION_SERVICE) && Utilities.IsDictationEligibleForTSOrSpeechLiveSR(dictProp))
                {
                    //	When new state is DictECorrect or DictQP and dictation is eligible for SpeechLive recognition dictation should not be moved to that state
                    return returnValue;
                }
                else if ((newState == DictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION || newState == DictationState.QUEUED_FOR_TRANSCRIPTION_SERVICE))
                {
                    //	When Dictation is not eligible for SpeechLive recognition but state is set to DictECorrect or DictQP change state to Unprocessed.
                    //	In normal scenarios Dictation it should not reach this stage. 
                    //	For example if new dictation is created and UP service is down, Player will be launched in Author mode, User will start dictating and on stop dictation will be saved as Unprocessed.
                    newState = DictationState.TRANSCRIPTION_PENDING;
                }

                // Written only after the remap above; for example,
                // QUEUED_FOR_TRANSCRIPTION_SERVICE on a dictation that isn't eligible is stored as
                // TRANSCRIPTION_PENDING.
                dictProp.State = newState;
               
                // If state is changed to DictECorrect or DictQP this means that SpeechLive recognition needs to be used and type should be set appropriate
                if (newState == DictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION)
                {
                    dictProp.DictationType = DictationType.Dragon;
                }
                else if (newState == DictationState.QUEUED_FOR_TRANSCRIPTION_SERVICE)
                {
                    dictProp.DictationType = DictationType.Dragon;
                }

                // Zeroes all four positions together, so playback, transcription, recognition and
                // correction all restart from the beginning of the audio.
                if (bResetDictPos)
                {
                    dictProp.DictationPosition = 0;
                    dictProp.TranscriptionPosition = 0;
                    dictProp.RecognitionPosition = 0;
                    dictProp.CorrectionPosition = 0;
                }

                // Null keeps the stored last user; an empty string would overwrite it.
                if (sLastUserName != null)
                    dictProp.LastUserName = sLastUserName;

                try
                {
                    // A failed save is logged and the denial dialog is shown; it is not rethrown
                    // even when bThrowExceptions is true, and the returned old values still
                    // describe the state before the call.
                    dictProp.SaveDictationProperties();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    displayDictStateSettingIsDeniedDialog();
                }
            }

            // The caller compares OldDictationState with the requested state to see whether a
            // transition actually happened.
            return returnValue;
        }

        /// <summary>
        /// Called during closing dictation
        /// </summary>
        /// <param name="dictationFilePath">Main dictation file (.mp2 or .mp3)</param>
        internal static void AddDictationToSpeechLiveServiceUploadQueue(string dictationFilePath, DictationState newState, IDictationProperty dictProp)
        {
            // The guard below reads as (not queued for recognition and not queued for the
            // transcription service) or not eligible, because && binds tighter than ||. Only an
            // eligible dictation in one of the two queued states is uploaded.
            Trace.LogEnter("DictStateHelper", "AddDictationToSpeechLiveServiceUploadQueue", "dictationFilePath: {0}, newState: {1}", new object[] { dictationFilePath, newState });

            // Upload dictation to SpeechLive system (talking to SpeechLive WebApi component) only if Author has closed dictation either preparing it for Transcription (all procedures)
            // or dictation is unprepared (at the moment unprepared procedures are not supported by SpeechLive dictation system)
            // If dictation is stopped/finished for correction or ifs destination type is "Manual_to_folder" then dictation is not uploaded either. 
            if (newState != DictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION && newState != DictationState.QUEUED_FOR_TRANSCRIPTION_SERVICE ||
                !Utilities.IsDictationEligibleForTSOrSpeechLiveSR(dictProp))
            {
                // Nothing is changed on this path: no new id is assigned and no properties are
                // saved.
                return;
            }

            // Create or set new id for dictation and save it in properties.
            dictProp.DictationId = Guid.NewGuid().ToString();
            // The id saved here is the same one parsed back into DictationID in the request body,
            // so the service and the property file agree on it.
            dictProp.SaveDictationProperties(); // This is critical since there is potential action from SpeechLive service to overwrite dictionary file. This is made obligatory to get success message from the web service

            // Determine authentication method
            bool useWindowsUserForAuth = GroupSettingsManager.I.LoginSettings.LoginType == LoginTypeEnum.WindowsAuthentication;

            // TrimEnd drops every trailing slash, so a base ending in "api/" or "api//" both
            // become "api/dictations".
            string webApiUploadMethodUrl = UserSettController.QuickAccess.Ent_SpeechLiveServiceUrl.TrimEnd(new []{ '/' }) + "/dictations";

            // The arguments are, in order: the URL, a 30-second timeout, the auth flag, a callback
            // that fills the request, an exception callback, a success callback, and a predicate
            // naming which exceptions are passed on to higher levels.
            WebApiHelper.Post(webApiUploadMethodUrl,
                              30, // Timeout in seconds
                              useWindowsUserForAuth,
                              (request) =>
                              {
                                  // The body written below is serialized JSON, so the content type
                                  // must match.
                                  request.ContentType = "application/json";

                                  // Add optional basic auth credentials
                                  if (!useWindowsUserForAuth)
                                  {
                                      // Explicit credentials come from the current environment's
                                      // user name and password; with Windows authentication only
                                      // the flag passed to Post selects how the request
                                      // authenticates.
                                      request.Credentials =
                                          new NetworkCredential(SpeechExecEnvironment.I.UserName,
                                                                SpeechExecEnvironment.I.Password);
                                  }

                                  // RequestedState carries the enum's integer value.
                                  // LocalHashInBase64 hashes the sidecar file named by appending
                                  // ".xml" to the audio path, so "a.mp3" is hashed as "a.mp3.xml".
                                  var newSERequest = new NewSpeechServiceDictation()
                                  {
                                      DictationType = SpeechServiceDictationType.SELiveEnterprise, // Only one type supported at the moment
                                      ClientType = AppType.I.IsAuthor ? SpeechServiceClientType.SEEnterpriseDictate : SpeechServiceClientType.SEEnterpriseTranscribe,
                                      DictationReferenceType = SpeechServiceDictationReferenceType.LocalFile, // At the moment assume that node doesn't perform remote processing
                                      DictationUri = dictationFilePath,
                                      DictationID = Guid.Parse(dictProp.DictationId),
                                      RequestedState = (int)newState,
                                      LanguageCode6Char = dictProp.SELiveSpeechRecLanguageCode6Char,
                                      NumberOfSpeakers = (int)dictProp.NumberOfSpeakers,
                                      LocalHashInBase64 = Base64Helper.ToBase64(FileHelper.ComputeHash($@"{dictationFilePath}.xml"))
                                  };

                                  // The using block disposes the writer, which also releases the
                                  // request stream before the response is read.
                                  using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                                  {
                                      // The whole request object is serialized in a single
                                      // JsonConvert call, so any field added to
                                      // NewSpeechServiceDictation is sent automatically.
                                      string json = JsonConvert.SerializeObject(newSERequest);
                                      writer.Write(json);
                                      writer.Flush();
                                      writer.Close();
                                  }
                              },
                              (Exception ex) =>
                              {
                                  // Unhandled exception has been throw - decide what to* do depending on type of exception
                                  if (SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException(ex))
                                  {
                                      // A configuration error is reported to the user here as well
                                      // as logged, and the predicate passed as the last argument
                                      // lets it propagate further.
                                      Trace.LogError(ex);
                                      FormManager.MsgBoxError(CommonErrorStrings.ERROR_MESSAGE_SPEECHLIVE_SERVER_CONFIGURATION_INCORRECT);
                                  }
                                  else
                                  {
                                      // Every other failure is converted into a connection
                                      // exception carrying the URL.
                                      SpeechLiveServiceExceptionHelper.ThrowSpeechLiveServiceConnectionException(webApiUploadMethodUrl, ex);
                                  }
                              },
                              (response) => // On success
                              {
                                  // Only 200 counts as success; any other status, including other
                                  // 2xx codes such as 201, raises a connection exception.
                                  if(response.StatusCode != HttpStatusCode.OK)
                                  {
                                      throw new SpeechLiveServiceConnectionException(webApiUploadMethodUrl, response.StatusCode.ToString());
                                  }
                              },
                              SpeechLiveServiceExceptionHelper.IsSpeechLiveServiceConfigurationIncorrectException // Excepiton types which should be rethrown and handled on higher level
            );
        }

        /// <summary>
        /// Called when a recording/playing is stopping
        /// </summary>
        internal static void updateXMLFromSoundFile(string sXMLFile, string sAudioFile, bool bSetCreationTime, ValdeZa.SpeechExec.Worklist.Controllers.PlayRecResult playRecResult)
        {
            // Runs in two independent stages: first the XML is refreshed from the audio file if it
            // exists and is writable, then the audio file's property object is updated regardless
            // of how the first stage went.
            Trace.LogEnter("WorkflowManager", "updateXMLFromSoundFile", "{0}, {1}, {2}", new object[] { sXMLFile, sAudioFile, bSetCreationTime });

            Trace.Log("updateXMLFromSoundFile: update XML with new soundfile info");

            if (DirectoryHelper.CommonFastFileExists(sXMLFile, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.FileExists))
            {
                // A read-only XML file is logged and skipped, but the second stage below still
                // runs.
                if (DirectoryHelper.isFileReadOnly(sXMLFile))
                {
                    // This is possible when doctor uses dictation and then disables write access for speechexec
                    Trace.LogError("updateXMLFromSoundFile: Unable to update read-only file " + sXMLFile, null);
                }
                else
                {
                    try
                    {
                        // This refreshes the sound-file information in the XML before the property
                        // object is loaded below.
                        DictContWrapper.DictFileMan.UpdateDictationPropertiesWithSoundfileInformation(sXMLFile, sAudioFile);

                    }
                    catch (Exception ex)
                    {
                        // The failure is logged without the exception object; the method still
                        // continues to the second stage.
                        Trace.LogError("updateXMLFromSoundFile: Unable to update from audio file " + sAudioFile, null);
                        Trace.LogError(ex.Message, null);
                    }
                }
            }
            else
            {
                Trace.Log("updateXMLFromSoundFile: XML file doesn't exist");
            }

            // Looked up by the audio path, not the XML path; a null result skips every update
            // below.
            DictController.IDictationProperty dictPropObj = DictContWrapper.getDictationPropertyObject(sAudioFile);
            if (dictPropObj != null)
            {
                // Update the legacy headers with the XML data
                Trace.Log("updateXMLFromSoundFile: update the legacy headers with XML data");

                // Update file creation time such that it appears correct in explorer 
                // and remains correct if copied (copy actions don't preserve CreationTime)
                if (bSetCreationTime)
                {
                    // Now serves as the fallback when the file's creation time cannot be read.
                    System.DateTime dt = System.DateTime.Now;
                    try
                    {
                        // Any exception from GetCreationTime is swallowed, leaving dt as the
                        // current time.
                        dt = System.IO.File.GetCreationTime(sAudioFile);
                    }
                    catch
                    {
                    }

                    // Kept as a custom property so the value survives copies that reset the file
                    // system's own creation time.
                    dictPropObj.SetCustomProperty(CommonDeclarations.CREATION_DATE_TIME, dt);
                }

                if (playRecResult != null)
                {
                    // One stop position is stored depending on the mode: recording updates
                    // DictationPosition, playback updates TranscriptionPosition.
                    if (playRecResult.Recording)
                        dictPropObj.DictationPosition = playRecResult.FilePositionWhenStopped;
                    else
                        dictPropObj.TranscriptionPosition = playRecResult.FilePositionWhenStopped;
                }

                // Only sets the flags when they are not already set; an existing recognition
                // dictation is left unchanged.
                if (DragonHelper.IsDragonDictation(sAudioFile) && (!dictPropObj.IsSrDictation)) // additional check the audiofile, because for mp3 headers all dictations will be marked as SRDictations
                {
                    // DictationState can not be changed at this stage.
                    // Escpecially because this info has priority (Head is master, XML is slave) 
                    // and would thus override any changes done in XML.
                    dictPropObj.IsSrDictation = true;
                    dictPropObj.DictationType = ValdeZa.SpeechExec.DictController.DictationType.Dragon;
                }

                // save updated properties					
                dictPropObj.SaveDictationProperties();
                // Clearing the variable only drops this local reference.
                dictPropObj = null;
            }
            Trace.Log("updateXMLFromSoundFile END");
        }

        /// <summary>
        /// Has no null check: if no property object is returned, accessing .State throws, and the
        /// UNKNOWN initial value is never returned.
        /// </summary>
        private static DictationState getDictationState(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "getDictationState", "{0}", new object[] { sDictFileSpec });
            DictationState state = DictationState.UNKNOWN;

            state = DictContWrapper.getDictationPropertyObject(sDictFileSpec).State;

            return state;
        }

        /// <summary>
        /// Checks only properties that are mandatory for the current role and stops at the first
        /// unfilled one. It returns false when none are mandatory or the list is empty. The flag
        /// needs no reset per property because the loop breaks as soon as it becomes true.
        /// </summary>
        internal static bool hasUnfilledMandatoryProperty(IDictationProperty dictPropObj)
        {
            Trace.LogEnter("WorkflowManager", "hasUnfilledMandatoryProperty");
            object val = null;
            bool bHasUnfilledProperty = false;

            foreach (IDictationPropertyInformation dictPropInfo in DictContWrapper.AllDictPropInfos)
            {
                if ((dictPropInfo.RequiredByAuthor && RoleInfo.IsAuthor) ||
             (dictPropInfo.RequiredByTranscriptionist && RoleInfo.IsTranscriptionist))
                {
                    //	a mandatory property

                    val = null;
                    // Fills val by reference; a property with no value may leave val null, which
                    // the switch and catch below treat as unfilled.
                    dictPropObj.GetCustomProperty(dictPropInfo.PropertyIdentifier, true, ref val);

                    try
                    {
                        switch (dictPropInfo.Type)
                        {
                            case enBasicTypes.DATETIME:
                            // Both cases unbox val as DateTime; a value of another type throws and
                            // the catch below counts the property as unfilled.
                            case enBasicTypes.INTEGER:
                                //	a date/time/duration must be something else but MinValue
                                bHasUnfilledProperty = ((DateTime)val == DateTime.MinValue);
                                break;
                            case enBasicTypes.ENUM:
                                //	must have an assigned enum value
                                bHasUnfilledProperty = true;

                                // Convert.ToInt32 of null gives 0, so a missing value counts as
                                // filled only if some enum entry has the value 0.
                                int intVal = Convert.ToInt32(val);
                                foreach (IEnumDescription enumDescObj in dictPropInfo.EnumValues)
                                {
                                    if (enumDescObj.Value == intVal)
                                    {
                                        bHasUnfilledProperty = false;
                                        break;			//	found matching enum value ! 
                                    }
                                }
                                break;
                            case enBasicTypes.STRING:
                                // val as string is null for any non-string value, so null and
                                // non-string values both count as unfilled, as does "".
                                if (String.IsNullOrEmpty(val as string))
                                    bHasUnfilledProperty = true;
                                else if (val is int && (int)val == 0)
                                    bHasUnfilledProperty = true;
                                break;
                            case enBasicTypes.FLOAT:
                                //	shouldn't be null
                                bHasUnfilledProperty = (val == null);
                                break;
                            default:
                                // Other types fall back to the string test.
                                bHasUnfilledProperty = String.IsNullOrEmpty(val as string);
                                break;
                        }
                    }
                    catch	//	can get conversion exception e.g. for val == null)
                    {
                        // Any exception from a cast or conversion marks the property unfilled, so
                        // a bad value forces the dialog.
                        bHasUnfilledProperty = true;
                    }
                }
                if (bHasUnfilledProperty)
                    break;		//	stop search, since we've already found an unfilled property

            }

            // True means at least one mandatory property for the current role is unfilled.
            return bHasUnfilledProperty;
        }


        /// <summary>
        /// Maps the direction (dictating or transcribing), the next state and the recognition flag
        /// to one boolean user setting. If no setting applies or it is off, the dialog is still
        /// forced when a mandatory property is unfilled. For example, an author finishing to
        /// TRANSCRIPTION_PENDING uses the finish-dictation setting.
        /// </summary>
        internal static bool needToDisplayDictPropDlg(DictController.IDictationProperty dictPropObj, bool bNew,
                                                      bool bDictating,
                                                      DictationState nextDictState)
        {
            Trace.LogEnter("WorkflowManager", "needToDisplayDictPropDlg", "{0}, {1}", new object[] { bNew, bDictating });
            //	default value (compatibility for setting type)
            SettingID settingID = null;
            bool bNeedDispDlg = false;
            if (bDictating)
            {
                // A next state of value 0 selects the before-dictation settings, split between new
                // and existing dictations by bNew.
                if (nextDictState == 0)
                    settingID = ((bNew)
                                     ? SettingIDs.Dict_DispDictPropDialogBeforeNewDictAuth
                                     : SettingIDs.Dict_DispDictPropDialogBeforeEditDictAuth);
                else if (nextDictState == DictationState.DICTATION_SUSPENDED)
                    settingID = SettingIDs.Dict_DispDictPropDialogWhenSuspendDictAuth;
                else if (nextDictState == DictationState.TRANSCRIPTION_PENDING)
                    settingID = SettingIDs.Dict_DispDictPropDialogWhenFinishDictAuth;
                else if (dictPropObj.IsSrDictation &&
                         (nextDictState == DictationState.TRANSCRIPTION_FINISHED ||
                          nextDictState == DictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION))
                    settingID = SettingIDs.Dict_DispDictPropDialogWhenFinishDictAuth;
            }
            else
            {
                // For recognition dictations, the correction states use the same settings as the
                // matching transcription states.
                if (nextDictState == DictationState.TRANSCRIPTION_INPROGRESS ||
                    (dictPropObj.IsSrDictation &&
                     nextDictState == DictationState.CORRECTION_INPROGRESS))
                    settingID = SettingIDs.Dict_DispDictPropDialogBeforeStartTran;
                else if (nextDictState == DictationState.TRANSCRIPTION_SUSPENDED ||
                         (dictPropObj.IsSrDictation && (nextDictState == DictationState.CORRECTION_SUSPENDED)))
                    settingID = SettingIDs.Dict_DispDictPropDialogAtSuspendTran;
                else if (nextDictState == DictationState.TRANSCRIPTION_FINISHED)
                    settingID = SettingIDs.Dict_DispDictPropDialogAtFinishTran;
            }

            if (settingID != null)
            {
                // A missing setting item leaves bNeedDispDlg false, so only the mandatory-property
                // check below decides.
                BoolSettingItem bsi = UserSettController.I.getBoolItem(settingID);
                if (bsi != null)
                {
                    bNeedDispDlg = bsi.BoolValue;
                }
            }

            // The dialog is shown when the setting is on or a mandatory property is missing; the
            // mandatory check runs only when the setting did not already decide.
            if (bNeedDispDlg == false)
            {
                if (dictPropObj != null)
                {
                    bNeedDispDlg = WorkflowManager.hasUnfilledMandatoryProperty(dictPropObj);
                }
            }

            return bNeedDispDlg;
        }

        /// <summary>
        /// Configures the shared DictPropUI instance for this file, shows it, and always removes
        /// the handlers it attached, even when showing throws.
        /// </summary>
        internal static void displayDictPropDlg(string sFile, DictPropUI.DictPropDialogButtonPressedEventHandler closeDialogEventHandler, bool bShowWelcomeHelp = false, string sOKButtonCaption = null)
        {
            Trace.LogEnter("WorkflowManager", "displayDictPropDlg", "{0}, {1}, {2}", new object[] { sFile, bShowWelcomeHelp, sOKButtonCaption });

            // The dialog is locked if the dictation is read-only or its properties are not
            // editable by the current user.
            bool bIsDictReadOnly = isDictationReadOnly(sFile) || !(DictContWrapper.isDictPropEditableByUser(sFile));

            ValdeZa.SpeechExec.UICommon.UserSettings.HiddenDictPropertiesInfo hidePropertiesInfo;
            // The hidden-ID list comes from the user setting; when it is null, the locally stored
            // list for the current role is used instead.
            hidePropertiesInfo = new ValdeZa.SpeechExec.UICommon.UserSettings.HiddenDictPropertiesInfo(UserSettController.QuickAccess.Dict_HiddenDictPropIDs);
            //	defaults don't make sense here... if null, then use the user's hide-prop info:
            if (hidePropertiesInfo.HiddenPropertyIDs == null)
                hidePropertiesInfo = ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.loadHiddenDictationPropertiesInfo(RoleInfo.UserRoleAsInt);

            DictContWrapper.DictPropUI.Role = RoleInfo.UserRole;
            DictContWrapper.DictPropUI.AllowedDictPropIDs = null;
            DictContWrapper.DictPropUI.ShowAsLocked = bIsDictReadOnly;
            DictContWrapper.DictPropUI.ShowAuthorAsLocked = UserSettController.QuickAccess.WL_ProhibitToModifyAllFile;
            // The main document file name is shown only when "MainDocumentFileName" is not in the
            // hidden list.
            DictContWrapper.DictPropUI.PrepareDialogBox(new string[] { sFile }, (!hidePropertiesInfo.HiddenPropertyIDs.Contains("MainDocumentFileName")), true);

            // Recognition details are read from the SRInformation field; when they deserialize to
            // an object, they appear on a separate recognition tab.
            var recoProps = RecognitionProperties.DeSerialize(DictContWrapper.DictPropUI.getDictationPropertyObject(sFile, true).SRInformation);
            if (recoProps != null)
            {
                DictContWrapper.DictPropUI.AddDictationPropertiesToNamedTab(ValdeZa.SpeechExec.Recognition.Resources.Strings.RECOGNITION_TABNAME,
                    recoProps.GetRecognitionPropertiesNames(), recoProps.GetRecognitionPropertiesValues());
            }
            if (hidePropertiesInfo != null)
                DictContWrapper.DictPropUI.HiddenPropertyIDs = hidePropertiesInfo.HiddenPropertyIDs;

            // The same parser is reused for the order setting, and its HiddenPropertyIDs list is
            // applied as the property order, not as hidden IDs.
            hidePropertiesInfo = new ValdeZa.SpeechExec.UICommon.UserSettings.HiddenDictPropertiesInfo(UserSettController.QuickAccess.Dict_DictPropsOrder);
            if (hidePropertiesInfo != null && hidePropertiesInfo.HiddenPropertyIDs != null)
                DictContWrapper.DictPropUI.PropertiesOrder = hidePropertiesInfo.HiddenPropertyIDs;

            // Handlers are attached to a shared instance, so they must be removed in the finally
            // block or they would accumulate across calls.
            if (closeDialogEventHandler != null)
                DictContWrapper.DictPropUI.CloseDialogBox += new ValdeZa.SpeechExec.DictPropUI.DictPropDialogButtonPressedEventHandler(closeDialogEventHandler);

            DictContWrapper.DictPropUI.EditDictationPropertiesVisibilityAndOrder +=
                new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.
                    EditDictationPropertiesVisibilityAndOrderEventHandler(ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder);
            try
            {
                if (sOKButtonCaption != null)
                    DictContWrapper.DictPropUI.OKButtonCaption = sOKButtonCaption;
                DictContWrapper.DictPropUI.ShowWelcomeHelp = bShowWelcomeHelp;

                // The owner is the top-most form, and the player always-on-top setting is passed
                // along.
                DictContWrapper.DictPropUI.ShowDialogBox(FormManager.I.TopMostForm, UserSettController.QuickAccess.PR_PlayerAlwaysOnTop);
            }
            finally
            {
                if (closeDialogEventHandler != null)
                {
                    try
                    {
                        // Removal works with a new delegate instance because delegates with the
                        // same target and method compare equal.
                        DictContWrapper.DictPropUI.CloseDialogBox -=
                            new ValdeZa.SpeechExec.DictPropUI.DictPropDialogButtonPressedEventHandler(
                                closeDialogEventHandler);
                    }
                    catch
                    {
                    }
                }

                try
                {
                    // Also removed in its own try, so a failure to remove one handler does not
                    // prevent removing the other.
                    DictContWrapper.DictPropUI.EditDictationPropertiesVisibilityAndOrder -=
                        new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.
                            EditDictationPropertiesVisibilityAndOrderEventHandler(ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder);
                }
                catch
                {
                }
            }
        }

        internal static void displayTempFolderNotAvailableError(string sTempFolder)
        {
            Trace.LogEnter("WorkflowManager", "displayTempFolderNotAvailableError", "{0}", new object[] { sTempFolder });
            // Shows a warning box with the unavailable folder path, owned by the top-most form.
            System.Windows.Forms.MessageBox.Show(FormManager.I.TopMostForm,
                                                 string.Format(WLStrings.MESSAGE_ERROR_TEMP_FOLDER_X_UNAVAILABLE_FOR_NEW_DICTATION, sTempFolder),
                                                 SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                                                 System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Warning);
        }

        internal static int DisplayCancelConfirmationDialog(bool closeTitle, bool isOnline = false)
        {
            Trace.LogEnter("WorkflowManager", "DisplayCancelConfirmationDialog", "{0}, {1}", new object[] { closeTitle, isOnline });
            // Delegates to _refactoredInstance and returns its integer result unchanged; isOnline
            // selects EditorType.DictationEditor, otherwise EditorType.Undefined.
            return _refactoredInstance
                .DisplayCancelConfirmation(closeTitle, isOnline ? EditorType.DictationEditor : EditorType.Undefined);
        }
    }
}
