/*
 * Carries out the single steps of offline vocabulary extension and acoustic adaptation for a
 * profile in the shared Dragon wrapper. It collects dictation file paths from an AdaptationManager
 * and checks each dictation's properties for suitability. It reads the attached RTF document as
 * plain text, prepares temp files and audio conversion, and updates or deletes the dictation once
 * a step is done. Rejected dictations raise AdaptationDictationSkippedException, which carries a
 * log message and a localized message naming only the file. Calls into Dragon run on the UI thread
 * through invokeForm.Invoke. Vocabulary extension must come before acoustic adaptation, because
 * the acoustic check requires the WordAnalyzingDone flag that the offline post-extension step
 * sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;
using ValdeZa.SpeechExec.Recognition.Data;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using ValdeZa.SpeechExec.Recognition.RecognitionInformation;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation.EventHandling;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    public class AdaptationPerformerHelper
    {
        /// <summary>
        /// Only traces construction; the class keeps no fields, so every method works on its
        /// arguments, SingletonManager.DragonWrapper or instances from ObjectFactory.
        /// </summary>
        public AdaptationPerformerHelper()
        {
            Trace.LogEnter("AdaptationPerformerHelper", "AdaptationPerformerHelper");
        }

        /// <summary>
        /// A null pinger is rejected just like one that is not using the threading timer, so
        /// callers must pass a configured pinger before adaptation starts.
        /// </summary>
        public virtual void CheckPinger(DragonPinger dragonPinger)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CheckPinger");
            if (dragonPinger == null || !dragonPinger.IsThreadingTimerUsed)
            {
                throw new Exception("Developer error: Threading Timer has to be used during adaptation!");
            }
        }

        /// <summary>
        /// Loads the file into a throwaway RichTextBox and returns its Text, so all RTF formatting
        /// is removed and only the visible characters remain; the control is disposed by the using
        /// block, and any load error propagates to the caller.
        /// </summary>
        public virtual string GetTextContentOfRtfFile(string rtfFilePath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "GetTextContentOfRtfFile", "{0}", rtfFilePath);
            using (RichTextBox rtfTextBox = new RichTextBox())
            {
                rtfTextBox.LoadFile(rtfFilePath);
                return rtfTextBox.Text;
            }
        }

        /// <summary>
        /// Asks the manager for dictations in the given mode and maps them to file paths in the
        /// same order; only an inaccessible adaptation folder is caught here, and any other
        /// exception goes to the caller.
        /// </summary>
        private string[] CollectDictationForAdaptation(AdaptationManager adaptationManager, AdaptationMode adaptationMode,
                                                       Form invokeForm)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CollectDictationForAdaptation");
            AdaptationInformation[] dictationInformationForAdaptation = null;
            try
            {
                dictationInformationForAdaptation =
                    adaptationManager.GetDictationsForAdaptation(adaptationMode, true
                                                                   , invokeForm, null);
            }
            catch (AdaptationFolderPathAccessibleException)
            {
                // The failure is reported to progress listeners as an error state instead of being
                // rethrown; the result stays null, so the method then returns an empty array.
                DictCollectProgressEventArgs eventArgs = new DictCollectProgressEventArgs(Strings.ADAPTATION_DICTATION_COLLECT_FAILED_FOLDER_UNAVAILABLE, AdaptationOperationState.Error);
                adaptationManager.RaiseGetDictationProgressEvent(eventArgs);
            }
            
            // A null result and a zero-length result both give an empty array, so callers can loop
            // without a null check; for example, three entries give three paths at indexes 0 to 2.
            if (dictationInformationForAdaptation != null && dictationInformationForAdaptation.Length > 0)
            {
                string[] dictationFilePaths = new string[dictationInformationForAdaptation.Length];
                for (int i = 0; i < dictationInformationForAdaptation.Length; i++)
                    dictationFilePaths[i] = dictationInformationForAdaptation[i].FilePath;
                return dictationFilePaths;
            }
            return new string[0];
        }

        /// <summary>
        /// Returns true as soon as there is any unknown word, or as soon as any dictation
        /// property's SRInformation deserializes to DragonRecognitionProperties marked as online
        /// recognition; otherwise false. Each entry is expected to deserialize to that type.
        /// Example: no unknown words and properties [offline, online] returns true on the second
        /// pass of the loop.
        /// </summary>
        public bool IsVocabularyExtensionNeeded(VocabularyExtensionData data)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "IsVocabularyExtensionNeeded");
            if ((data.UnknownWords != null)
                    && (data.UnknownWords.Length > 0))
            {
                return true;
            }
            if ((data.DictationProperties != null)
                    && (data.DictationProperties.Length > 0))
            {
                foreach (var temp in data.DictationProperties)
                {
                    DragonRecognitionProperties properties = RecognitionProperties.DeSerialize((temp as IDictationProperty).SRInformation) as DragonRecognitionProperties;
                    bool onlineRecognitionProperty = (properties).IsOnlineRecognition;
                    if (onlineRecognitionProperty)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Has a side effect: it assigns the profile to the wrapper before asking whether the used
        /// profile changed, so the wrapper records the profile even when the caller then decides
        /// not to open it.
        /// </summary>
        public virtual bool IsOpenDragonProfileNeeded(DragonProfile profile)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "IsOpenDragonProfileNeeded");
            SingletonManager.DragonWrapper.UsedDragonProfile = profile;
            return SingletonManager.DragonWrapper.IsUsedDragonProfileChanged;
        }

        public virtual void OpenDragonProfile(DragonProfile profile)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "OpenDragonProfile");
            // Opening is handed to a DragonProfileOpenHelper obtained from ObjectFactory; this
            // class does not check the result.
            DragonProfileOpenHelper dpOpenHelper = ObjectFactory.GetInstance<DragonProfileOpenHelper>(true);
            dpOpenHelper.OpenDragonProfile(profile);
        }

        public virtual void SaveCurrentDragonProfile()
        {
            Trace.LogEnter("AdaptationPerformerHelper", "SaveCurrentDragonProfile");
            // Saves whichever user profile is currently loaded in the shared wrapper, not a
            // profile passed in.
            SingletonManager.DragonWrapper.SaveUser();
        }

        /// <summary>
        /// invokeForm must not be null here, unlike the two other marshalling methods below that
        /// test for null.
        /// </summary>
        public void UnprepareOfflineRecognition(Form invokeForm)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "UnprepareOfflineRecognition");
            if (invokeForm.InvokeRequired)
            {
                // Invoke is synchronous: the call re-enters this method on the form's thread,
                // where InvokeRequired is false, and the caller blocks until it returns.
                invokeForm.Invoke(new TemplatedVoidDelegate<Form>(UnprepareOfflineRecognition), new object[] { invokeForm });
            }
            else
            {
                SingletonManager.DragonWrapper.UnprepareOfflineRecognition();
            }
        }

        /// <summary>
        /// Treats the main document as sitting in the dictation's folder, e.g. dir\a.dss with
        /// document a.rtf gives dir\a.rtf; if MainDocumentFileName is already rooted, Path.Combine
        /// returns it unchanged.
        /// </summary>
        public virtual string GetMainDocumentFilePath(IDictationProperty dictationProperty)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "GetMainDocumentFilePath");

            return Path.Combine(Path.GetDirectoryName(dictationProperty.DictationFileName), dictationProperty.MainDocumentFileName);
        }

        /// <summary>
        /// Loads the property of each path, then resets them in one pass through the array
        /// overload. The result lists failed file names one per line, and an empty string means
        /// that every load and reset succeeded.
        /// </summary>
        public virtual string ResetAdaptationDictationsState(DictationPropertyControl dictPropControl, string[] dictationFilePaths)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "ResetAdaptationDictationsState");
            List<IDictationProperty> dictationProperties = new List<IDictationProperty>();
            StringBuilder failedFileInfo = new StringBuilder();
            IDictationProperty dictationProperty = null;
            foreach(string currentDictationPath in dictationFilePaths)
            {
                try
                {
                    dictPropControl.GetDictationProperty(currentDictationPath, ref dictationProperty);
                    dictationProperties.Add(dictationProperty);
                }
                catch
                {
                    // Any load failure only records the file name; the loop goes on with the
                    // remaining paths.
                    failedFileInfo.AppendLine(Path.GetFileName(currentDictationPath));
                }    
            }
            // The array overload is skipped when nothing could be loaded.
            if (dictationProperties.Count > 0)
            {
                string failedStateResetInfo = ResetAdaptationDictationsState(dictationProperties.ToArray());
                // The Trim check stops an empty report from adding a blank line to the combined
                // result.
                if (!string.IsNullOrEmpty(failedStateResetInfo.Trim()))
                {
                    failedFileInfo.AppendLine(failedStateResetInfo);
                }
            }
            return failedFileInfo.ToString();
        }

        /// <summary>
        /// Only dictations left in ADAPTATION_IN_PROGRESS are moved back to WAITING_FOR_ADAPTATION
        /// and saved; null entries and other states are skipped silently. Example: [in progress,
        /// done, in progress whose save throws] resets the first, ignores the second and reports
        /// only the third's file name.
        /// </summary>
        public virtual string ResetAdaptationDictationsState(IDictationProperty[] dictations)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "ResetAdaptationDictationsState");
            StringBuilder failedFileInfo = new StringBuilder();
            foreach (IDictationProperty dictProp in dictations)
            {
                if ((dictProp != null) && (dictProp.State == enDictationState.ADAPTATION_IN_PROGRESS))
                {
                    try
                    {
                        dictProp.State = enDictationState.WAITING_FOR_ADAPTATION;
                        dictProp.SaveDictationProperties();
                    }
                    catch
                    {
                        failedFileInfo.AppendLine(Path.GetFileName(dictProp.DictationFileName));
                    }
                }
            }
            return failedFileInfo.ToString();
        }

        public virtual string[] CollectDictationForVocabularyExtension(AdaptationManager adaptationManager, Form invokeForm)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CollectDictationForVocabularyExtension");
            // Same collection as for acoustic adaptation, differing only in the AdaptationMode
            // passed on.
            return CollectDictationForAdaptation(adaptationManager, AdaptationMode.VocabularyExtension, invokeForm);
        }

        /// <summary>
        /// The checks run in a fixed order, and the first failure throws: the properties cannot be
        /// read, then vocabulary extension is already done, then the state or last write time is
        /// unsuitable. The property is returned only when all three pass.
        /// </summary>
        public virtual IDictationProperty GetDictationPropertyIfSuitableForVocabularyExtension(DictationPropertyControl dictPropControl, string dictationFilePath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "GetDictationPropertyIfSuitableForVocabularyExtension", "{0}", dictationFilePath);
            IDictationProperty dictProp = null;
            // Get dictation property for dictation
            dictPropControl.GetDictationProperty(dictationFilePath, ref dictProp);

            if (dictProp == null)
                throw new AdaptationDictationSkippedException("Couldn't get dictation properties for " + dictationFilePath + ".",
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_GET_DICT_PROPERTIES_FOR_DICTATION,Path.GetFileName(dictationFilePath)));

            // Check if already prcoessed
            if (dictProp.WordAnalyzingDone)
                throw new AdaptationDictationSkippedException("Vocabulary extension has already been perfomed on dictation.",
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_VOCABULARY_EXTENSION_HAS_BEEN_PERFORMED_ON_DICT, Path.GetFileName(dictationFilePath)));

            // Check if could be read and state was available, or done at the time of dictation collecting
            if (!ObjectFactory.GetInstance<AdaptationManagerHelper>(true).IsDictationStateAndLastWriteTimeSuitableForAdaptation(dictProp)) 
                throw new AdaptationDictationSkippedException("Dictation state for "+dictationFilePath+" is not suitable for vocabulary extension.",
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_DICT_STATE_IS_NOT_SUITABLE_FOR_ADAPTATION, Path.GetFileName(dictationFilePath)));
            return dictProp;
        }

        /// <summary>
        /// Reads the plain text of the main document next to the dictation and asks the
        /// AdaptationManager.I singleton, not a passed-in manager, for the words the current
        /// profile does not know.
        /// </summary>
        public virtual string[] CollectUnknownWords(IDictationProperty dictationProperty)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CollectUnknownWords");

            AdaptationManagerHelper adaptationManagerHelper = ObjectFactory.GetInstance<AdaptationManagerHelper>(true);
            string mainDocumentContent = GetTextContentOfRtfFile(GetMainDocumentFilePath(dictationProperty));

            return AdaptationManager.I.GetUnknownWordsForCurrentProfile(mainDocumentContent);
        }

        public virtual void PerformPostAdaptationStepsForCollectingUnknownWords(IDictationProperty processingDictationProperty)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "PerformPostAdaptationStepsForCollectingUnknownWords");
        }

        /// <summary>
        /// Works out the online flag from the stored SRInformation and delegates. Any exception,
        /// including a failed deserialization, is logged and swallowed, and the overload's bool
        /// result is discarded.
        /// </summary>
        public void PerformPostAdaptationStepsForVocabularyExtension(DictationPropertyControl dictPropControl, IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "PerformPostAdaptationStepsForVocabularyExtension");
            try
            {
                DragonRecognitionProperties drp;
                drp = RecognitionProperties.DeSerialize(dictProp.SRInformation) as DragonRecognitionProperties;
                PerformPostAdaptationStepsForVocabularyExtension(dictPropControl, dictProp, drp.IsOnlineRecognition);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Online dictations are deleted. Offline ones are flagged WordAnalyzingDone and set to
        /// WAITING_FOR_ADAPTATION, which is exactly what the acoustic suitability check later
        /// requires. False is returned only when an exception escapes. With this class's
        /// DeleteDictation, which swallows its own errors, the online branch returns true.
        /// </summary>
        public virtual bool PerformPostAdaptationStepsForVocabularyExtension(DictationPropertyControl dictPropControl, IDictationProperty dictProp, bool isOnlineDictation)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "PerformPostAdaptationStepsForVocabularyExtension", "{0}", isOnlineDictation);
            try
            {
                if (isOnlineDictation)
                {
                    //in case of online dictation, we need to delete the dictation
                    DeleteDictation(dictPropControl, dictProp);
                }
                else
                {
                    dictProp.WordAnalyzingDone = true;
                    dictProp.State = enDictationState.WAITING_FOR_ADAPTATION;
                    dictProp.SaveDictationProperties();
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return false;
            }
        }

        public virtual void AddUnknownWordsToCurrentProfile(Form invokeForm, VocabularyEntry[] unknownWords,
                      ProgressEventHandler progressCallback, AdaptationManager adaptManager)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "AddUnknownWordsToCurrentProfile");
            // With a null form the call runs on the current thread; otherwise it is marshalled
            // synchronously, and an exception raised on the UI thread reaches this caller through
            // Invoke.
            if ((invokeForm != null) && (invokeForm.InvokeRequired))
            {
                invokeForm.Invoke(new TemplatedVoidFourParamsDelegate<Form, VocabularyEntry[], ProgressEventHandler, AdaptationManager>(AddUnknownWordsToCurrentProfile),
                    new object[] { invokeForm, unknownWords, progressCallback, adaptManager });
            }
            else
            {
                adaptManager.AddUnknownWordsToCurrentProfile(unknownWords, progressCallback);
            }
        }

        public virtual void PerformLanguageModelAdaptation(Form invokeForm, string rtfFilePath,
                                    DragonProfile profile, AdaptationManager adaptManager)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "PerformLanguageModelAdaptation", "{0}", rtfFilePath);
            // Uses the same marshalling pattern as AddUnknownWordsToCurrentProfile, so the
            // language model update always runs on the form's thread when a form is given; the
            // final false argument is passed through as it stands.
            if ((invokeForm != null) && (invokeForm.InvokeRequired))
            {
                invokeForm.Invoke(new TemplatedVoidFourParamsDelegate<Form, string, DragonProfile,  AdaptationManager>(PerformLanguageModelAdaptation),
                    new object[] { invokeForm, rtfFilePath, profile, adaptManager });
            }
            else
            {
                adaptManager.AdaptLanguageModel(rtfFilePath, profile, false);
            }
        }

        public virtual string[] CollectDictationForAcousticAdaptation(AdaptationManager adaptationManager, Form invokeForm)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CollectDictationForAcousticAdaptation");
            // Collects in AcousticsAdaptation mode; the per-file checks for this mode are in
            // GetDictationPropertyIfSuitableForAcousticAdaptation.
            return CollectDictationForAdaptation(adaptationManager, AdaptationMode.AcousticsAdaptation, invokeForm);
        }

        /// <summary>
        /// The checks run in this order: properties readable, state and last write time suitable,
        /// vocabulary extension already done, a main document name present, and the dictation not
        /// recorded with online recognition. The first failing check throws a skip exception.
        /// </summary>
        public virtual IDictationProperty GetDictationPropertyIfSuitableForAcousticAdaptation(DictationPropertyControl dictPropControl, string dictationFilePath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "GetDictationPropertyIfSuitableForAcousticAdaptation", "{0}", dictationFilePath);
            IDictationProperty dictProp = null;
            // Get dictation property for dictation
            dictPropControl.GetDictationProperty(dictationFilePath, ref dictProp);
            if (dictProp == null)
                throw new AdaptationDictationSkippedException("Couldn't get dictation properties for " + dictationFilePath + ".",
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_GET_DICT_PROPERTIES_FOR_DICTATION, Path.GetFileName(dictationFilePath)));

            // Check if could be read and state was available, or done at the time of dictation collecting
            if (!ObjectFactory.GetInstance<AdaptationManagerHelper>(true).IsDictationStateAndLastWriteTimeSuitableForAdaptation(dictProp)) 
                throw new AdaptationDictationSkippedException("Dictation state for "+dictationFilePath+" is not suitable for acoustic adaptation.",
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_DICT_STATE_IS_NOT_SUITABLE_FOR_ADAPTATION, Path.GetFileName(dictationFilePath)));

            // Check if vocabulary extension has been performed on dictation
            if(!dictProp.WordAnalyzingDone)
                throw new AdaptationDictationSkippedException("Vocabulary extension has not been performed on dictation yet.",
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_VOCABULARY_EXTENSION_HAS_NOT_BEEN_PERFORMED_ON_DICT, Path.GetFileName(dictationFilePath)));

            //Checking if the dictation can be used for Acoustic Adaptation
            //If document is empty
            if (String.IsNullOrEmpty(dictProp.MainDocumentFileName))
                throw new AdaptationDictationSkippedException("There is no document attached to the dictation.",
                                                          string.Format(RecognitionErrorStrings.MESSAGE_ERROR_MAIN_DOCUMENT_IS_EMPTY,
                                                                        Path.GetFileName(dictationFilePath)));

            if ((RecognitionProperties.DeSerialize(dictProp.SRInformation) as DragonRecognitionProperties).IsOnlineRecognition)
                throw new AdaptationDictationSkippedException("Acoustic adaptation cannot be performed on dictation created with Online Recorder.",
                                                          string.Format(RecognitionErrorStrings.MESSAGE_ERROR_MAIN_DOCUMENT_IS_EMPTY,
                                                                        Path.GetFileName(dictationFilePath)));

            return dictProp;
        }

        /// <summary>
        /// Turns the attached RTF into the plain text file used for acoustic adaptation, rejecting
        /// documents without enough words before anything is written.
        /// </summary>
        public virtual void ConvertRtfFileToTextFile(string rtfFilePath, string textFilePath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "ConvertRtfFileToTextFile", "{0}, {1}", rtfFilePath, textFilePath);
            // Get rtffile
            string rtfContent = GetTextContentOfRtfFile(rtfFilePath);
            // The Trim test alone also catches the empty string, so text made only of whitespace
            // or line breaks is rejected too.
            if ((rtfContent == null) || (rtfContent == "") || (rtfContent.Trim() == ""))
                throw new AdaptationDictationSkippedException("There is no recognized text in the "+rtfFilePath+" attached document.",
                                                              string.Format(RecognitionErrorStrings.MESSAGE_ERROR_ACOUSTIC_ADAPTATION_CANNOT_BE_PERFORMED_RTF_CONTENT_EMPTY,
                                                                            Path.GetFileName(rtfFilePath)), true);
            // Words are counted by splitting on spaces only, so line breaks and tabs do not
            // separate words: "one  two\nthree" gives ["one", "two\nthree"], which counts as 2.
            if (rtfContent.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries).Length < AcousticAdaptationPerformer.MinWordNumberForAcousticAdaptation)
                throw new AdaptationDictationSkippedException("There is not enough text in the attached document for acoustic adaptation.",
                                                              string.Format(RecognitionErrorStrings.MESSAGE_ERROR_ACOUSTIC_ADAPTATION_CANNOT_BE_PERFORMED_TOO_FEW_WORD,
                                                                            Path.GetFileName(rtfFilePath)), true);
            CreateTextFile(textFilePath, rtfContent);
        }

        /// <summary>
        /// Creates the parent folder when it is missing, then overwrites any existing file because
        /// append is false. The whole text content is also written to the trace.
        /// </summary>
        public virtual void CreateTextFile(string textFilePath, string textContent)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CreateTextFile", "{0}, {1}", textFilePath, textContent);
            string textFileDir = Path.GetDirectoryName(textFilePath);
            if (!DirectoryHelper.directoryExists(textFileDir))
            {
                DirectoryHelper.createDirectory(textFileDir);
            }
            using (StreamWriter acousticsAdaptationFile = new StreamWriter(textFilePath, false))
            {
                acousticsAdaptationFile.Write(textContent);
                acousticsAdaptationFile.Flush();
            }

        }

        /// <summary>
        /// Fails with a skip exception when the audio information cannot be read; the audio object
        /// itself is only tested for null. Whether conversion is needed is then decided by
        /// QueueManagerHelper.
        /// </summary>
        public virtual WAVEFORMATEX GetConvertWaveFormatIfConvertNeeded(DictationPropertyControl dictPropControl, string dictationFilePath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "GetConvertWaveFormatIfConvertNeeded", "{0}", dictationFilePath);
            WAVEFORMATEX targetFormat = WAVEFORMATEX.Empty;

            //Get audio properties of dictation
            IDictationFileAudioInformation audioInfo = null;
            dictPropControl.GetDictationFileAudioInformation(dictationFilePath, ref audioInfo);
            if (audioInfo == null)
                throw new AdaptationDictationSkippedException("Audio information for the "+dictationFilePath+" file could not be read.",
                    string.Format(RecognitionErrorStrings.MESSAGE_ERROR_COULD_NOT_GET_AUDIO_INFO_FOR_DICTATION, Path.GetFileName(dictationFilePath)));

            QueueManagerHelper helper = ObjectFactory.GetInstance<QueueManagerHelper>(true);

            try
            {
                // The helper's bool result is not used; the returned format is whatever the helper
                // writes to its out argument.
                helper.IsConversionRequiredForRecognition(dictationFilePath, dictPropControl, out targetFormat);
            }
            catch (RecognitionRejectException ex)
            {
                // A recognition reject becomes a skip that keeps both the log message and the
                // localized message.
                throw new AdaptationDictationSkippedException(ex.Message, ex.LocalizedMessage, true);
            }
            return targetFormat;
        }

        public virtual string ChangeExtensionToWav(string path)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "ChangeExtensionToWav", "{0}", path);
            // Replaces only the last extension, so a.dss becomes a.wav and a name without an
            // extension gets .wav appended.
            return Path.ChangeExtension(path, ".wav");
        }

        public virtual bool IsLocalDictation(string path1, string path2)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "IsLocalDictation", "{0}, {1}", path1, path2);
            // This is a plain case-insensitive string comparison with no path normalization, so
            // dir\a.wav and dir/a.wav count as different.
            return String.Compare(path1, path2, true) == 0;
        }

        /// <summary>
        /// Raises the conversion-start event and then blocks the calling thread until someone sets
        /// conversionResetEvent. There is no timeout, and an event that is already set lets the
        /// call return at once. The path given is returned unchanged.
        /// </summary>
        public virtual string ConvertDictation(AdaptationManager adaptManager, string dictationFilePath,
                            WAVEFORMATEX targetFormat, ManualResetEvent conversionResetEvent)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "ConvertDictation", "{0}", dictationFilePath);
            adaptManager.RaiseAcousticAdaptationConversionStart(dictationFilePath, targetFormat);
            conversionResetEvent.WaitOne();
            return dictationFilePath;
        }

        public virtual void PerformPostAdaptationStepsForAcouticAdaptation(DictationPropertyControl dictPropControl, IDictationProperty processingDictationProperty)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "PerformPostAdaptationStepsForAcouticAdaptation");
            // After acoustic adaptation the dictation is removed through DeleteDictation, which
            // never reports a failure.
            DeleteDictation(dictPropControl, processingDictationProperty);
        }

        public virtual void PerformAcousticAdaptation(string dictationFilePath, string txtFilePath,
                            TemplatedVoidTwoParamsDelegate<short, string> progressCallback, Form invokeForm)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "PerformAcousticAdaptation", "{0}, {1}", dictationFilePath, txtFilePath);
            // The actual acoustic adaptation, including progress reporting and any use of
            // invokeForm, happens in the AdaptationExecutor obtained from ObjectFactory.
            ObjectFactory.GetInstance<AdaptationExecutor>(true).PerformAcousticAdaptation(dictationFilePath, txtFilePath, progressCallback, invokeForm);
        }

        internal void CleanUpEfenRollInstance()
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CleanUpEfenRollInstance");
            // Cleanup is delegated to the same AdaptationExecutor type that
            // PerformAcousticAdaptation uses.
            ObjectFactory.GetInstance<AdaptationExecutor>(true).CleanUpEfenRollInstance();
        }

        public virtual bool IsDictationOnNetworkDrive(string dictationFilePath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "IsDictationOnNetworkDrive", "{0}", dictationFilePath);
            // Anything that DirectoryHelper does not classify as on a local drive counts as a
            // network location.
            return !DirectoryHelper.IsOnLocalDrive(dictationFilePath);
        }

        /// <summary>
        /// Only builds a path with a new GUID folder name and creates nothing; CreateEmptyTempDir
        /// makes the folder.
        /// </summary>
        public virtual string GenerateNewTempDir(string baseTempDirPath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "GenerateNewTempDir", "{0}", baseTempDirPath);
            return Path.Combine(baseTempDirPath, Guid.NewGuid().ToString());
        }

        public virtual string GenerateTempTextFilePath(string baseTempDirPath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "GenerateTempTextFilePath", "{0}", baseTempDirPath);
            // A fresh GUID on each call makes clashes with existing temp files practically
            // impossible, which matters because CopyFileToTemp does not overwrite.
            return Path.Combine(baseTempDirPath, Guid.NewGuid()+".txt");
        }

        /// <summary>
        /// Afterwards the folder exists and its files are removed; for an existing folder, the
        /// arguments true, 20 and 50 are passed to DirectoryHelper as they stand.
        /// </summary>
        public virtual void CreateEmptyTempDir(string tempDir)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CreateEmptyTempDir", "{0}", tempDir);
            if (!DirectoryHelper.directoryExists(tempDir))
            {
                DirectoryHelper.createDirectory(tempDir);
            }
            else
            {
                DirectoryHelper.deleteFilesFromDirectory(tempDir, true, 20, 50);
            }
        }

        public virtual void CopyFileToTemp(string dictationFilePath, string tempFilePath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "CopyFileToTemp", "{0}, {1}", dictationFilePath, tempFilePath);
            // File.Copy without the overwrite flag throws an IOException when the target already
            // exists, so the temp path must be new or the folder emptied first.
            File.Copy(dictationFilePath, tempFilePath);
        }

        public virtual void DeleteTempDir(string tempDirPath)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "DeleteTempDir", "{0}", tempDirPath);
            // Removal goes through DirectoryHelper's deleteDirectorySafe, with recursion requested
            // by the true argument.
            DirectoryHelper.deleteDirectorySafe(tempDirPath, true);
        }

        /// <summary>
        /// Fetches the file manager from the control and deletes the dictation by its file name.
        /// Any exception, including a null manager, is swallowed, so callers cannot tell whether
        /// the file was deleted.
        /// </summary>
        public virtual void DeleteDictation(DictationPropertyControl dictPropControl, IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationPerformerHelper", "DeleteDictation");
            try
            {
                IDictationFileManager dictationfileManager = null;
                dictPropControl.GetDictationFileManager(ref dictationfileManager);
                dictationfileManager.Delete(dictProp.DictationFileName);
            }
            catch { }
        }

    }
}
