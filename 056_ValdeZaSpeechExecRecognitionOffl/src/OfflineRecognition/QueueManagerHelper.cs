/*
 * Supports a queue that runs offline recognition on dictations. It checks whether a dictation file
 * and a Dragon profile for its author are available, picks the profile and dictation source to
 * decode with, and decides from the file's audio information whether the file must be converted
 * first. Around the recognizer it maps conversion and recognition progress onto one 0–100 scale.
 * After recognition it attaches the result document, backs up and replaces an existing document,
 * and removes temporary files. The class keeps no instance state; every method works only on its
 * arguments and on global singletons and settings.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Dragon.Helpers;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using SpeechExec.Recognition.Common.Enums;
using System;
using System.Collections.Generic;
using System.IO;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class QueueManagerHelper
    {
        #region Constants

        /// <summary>
        /// Share of the overall progress bar, in percent, given to audio conversion; recognition
        /// fills the remaining 90 points when both run.
        /// </summary>
        public static readonly int MAX_CONVERSION_INPROGRESS_VALUE = 10;

        #endregion Constants

        #region Masks

        public const string ConverterExceptionDataKey = "ConverterOriginalDictationPath";

        #endregion Masks

        #region Methods

        /// <summary>
        /// Reachability here means only that the file exists when checked.
        /// </summary>
        public virtual bool IsDictationUnreachable(string dictationPath)
        {
            Trace.LogEnter("QueueManagerHelper", "IsDictationUnreachable", "{0}", new object[] { dictationPath });
            return !File.Exists(dictationPath);
        }
        
        /// <summary>
        /// Returns true when no usable profile is found. When the author application uses a
        /// specific profile, only the presence of that profile matters. Otherwise a null folder
        /// path counts as missing. Any other case is left to the validator, which gets the folder's
        /// user names trimmed and lower-cased to match the normalized author.
        /// </summary>
        private bool InnerIsAuthorProfileNotAvailableInDragon(string author, DragonProfile usedDragonProfile, string dragonProfileFolderPath, bool isUseSpecificDragonProfileForOfflineRecognition, Func<List<string>, string, bool> authorValidator)
        {
            Trace.LogEnter("QueueManagerHelper", "InnerIsAuthorProfileNotAvailableInDragon", "{0}, {1}, {2}", new object[] { author, dragonProfileFolderPath, isUseSpecificDragonProfileForOfflineRecognition });

            // Normalizing the author matches the trimmed, lower-cased user names from
            // GetUserNamesTrimmedAndLowered, so " Smith " and "smith" compare equal.
            author = author.ToLower().Trim();

            if (Common.SystemSettings.AppType.I.IsAuthor && isUseSpecificDragonProfileForOfflineRecognition)
            {
                if (usedDragonProfile == null)
                {
                    return true;
                }
                return false;
            }

            if (dragonProfileFolderPath == null)
            {
                return true;
            }

            List<string> dragonProfiles = DragonUser.GetUserNamesTrimmedAndLowered(SingletonManager.DragonProfileManager.GetUsers(dragonProfileFolderPath, true));
            bool result = authorValidator(dragonProfiles, author);

            return result;
        }
        
        public virtual bool IsAuthorProfileNotAvailableInDragon(string author, DragonProfile usedDragonProfile, string dragonProfileFolderPath, bool isUseSpecificDragonProfileForOfflineRecognition)
        {
            Trace.LogEnter("QueueManagerHelper", "IsAuthorProfileNotAvailableInDragon", "{0}, {1}, {2}", new object[] { author, dragonProfileFolderPath, isUseSpecificDragonProfileForOfflineRecognition });
            
            // The validator negates the finder's result, so the profile counts as unavailable
            // unless the finder reports a single profile for the author.
            Func<List<string>, string, bool> authorValidator = new Func<List<string>, string, bool>((List<string> dragonProfileList, string authorName) =>
            {
                return !DragonProfileFinder.Create().IsSingleDragonProfileAvailableForAuthor(dragonProfileList, authorName);
            });
           
            return InnerIsAuthorProfileNotAvailableInDragon(author, usedDragonProfile, dragonProfileFolderPath, isUseSpecificDragonProfileForOfflineRecognition, authorValidator);
        }

        /// <summary>
        /// Returns null when no profile fits. With a specific configured profile, portable and mic
        /// recordings use it unchanged if it exists; other sources prefer a copy built on its
        /// offline source and fall back to the configured one. Without one, the author's profile in
        /// the folder supplies the first topic and a chosen source.
        /// </summary>
        public virtual DragonProfile GetDragonProfileForOfflineRecognition(string author, DragonProfile usedDragonProfile, string dragonProfileFolderPath, RecordingSource dictationSource, bool isUseSpecificDragonProfileForOfflineRecognition)
        {
            Trace.LogEnter("QueueManagerHelper", "GetDragonProfileForOfflineRecognition", "{0}, {1}, {2}", new object[] { author, dragonProfileFolderPath, isUseSpecificDragonProfileForOfflineRecognition });

            author = author.ToLower().Trim();

            if (Common.SystemSettings.AppType.I.IsAuthor && isUseSpecificDragonProfileForOfflineRecognition)
            {
                if (usedDragonProfile == null)
                {
                    return null;
                }
                else
                {
                    // Both source arguments of the new profile are set to the offline source, so
                    // this profile decodes only with that source type.
                    if (dictationSource == RecordingSource.portable || dictationSource == RecordingSource.mic)
                    {
                        // Standard recording -> use the specified option "UseProfileForOfflineRecognition"
                        if (SingletonManager.DragonProfileManager.DoesProfileExist(usedDragonProfile.UserName, usedDragonProfile.Topic, usedDragonProfile.DictationSource, usedDragonProfile.RoamingFolderPath))
                        {
                            return usedDragonProfile;
                        }
                    }
                    else
                    {
                        // Offline Dictation -> only use the specified profile if the offline source type is used there also!
                        if (SingletonManager.DragonProfileManager.DoesProfileExist(usedDragonProfile.UserName, usedDragonProfile.Topic, usedDragonProfile.OfflineDictationSource, usedDragonProfile.RoamingFolderPath))
                        {
                            return new DragonProfile(usedDragonProfile.UserName, usedDragonProfile.Topic, usedDragonProfile.OfflineDictationSource, usedDragonProfile.OfflineDictationSource, usedDragonProfile.RoamingFolderPath);
                        }
                        else
                        {
                            // Try the standard profile specified in the configuration as second solution
                            // In normal cases the specified (standard) profile takes precedence. The other case (fallback) is an exception situation.
                            if (SingletonManager.DragonProfileManager.DoesProfileExist(usedDragonProfile.UserName, usedDragonProfile.Topic, usedDragonProfile.DictationSource, usedDragonProfile.RoamingFolderPath))
                            {
                                return usedDragonProfile;
                            }
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(author) && dragonProfileFolderPath != null)
            {
                // With roaming on the DMPE4 EU product, the profile container path from the
                // factory replaces the passed folder path. If the factory has none, recognition
                // gets no profile.
                if (SingletonManager.DragonWrapper.IsRoamingUsed && SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU)
                {
                    LatestDMPE4EURoamingProfileDirectoryFindResult latestProfileFindResult = ObjectFactory.GetInstance<LatestDMPE4EURoamingProfileDirectoryFindResult>(false);
                    if (latestProfileFindResult != null)
                    {
                        dragonProfileFolderPath = latestProfileFindResult.ProfileContainerPath;
                    }
                    else
                    {
                        Trace.LogError("Last stored Dragon profile path not available for recognition!");
                        return null;
                    }
                }

                // word processor "normal" use case
                DragonUser dragonUser = SingletonManager.DragonProfileManager.GetUser(dragonProfileFolderPath, author);

                // A user with no topics or no dictation sources gives no profile, and the method
                // falls through to return null.
                if (dragonUser.Topics != null && dragonUser.Topics.Count > 0 && dragonUser.DictationSources != null && dragonUser.DictationSources.Count > 0)
                {
                    // From the language model perspective there is no important difference between all of these sources.
                    // So the offline model is used for set recognition been counted within the stats.
                    if (DictationSource.GetSourceIds(dragonUser.DictationSources).Contains((int)RecordingSource.SetRecognition))
                    {
                        // The order of preference is the SetRecognition source, then the GALNENIA
                        // source, then the user's first source. The first topic is always taken.
                        return new DragonProfile(dragonUser.Name, dragonUser.Topics[0].Name, (int)RecordingSource.SetRecognition, (int)RecordingSource.SetRecognition, dragonProfileFolderPath);
                    }
                    else
                    // Important for no cloud profiles: If a "Zentevik Dictation" source has been trained decode using this source type
                    if (DictationSource.GetSourceIds(dragonUser.DictationSources).Contains((int)RecordingSource.GALNENIA))
                    {
                        return new DragonProfile(dragonUser.Name, dragonUser.Topics[0].Name, (int)RecordingSource.GALNENIA, (int)RecordingSource.GALNENIA, dragonProfileFolderPath);
                    }
                    else
                    {
                        return new DragonProfile(dragonUser.Name, dragonUser.Topics[0].Name, dragonUser.DictationSources[0].DictationSourceId, dragonUser.DictationSources[0].DictationSourceId, dragonProfileFolderPath);
                    }
                }
            }

            return null;
        }
         

        /// <summary>
        /// Throws RecognitionRejectException when the audio information cannot be read or the
        /// sampling rate is out of range. Returns true, with the target format set, when the format
        /// tag differs from the PCM16Bit11025HzMono one, when the rate is below that of
        /// PCM16Bit22050HzMono, or when the file is WMA. Otherwise it returns false with
        /// WAVEFORMATEX.Empty.
        /// </summary>
        public virtual bool IsConversionRequiredForRecognition(string dictationFilePath, DictationPropertyControl dictPropControl, out WAVEFORMATEX targetFormat)
        {
            Trace.LogEnter("QueueManagerHelper", "IsConversionRequiredForRecognition", "{0}", new object[] { dictationFilePath });

            IDictationFileAudioInformation fileAudioInfo = null;
            targetFormat = WAVEFORMATEX.Empty;

            try
            {
                // Any failure here, and a null result below, is turned into the same
                // conversion-failed rejection, so callers handle one exception type.
                dictPropControl.GetDictationFileAudioInformation(dictationFilePath, ref fileAudioInfo);
            }
            catch (Exception ex)
            {
                throw new RecognitionRejectException("Retrieving audio information failed.", RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED, ex);
            }

            if (fileAudioInfo == null)
            {
                throw new RecognitionRejectException("Retrieving audio information failed.", RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED);
            }

            //Not run the condition for .M4A files
            if (string.Compare(Path.GetExtension(dictationFilePath), ".m4a", StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                // The bounds are inclusive, so 11000 and 99000 Hz pass, while 8000 Hz or 192000 Hz
                // is rejected.
                if (fileAudioInfo.SamplesPerSec < 11000 || fileAudioInfo.SamplesPerSec > 99000)
                {
                    throw new RecognitionRejectException("The sampling rate of the dictation file must be between 11 and 99 kHz.", RejectionCode.AUDIO_FILE_SAMPLING_RATE_IS_INSUFFICIENT);
                }
            }

            if (fileAudioInfo.FormatTag != SupportedAudioFormats.PCM16Bit11025HzMono.FormatTag ||
                (fileAudioInfo.FormatTag == SupportedAudioFormats.PCM16Bit11025HzMono.FormatTag && fileAudioInfo.SamplesPerSec < SupportedAudioFormats.PCM16Bit22050HzMono.SamplesPerSec))
            {
                targetFormat = GetTargetAudioFormat(fileAudioInfo);
                return true;
            }

            // This check is reached only for files that passed the format test above; a WMA
            // extension in any letter case still forces conversion.
            if (Path.GetExtension(dictationFilePath).ToLower() == ".wma")
            {
                targetFormat = GetTargetAudioFormat(fileAudioInfo);
                return true;
            }

            return false;
        }

        public virtual WAVEFORMATEX GetTargetAudioFormat(IDictationFileAudioInformation fileAudioInfo)
        {
            Trace.LogEnter("QueueManagerHelper", "GetTargetAudioFormat");
            // The target format depends only on the source bit depth and sampling rate, so files
            // with the same pair get the same target.
            return FormatConverter.GetSuitablePCMWavFormatForDragon(fileAudioInfo.BitsPerSample, fileAudioInfo.SamplesPerSec);
        }

        public virtual void AttachResultDocumentToDictation(string dictationPath, string resultDocumentPath, DictationPropertyControl dictPropControl)
        {
            Trace.LogEnter("QueueManagerHelper", "AttachResultDocumentToDictation", "{0}, {1}", new object[] { dictationPath, resultDocumentPath });

            IDictationFileManager dictationFileManager = null;
            // The file manager is obtained through the ref argument, and the document is attached
            // under the "MainDocumentFileName" entry.
            dictPropControl.GetDictationFileManager(ref dictationFileManager);            
            dictationFileManager.AttachDocument(dictationPath, "MainDocumentFileName", resultDocumentPath);
        }

        public virtual void DeleteResultDocumentFromTemp(string resultDocumentPath)
        {
            Trace.LogEnter("QueueManagerHelper", "DeleteResultDocumentFromTemp", "{0}", new object[] { resultDocumentPath });

            DirectoryHelper.deleteFileSafe(resultDocumentPath);
        }

        /// <summary>
        /// A null array returns at once, null entries are skipped, and any exception is swallowed,
        /// so cleanup never stops the recognition.
        /// </summary>
        public virtual void DeleteAudioTempFiles(params string[] filePaths)
        {
            Trace.LogEnter("QueueManagerHelper", "DeleteAudioTempFiles");

            try
            {
                if (filePaths == null) return;

                foreach (string path in filePaths)
                {
                    if (path != null)
                    {
                        // Errors occur during the deletion of the file, but the recognition does not stop.
                        DirectoryHelper.deleteFileSafe(path);
                    }
                }
            }
            catch
            {
                // Errors occur during the deletion of the file, but the recognition does not stop.
            }
        }

        public virtual void CreateNewDefaultRTFTemplateFile(string filePath)
        {
            Trace.LogEnter("QueueManagerHelper", "CreateNewDefaultRTFTemplateFile", "{0}", new object[] { filePath });
            DefaultRTFTemplate.CreateNewDefaultRTFTemplateFile(filePath);
        }

        /// <summary>
        /// The result is always clamped to 0–100. With MAX_CONVERSION_INPROGRESS_VALUE at 10,
        /// recognition without conversion maps 150 to 100. Conversion alone maps 50 to 5, and 7 to
        /// 0 because of integer division. Recognition after conversion maps 50 to 10 + 45 = 55. Any
        /// other flag combination, including both false, takes the last formula.
        /// </summary>
        public virtual int CalculateInProgressValue(int progressValue, bool conversionOccured, bool isRecognitionProgress)
        {
            Trace.LogEnter("QueueManagerHelper", "CalculateInProgressValue", "{0}, {1}, {2}", new object[] { progressValue, conversionOccured, isRecognitionProgress });

            if (isRecognitionProgress && !conversionOccured)
            {
                // The conversion haven't occured so the progress value needs to be between 0-100.
                return Math.Max(0, Math.Min(100, progressValue));
            }
            else if (conversionOccured && !isRecognitionProgress)
            {
                // The conversion just occured, so the maximum needs to be lower than the internal MAX_CONVERSION_INPROGRESS_VALUE,
                // which is 10% currently.
                return Math.Max(0, Math.Min(100, progressValue)) * MAX_CONVERSION_INPROGRESS_VALUE / 100; 
            }

            // Recognition occured and conversion occured before, so the result needs to be
            // allocated in the remaining (100 - MAX_CONVERSION_INPROGRESS_VALUE)% slot.
            progressValue = MAX_CONVERSION_INPROGRESS_VALUE + Math.Max(0, Math.Min(100, progressValue)) * (100 - MAX_CONVERSION_INPROGRESS_VALUE) / 100;

            // Finally possibly constrain again to the [0,100] range:
            progressValue = Math.Max(0, Math.Min(100, progressValue));

            return progressValue;
        }

        public virtual bool DoesOriginalAttachedDocumentExist(string originalDocumentFilePath)
        {
            Trace.LogEnter("QueueManagerHelper", "DoesOriginalAttachedDocumentExist", "{0}", new object[] { originalDocumentFilePath });
            return DirectoryHelper.CommonFastFileExists(originalDocumentFilePath);
        }

        public virtual bool IsBackupDocumentFileUnique(string backupDocumentFilePath)
        {
            Trace.LogEnter("QueueManagerHelper", "IsBackupDocumentFileUnique", "{0}", new object[] { backupDocumentFilePath });
            return !DirectoryHelper.CommonFastFileExists(backupDocumentFilePath);
        }
        
        public virtual string GenerateUniqueBackupDocumentFilePath(string originalDocumentFilePath, string backupFolder)
        {
            Trace.LogEnter("QueueManagerHelper", "GenerateUniqueBackupDocumentFilePath", "{0}, {1}", new object[] { originalDocumentFilePath, backupFolder });

            string fileName = System.IO.Path.GetFileName(originalDocumentFilePath);
            string subFolders;
            string backupDocumentFilePath;

            do
            {
                // The name is the original file name, ".backup.", a 14-digit timestamp to the
                // second, and the extension again, so "a.rtf" becomes
                // "a.rtf.backup.<timestamp>.rtf". While that path exists, the loop keeps
                // rebuilding it until the clock moves on to a free second.
                subFolders = fileName + ".backup." + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(fileName);
                backupDocumentFilePath = Path.Combine(backupFolder, subFolders);
            } while (!IsBackupDocumentFileUnique(backupDocumentFilePath));

            return backupDocumentFilePath;
        }

        public virtual void CopyOriginalDocumentToBackup(string originalDocumentPath, string backupDocumentPath)
        {
            Trace.LogEnter("QueueManagerHelper", "CopyOriginalDocumentToBackup", "{0}, {1}", new object[] { originalDocumentPath, backupDocumentPath });

            // The backup folder is created on demand, so the first backup into a new folder does
            // not fail.
            string destDirectory = System.IO.Path.GetDirectoryName(backupDocumentPath);

            if (!Directory.Exists(destDirectory))
            {
                DirectoryHelper.createDirectory(destDirectory);
            }

            DirectoryHelper.copyFileWithReadOnlyClear(originalDocumentPath, backupDocumentPath);
        }

        public virtual void CopyResultDocumentToOriginalDictationPath(string resultDocumentPath, string destinationDocumentPath)
        {
            Trace.LogEnter("QueueManagerHelper", "CopyResultDocumentToOriginalDictationPath", "{0}, {1}", new object[] { resultDocumentPath, destinationDocumentPath });
            // The destination is overwritten with the result document via the read-only-clearing
            // copy helper; it is not moved, so the temporary copy stays until it is deleted
            // separately.
            DirectoryHelper.copyFileWithReadOnlyClear(resultDocumentPath, destinationDocumentPath);
        }

        public virtual void DeleteBackupDocumentFile(string backupDocumentPath)
        {
            Trace.LogEnter("QueueManagerHelper", "DeleteBackupDocumentFile", "{0}", new object[] { backupDocumentPath });

            DirectoryHelper.deleteFileSafe(backupDocumentPath);
        }

        public virtual void ChangeSavedAttachDocumentFileName(IDictationProperty dictProp, string resultDocumentFileName)
        {
            Trace.LogEnter("QueueManagerHelper", "ChangeSavedAttachDocumentFileName", "{0}", new object[] { resultDocumentFileName });

            // The new name takes effect for other readers only once SaveDictationProperties
            // persists it on the next line.
            dictProp.MainDocumentFileName = resultDocumentFileName;
            dictProp.SaveDictationProperties();
        }

        public virtual void DeleteOriginalDocumentFile(string originalDocumentFilePath)
        {
            Trace.LogEnter("QueueManagerHelper", "DeleteOriginalDocumentFile", "{0}", new object[] { originalDocumentFilePath });
            DirectoryHelper.deleteFileSafe(originalDocumentFilePath);
        }

        #endregion Methods
    }
}
