/*
 * Decides which dictations qualify for speech-profile adaptation, collects the qualifying ones as
 * AdaptationInformation lists and runs language-model adaptation on a single dictation file. The
 * two collection methods take dictation properties either from a folder or from a preloaded array
 * and pass each one through CreateAdaptationInformation. That method chains the checks in
 * IsDictationSuitableForAdaptation: state and last write time, SR information, main document file,
 * and then a profile match that differs for author and non-author application types. Outside the
 * author type, the results are then reordered so that entries of the same profile sit together,
 * and the engine's current profile comes first. Most checks are public virtual negative forms
 * wrapped by positive ones, so a subclass can override a single check. Unknown-word work goes to
 * an AdaptationExecutor resolved from ObjectFactory, and GroupWordsByProfile builds a word list
 * for each profile.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using DNSTools;
using DgnVocTools;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;
using ValdeZa.SpeechExec.Recognition.Data;
using ValdeZa.SpeechExec.Recognition.Data.DSUnknownWords;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Dragon.Helpers;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.RecognitionInformation;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation.EventHandling;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    /// <summary>
    /// The only instance state is LocalTempPath and the progress event. Every suitability check
    /// reads the passed IDictationProperty and the singleton environment, so one instance can serve
    /// repeated collection runs.
    /// </summary>
    public class AdaptationManagerHelper
    {
        #region Public and Internal Events

        /// <summary>
        /// Raised once per processed file in GetDictationsForAdaptation, or once when the folder
        /// yields no files. A handler can set Cancel on the event arguments to stop the loop after
        /// the current file.
        /// </summary>
        internal event DictCollectProgressEventHandler PreviewGetDictationsProgress;

        /// <summary>
        /// The boolean is the caller's fireDictCollectProgress argument, passed through unchanged,
        /// so the handler decides what to do with the progress.
        /// </summary>
        internal delegate void DictCollectProgressEventHandler(DictCollectProgressEventArgs e, bool fireDictCollectProgress);

        #endregion Public and Internal Events

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AdaptationManagerHelper class
        /// </summary>
        public AdaptationManagerHelper()
        {
            Trace.LogEnter("AdaptationManagerHelper", "AdaptationManagerHelper");
            // Registers a DgnVocToolsClass under IDgnVocTools only when the factory holds none, so
            // an instance already registered is kept and constructing several helpers does not
            // replace it.
            if (!ObjectFactory.ContainsInstance<IDgnVocTools>())
            {
                ObjectFactory.RegisterInstance(typeof(IDgnVocTools), new DgnVocToolsClass());
            }
        }

        #endregion Constructors

        //------------------------------------------------------------------------------------------

        #region Public Properties

        public string LocalTempPath { get; set; }

        #endregion Public Properties

        //------------------------------------------------------------------------------------------

        #region Public Virtual Methods

        public virtual string[] GetUnknownWordsForCurrentProfile(string fileContent)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetUnknownWordsForCurrentProfile", "{0}", fileContent);

            // The word list comes entirely from the executor resolved here; this method only
            // forwards the file content.
            AdaptationExecutor adaptationExecutor = ObjectFactory.GetInstance<AdaptationExecutor>(true);
            return adaptationExecutor.GetUnknownWordsForCurrentProfile(fileContent);
        }

        //DictationState condition and LastWriteTime condition are checked all the time
        public bool IsDictationSuitableForAdaptation(IDictationProperty dictProp, DragonProfile usedProfile,
                                   bool isRoamingUsed, String roamingPath,
                                   String roamingLocalCachePath, DragonUser[] dragonUsers)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationSuitableForAdaptation", "{0}, {1}, {2}", isRoamingUsed, roamingPath, roamingLocalCachePath);

            // The checks stop at the first failure and run in this order: state and write time,
            // presence of SR information, existence of the document file, then the profile match.
            if (!IsDictationStateAndLastWriteTimeSuitableForAdaptation(dictProp))
            {
                return false;
            }
            if (IsSRInfoNotAvailable(dictProp))
            {
                return false;
            }

            // Here check if the main document file exists.
            if (IsNotExistingMainDocumentFile(dictProp))
            {
                return false;
            }

            // Author installations compare against the single usedProfile and ignore dragonUsers.
            // Other installations compare against each supplied DragonUser and the roaming cache
            // path, and ignore usedProfile.
            if (Common.SystemSettings.AppType.I.IsAuthor)
            {
                return IsDictationSuitableForAdaptationAuthor(dictProp, usedProfile, isRoamingUsed, roamingPath);
            }
            return IsDictationSuitableForAdaptationForTransRoleOnly(dictProp, dragonUsers, isRoamingUsed,
                                                                      roamingPath, roamingLocalCachePath);
        }

        public virtual bool IsSRInfoNotAvailable(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsSRInfoNotAvailable");

            // Only tests for null. SR information that cannot be deserialized still counts as
            // available here; GetSRInfo or the profile checks deal with it later.
            return dictProp.SRInformation == null;
        }

        DragonRecognitionProperties GetSRInfo(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetSRInfo");

            // Returns null both when deserialization throws and when the result is not
            // DragonRecognitionProperties, so callers cannot tell the two cases apart.
            try
            {
                return RecognitionProperties.DeSerialize(dictProp.SRInformation) as DragonRecognitionProperties;
            }
            catch
            {
                return null;
            }
        }

        bool IsDictationSuitableForAdaptationForTransRoleOnly(IDictationProperty dictProp,
                                                               DragonUser[] dragonUsers,
                                                               bool isRoamingUsed, String roamingPath,
                                                               String roamingLocalCachePath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationSuitableForAdaptationForTransRoleOnly", "{0}, {1}, {2}", isRoamingUsed, roamingPath, roamingLocalCachePath);
            return !IsDictationNotSuitableForAdaptationForTransRoleOnly(dictProp, dragonUsers,
                                                             isRoamingUsed, roamingPath, roamingLocalCachePath);
        }

        public virtual bool IsDictationNotSuitableForAdaptationForTransRoleOnly(IDictationProperty dictProp,
                                                               DragonUser[] dragonUsers,
                                                               bool isRoamingUsed, String roamingPath,
                                                               String roamingLocalCachePath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationNotSuitableForAdaptationForTransRoleOnly", "{0}, {1}, {2}", isRoamingUsed, roamingPath, roamingLocalCachePath);

            // Returns false, meaning suitable, as soon as any non-dirty user matches on roaming
            // location, user name, first topic and dictation source id. Returns true when no user
            // matches, including when dragonUsers is empty.
            try
            {
                // Unlike GetSRInfo, nothing here catches a failed deserialization. Any exception
                // in this block is logged and rethrown to the caller.
                DragonRecognitionProperties srInfo = RecognitionProperties.DeSerialize(dictProp.SRInformation) as DragonRecognitionProperties;

                foreach (DragonUser dragonUser in dragonUsers)
                {
                    // Dirty users are skipped entirely and never make a dictation suitable.
                    if (!dragonUser.IsDirty)
                    {
                        var profileContainerFolderPath = roamingPath;

                        // With IsDMPE4VersionEU, roamingPath is the parent of all profiles. The
                        // author's own container folder is found from the dictation's user name
                        // and is then used both for the user lookup and for the roaming
                        // comparison.
                        if (SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU)
                        {
                            // roamingPath is a parent directory with all transcriptionist profiles which is needed to get the author.
                            // But the profileContainerFolderPath is an author's specific profile container folder.
                            profileContainerFolderPath = new DMPE4EURoamingProfileDirectoryFinder(SingletonManager.DragonWrapper).GetProfileContainerFolderForAuthor(roamingPath, srInfo.UserName).FoundProfileContainerFolderPath;
                        }

                        // Without roaming the user is fetched with an empty path. With roaming,
                        // the IsDMPE4VersionEU product uses the author's container folder and any
                        // other product uses roamingLocalCachePath.
                        var localCachePath = isRoamingUsed ?
                            SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU ? profileContainerFolderPath : roamingLocalCachePath
                            : "";

                        DragonUser user = SingletonManager.DragonProfileManager.GetUser(localCachePath, dragonUser.Name);

                        // A dictation recorded without a roaming directory matches only while
                        // roaming is off. With roaming on, its recorded directory must equal the
                        // container folder as judged by DirectoryHelper.dirCompareByPath.
                        if (
                            (!isRoamingUsed && String.IsNullOrEmpty(srInfo.RoamingDirectoryPath))
                            ||
                            (isRoamingUsed && DirectoryHelper.dirCompareByPath(srInfo.RoamingDirectoryPath, profileContainerFolderPath))
                            )
                        {
                            // User name and topic are compared case-insensitively, and only the
                            // user's first topic is considered.
                            if (String.Compare(user.Name, srInfo.UserName, true) == 0 &&
                                String.Compare(user.Topics[0].Name, srInfo.Topic, true) == 0)
                            {
                                foreach (DictationSource ds in user.DictationSources)
                                {
                                    // The dictation's source id must belong to one of this user's
                                    // dictation sources.
                                    if (ds.DictationSourceId == srInfo.DictationSource)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }

            return true;
        }

        public bool IsDictationSuitableForAdaptationAuthor(IDictationProperty dictProp, DragonProfile usedProfile,
                                         bool isRoamingUsed, String roamingPath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationSuitableForAdaptationAuthor", "{0}, {1}", isRoamingUsed, roamingPath);

            return !IsDictationNotSuitableForAdaptationAuthor(dictProp, usedProfile, isRoamingUsed, roamingPath);
        }

        public virtual bool IsDictationNotSuitableForAdaptationAuthor(IDictationProperty dictProp, DragonProfile usedProfile,
                                                 bool isRoamingUsed, String roamingPath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationNotSuitableForAdaptationAuthor", "{0}, {1}", isRoamingUsed, roamingPath);

            try
            {
                // Every condition must hold for a dictation to be suitable. SR information and
                // profile must be non-null and the user name must match case-insensitively. The
                // topic must be equal, and the dictation source must equal either the online or
                // the offline source of the profile. With roaming, the recorded directory must be
                // non-empty and equal to roamingPath; without roaming, it must be empty.
                DragonRecognitionProperties srInfo = RecognitionProperties.DeSerialize(dictProp.SRInformation) as DragonRecognitionProperties;
                if (srInfo != null &&
                    usedProfile != null &&
                    String.Compare(srInfo.UserName, usedProfile.UserName, true) == 0 &&
                    srInfo.Topic == usedProfile.Topic &&
                    (srInfo.DictationSource == usedProfile.DictationSource || srInfo.DictationSource == usedProfile.OfflineDictationSource) &&
                    ((!isRoamingUsed && String.IsNullOrEmpty(srInfo.RoamingDirectoryPath)) ||
                    (isRoamingUsed && !String.IsNullOrEmpty(srInfo.RoamingDirectoryPath) && DirectoryHelper.dirCompareByPath(srInfo.RoamingDirectoryPath, roamingPath)))
                    )
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }
            return true;
        }

        public virtual bool IsSpeakerValid(DragonProfile usedProfile, DragonRecognitionProperties srInfo)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsSpeakerValid");
            // Returns false for every input; neither argument is read.
            return false;
        }

        /// <summary>
        /// Dictations whose adaptation is in progress are suitable for adaptation only if their last 
        /// write time is older than 2 days, since adaptation also can have been crashed while saving.
        /// </summary>
        /// <param name="dictProp">The dictation properties.</param>
        /// <returns>True if the dictation is suitable for adaptation.</returns>
        public bool IsAdaptationInProgressDictationSuitableForAdaptation(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsAdaptationInProgressDictationSuitableForAdaptation");

            return !IsAdaptationInProgressDictationNotSuitableForAdaptation(dictProp);
        }

        public virtual bool IsAdaptationInProgressDictationNotSuitableForAdaptation(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsAdaptationInProgressDictationNotSuitableForAdaptation");

            // A missing XML file returns true, so an in-progress dictation without its XML file is
            // never picked up again. Otherwise the age of that file decides.
            if (IsExistingFile(dictProp.XMLFileName))
            {
                DateTime lastWriteTime = GetFileLastWriteTime(dictProp.XMLFileName);
                return !IsFileTimeOlderThanTwoDays(lastWriteTime);
            }
            return true;
        }

        public virtual bool IsFileTimeOlderThanTwoDays(DateTime fileTime)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsFileTimeOlderThanTwoDays", "{0}", fileTime);

            // TimeSpan.Days keeps whole days only. A file written 1 day 23 hours ago gives 1 and
            // is not old enough; one written 2 days 1 hour ago gives 2 and is. A write time in the
            // future gives a negative value and false.
            return (DateTime.Now - fileTime).Days >= 2;
        }

        public virtual DateTime GetFileLastWriteTime(string filePath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetFileLastWriteTime", "{0}", filePath);

            // File.GetLastWriteTime returns local time, which matches the DateTime.Now comparison
            // in IsFileTimeOlderThanTwoDays.
            return File.GetLastWriteTime(filePath);
        }

        public virtual bool IsNotExistingMainDocumentFile(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsNotExistingMainDocumentFile");

            // An empty main document name makes the dictation unsuitable without touching the
            // disk.
            if (String.IsNullOrEmpty(dictProp.MainDocumentFileName))
            {
                return true;
            }

            // Only the extension of the main document name is used, appended to the dictation file
            // name. For example, DictationFileName "d17" with MainDocumentFileName "letter.docx"
            // gives "d17.docx".
            var dictationFilePath = dictProp.DictationFileName + Path.GetExtension(dictProp.MainDocumentFileName);

            return !IsExistingFile(dictationFilePath);
        }

        public virtual bool IsExistingFile(string filePath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsExistingFile", "{0}", filePath);

            // Goes through DirectoryHelper with the GetAttributes check method, whereas
            // IsFileAvailable uses File.Exists.
            return DirectoryHelper.CommonFastFileExists(filePath, FileExistsCheckMethod.GetAttributes);
        }

        internal bool IsDictationStateAndLastWriteTimeSuitableForAdaptation(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationStateAndLastWriteTimeSuitableForAdaptation");

            if (!IsDictationStateSuitableForAdaptation(dictProp))
            {
                return false;
            }

            // An in-progress dictation passes only when its XML file exists and was last written
            // at least two whole days ago.
            if (dictProp.State == enDictationState.ADAPTATION_IN_PROGRESS && !IsAdaptationInProgressDictationSuitableForAdaptation(dictProp))
            {
                return false;
            }

            return true;
        }

        internal bool IsDictationStateSuitableForAdaptation(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationStateSuitableForAdaptation");

            return !IsDictationStateNotSuitableForAdaptation(dictProp);
        }

        public virtual bool IsDictationStateNotSuitableForAdaptation(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsDictationStateNotSuitableForAdaptation");

            // Only the two adaptation states are suitable; any other enum value falls to default
            // and is rejected.
            switch (dictProp.State)
            {
                case enDictationState.ADAPTATION_IN_PROGRESS:
                case enDictationState.WAITING_FOR_ADAPTATION:
                    return false;
                default:
                    return true;
            }
        }

        public virtual AdaptationInformation[] GetDictationsForAdaptationInBackground(DragonProfile usedProfile,
                                                         bool isRoamingUsed, String roamingPath, String roamingLocalCachePath,
                                                         DragonUser[] dragonUsers, AdaptationMode adaptationMode,
                                                         IDictationProperty[] preloadedDictationInfo)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetDictationsForAdaptationInBackground");

            // Works on already loaded properties, so no folder is listed and no progress events
            // are raised. A dictation whose evaluation throws is skipped silently.
            List<AdaptationInformation> adaptInfos = new List<AdaptationInformation>();

            foreach (IDictationProperty dictProp in preloadedDictationInfo)
            {
                try
                {
                    AdaptationInformation adaptInfo = CreateAdaptationInformation(dictProp, usedProfile,
                        isRoamingUsed, roamingPath, roamingLocalCachePath, dragonUsers, adaptationMode);
                    if (adaptInfo != null)
                    {
                        adaptInfos.Add(adaptInfo);
                    }
                }
                catch
                {
                }
            }

            // Grouping runs only outside the author application type. If grouping throws, the
            // exception is ignored and the list is returned as it stands.
            if (!Common.SystemSettings.AppType.I.IsAuthor)
            {
                try
                {
                    GroupDictationsByDragonProfile(adaptInfos);
                }
                catch
                {
                }
            }

            return adaptInfos.ToArray();
        }

        public virtual AdaptationInformation[] GetDictationsForAdaptation(DictationPropertyControl dictPropControl, String adaptationFolderPath,
                                                         DragonProfile usedProfile,
                                                         bool isRoamingUsed, String roamingPath, String roamingLocalCachePath,
                                                         DragonUser[] dragonUsers, AdaptationMode adaptationMode, bool fireDictCollectProgress)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetDictationsForAdaptation", "{0}, {1}, {2}, {3}, {4}", 
                adaptationFolderPath, isRoamingUsed, roamingPath, roamingLocalCachePath, fireDictCollectProgress);

            List<AdaptationInformation> adaptInfos = new List<AdaptationInformation>();

            // The paths come from the overridable GetDictationFilePaths.
            String[] dictationFilePaths = GetDictationFilePaths(dictPropControl, adaptationFolderPath);

            int count = 0;
            IDictationProperty dictProp;

            // Null and empty are treated alike: a single completed event with the no-dictation
            // message is raised, and an empty array is returned.
            if (dictationFilePaths == null || dictationFilePaths.Length == 0)
            {
                var ea = new DictCollectProgressEventArgs(ValdeZa.SpeechExec.Recognition.Resources.Strings.ADAPTATION_DICTATION_COLLECT_COMPLETED_NO_DICTATION_FOUND, AdaptationOperationState.Completed);
                if (PreviewGetDictationsProgress != null)
                {
                    PreviewGetDictationsProgress(ea, fireDictCollectProgress);
                }
            }
            else
            {
                foreach (String dictationFilePath in dictationFilePaths)
                {
                    try
                    {
                        // Properties are taken from the cache when present; otherwise they are
                        // loaded and then cached.
                        dictProp = GetDictationProperty(dictPropControl, dictationFilePath);

                        AdaptationInformation adaptInfo = CreateAdaptationInformation(dictProp, usedProfile,
                            isRoamingUsed, roamingPath, roamingLocalCachePath, dragonUsers, adaptationMode);

                        if (adaptInfo != null)
                        {
                            adaptInfos.Add(adaptInfo);
                        }
                    }
                    catch
                    {
                    }
                    // The counter advances outside the try, so failed or rejected files still move
                    // progress forward. When the loop runs to the end, the last file reports 100.
                    count++;
                    if (PreviewGetDictationsProgress != null)
                    {
                        // The value is truncated: with 3 files the events report 33, 66 and 100.
                        // Only 100 selects completion text, which depends on the number of
                        // accepted dictations: none, one, or a formatted count. The mode is
                        // compared for equality with VocabularyExtension, so a combined mode gets
                        // the acoustic progress text.
                        int progress = (int)(((double)count / (double)dictationFilePaths.Length) * 100);

                        DictCollectProgressEventArgs e = new DictCollectProgressEventArgs((progress < 100) ?
                                                                    String.Format((adaptationMode == AdaptationMode.VocabularyExtension) ?
                                                                                    ValdeZa.SpeechExec.Recognition.Resources.Strings.VOCABULARY_EXTENSION_DICTATION_COLLECT_PROGRESS :
                                                                                    ValdeZa.SpeechExec.Recognition.Resources.Strings.ACOUSTIC_ADAPTATION_DICTATION_COLLECT_PROGRESS, progress)
                                                                   :
                                                                  (adaptInfos.Count == 0) ?
                                                                    ValdeZa.SpeechExec.Recognition.Resources.Strings.ADAPTATION_DICTATION_COLLECT_COMPLETED_NO_DICTATION_FOUND :
                                                                  (adaptInfos.Count == 1) ?
                                                                    ValdeZa.SpeechExec.Recognition.Resources.Strings.ADAPTATION_DICTATION_COLLECT_COMPLETED_FOUND_ONE :
                                                                    String.Format(ValdeZa.SpeechExec.Recognition.Resources.Strings.ADAPTATION_DICTATION_COLLECT_COMPLETED, adaptInfos.Count),
                            (progress < 100) ? AdaptationOperationState.Progress : AdaptationOperationState.Completed);

                        PreviewGetDictationsProgress(e, fireDictCollectProgress);
                        // Cancel stops collection after the current file. No completed event
                        // follows, but the dictations accepted so far are still grouped and
                        // returned.
                        if (e.Cancel)
                        {
                            break;
                        }
                    }
                }
            }

            if (!Common.SystemSettings.AppType.I.IsAuthor)
            {
                try
                {
                    GroupDictationsByDragonProfile(adaptInfos);
                }
                catch
                {
                }
            }

            return adaptInfos.ToArray();
        }

        public AdaptationInformation CreateAdaptationInformation(IDictationProperty dictProp, DragonProfile usedProfile,
            bool isRoamingUsed, String roamingPath, String roamingLocalCachePath, DragonUser[] dragonUsers,
            AdaptationMode adaptationMode)
        {
            AdaptationInformation adaptInfo = null;

            // Returns null unless the dictation has SR information, its mode flag is requested and
            // it passes IsDictationSuitableForAdaptation. Before word analysis a dictation can
            // only go to vocabulary extension. After it, a dictation can only go to acoustic
            // adaptation, and only when it was not recognized online. Exceptions raised here reach
            // the caller, and both collection methods catch them per dictation.
            if (dictProp != null && !IsSRInfoNotAvailable(dictProp))
            {
                DragonRecognitionProperties srInfo = GetSRInfo(dictProp);
                if ((!dictProp.WordAnalyzingDone && ((adaptationMode & AdaptationMode.VocabularyExtension) == AdaptationMode.VocabularyExtension))
                    ||
                    (dictProp.WordAnalyzingDone && ((adaptationMode & AdaptationMode.AcousticsAdaptation) == AdaptationMode.AcousticsAdaptation)
                    && !srInfo.IsOnlineRecognition)
                    )
                {
                    if (IsDictationSuitableForAdaptation(dictProp, usedProfile, isRoamingUsed, roamingPath,
                        roamingLocalCachePath, dragonUsers))
                    {
                        // The stored mode follows WordAnalyzingDone rather than adaptationMode.
                        // Each entry therefore carries exactly one flag: with both flags requested
                        // and WordAnalyzingDone true, it gets AcousticsAdaptation.
                        adaptInfo = new AdaptationInformation(
                            dictProp.DictationFileName,
                            dictProp.WordAnalyzingDone ? AdaptationMode.AcousticsAdaptation : AdaptationMode.VocabularyExtension
                            , GetDragonProfile(dictProp)
                            );
                    }
                }
            }
            return adaptInfo;
        }

        public virtual void GroupDictationsByDragonProfile(List<AdaptationInformation> adaptInfos)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GroupDictationsByDragonProfile");

            AdaptationInformation ai;
            int index = 0;

            // Each later entry with the same profile, compared with ==, is pulled up directly
            // behind the current group. Because index advances in the inner loop, the outer
            // increment steps past the whole group. Trace: [A,B,A,C,B] becomes [A,A,B,C,B], then
            // [A,A,B,B,C].
            for (; index < adaptInfos.Count; index++)
            {
                for (int j = index + 1; j < adaptInfos.Count; j++)
                {
                    if (adaptInfos[j].DictDragonProfile == adaptInfos[index].DictDragonProfile)
                    {
                        index++;
                        if (j != index)
                        {
                            ai = adaptInfos[j];
                            adaptInfos.RemoveAt(j);
                            adaptInfos.Insert(index, ai);
                        }
                    }
                }
            }

            // The group of the wrapper's current profile is then moved to the front. Each match is
            // reinserted at position 0, which shifts earlier items right, so the next index is
            // still unvisited. Example: [A,A,B,B,C] with actual profile B becomes [B,B,A,A,C]. The
            // order inside the group is reversed, and the break after the group depends on the
            // group being contiguous.
            DragonProfile actualDragonProfile = SingletonManager.DragonWrapper.ActualDragonProfile;

            if (actualDragonProfile != null)
            {
                bool found = false;
                for (index = 0; index < adaptInfos.Count; index++)
                {
                    if (adaptInfos[index].DictDragonProfile == actualDragonProfile)
                    {
                        found = true;
                        ai = adaptInfos[index];
                        adaptInfos.RemoveAt(index);
                        adaptInfos.Insert(0, ai);
                    }
                    else if (found)
                    {
                        break;
                    }
                }
            }
        }

        public virtual DragonProfile GetDragonProfile(IDictationProperty dictProp)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetDragonProfile");

            // Deserialization errors propagate here, and -1 is passed as the fourth constructor
            // argument of the new profile.
            DragonRecognitionProperties srInfo = RecognitionProperties.DeSerialize(dictProp.SRInformation) as DragonRecognitionProperties;
            return new DragonProfile(srInfo.UserName, srInfo.Topic, srInfo.DictationSource, -1, srInfo.RoamingDirectoryPath);
        }

        public virtual string[] GetDictationFilePaths(DictationPropertyControl dictPropControl, string adaptationFolderPath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetDictationFilePaths", "{0}", adaptationFolderPath);

            return dictPropControl.GetDictationPaths(adaptationFolderPath, false, false);
        }

        public virtual IDictationProperty GetDictationProperty(DictationPropertyControl dictPropControl, String filePath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetDictationProperty", "{0}", filePath);

            IDictationProperty dictProp = null;
            // The cache is tried first. On a miss, the property is loaded from the file and stored
            // in the cache, so a later call for the same path reuses it.
            dictPropControl.TryToGetDictationPropertyFromCache(filePath, out dictProp);
            if (dictProp == null)
            {
                dictPropControl.GetDictationProperty(filePath, ref dictProp);
                dictPropControl.SaveFileToCache(dictProp);
            }
            return dictProp;
        }

        public virtual bool IsFolderPathNotExists(string filePath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsFolderPathNotExists", "{0}", filePath);

            return !DirectoryHelper.directoryExists(filePath);
        }

        public virtual void AddUnknownWordsToCurrentProfile(VocabularyEntry[] unknownWords)
        {
            Trace.LogEnter("AdaptationManagerHelper", "AddUnknownWordsToCurrentProfile");

            // Passes a null progress callback to the two-argument overload.
            AddUnknownWordsToCurrentProfile(unknownWords, null);
        }

        public virtual void AddUnknownWordsToCurrentProfile(VocabularyEntry[] unknownWords, ProgressEventHandler progressCallback)
        {
            Trace.LogEnter("AdaptationManagerHelper", "AddUnknownWordsToCurrentProfile");

            AdaptationExecutor adaptationExecutor = ObjectFactory.GetInstance<AdaptationExecutor>(true);
            adaptationExecutor.AddUnknownWordsToCurrentProfile(unknownWords, progressCallback);
        }

        public virtual void AdaptLanguageModel(string dictationFilePath, DragonProfile dragonProfile,
                                        bool isOnlineRecognition)
        {
            Trace.LogEnter("AdaptationManagerHelper", "AdaptLanguageModel", "{0}, {1}", dictationFilePath, isOnlineRecognition);

            // The order is: check the file exists, switch the wrapper to the dictation's profile,
            // close the previous user only if the profile changed, save the user, copy a non-local
            // file to a temporary path, then run the vocabulary builder on it.
            if (!IsFileAvailable(dictationFilePath))
            {
                throw new LanguageModelAdaptationException(
                    String.Format("The file '{0}' does not exist!", dictationFilePath),
                    String.Format(CommonErrorStrings.ERROR_FILE_DOES_NOT_EXIST, dictationFilePath), null);
            }

            SingletonManager.DragonWrapper.UsedDragonProfile = dragonProfile;

            // The changed flag is read before CheckDragonProfileChanged is called.
            if (SingletonManager.DragonWrapper.IsUsedDragonProfileChanged)
            {
                SingletonManager.DragonWrapper.CloseUser(true);
            }
            SingletonManager.DragonWrapper.CheckDragonProfileChanged();

            // The user is saved before the builder runs, and saved again afterwards only for
            // online recognition.
            SingletonManager.DragonWrapper.SaveUser();

            bool containsLocalTempCopy = false;
            try
            {
                if (!DirectoryHelper.IsOnLocalDrive(dictationFilePath))
                {
                    // The temporary name keeps the source extension: a network file "rec.doc"
                    // becomes a generated temporary name plus ".doc". LocalTempPath is overwritten
                    // on each call, and the finally block deletes that path.
                    LocalTempPath = DirectoryHelper.getTemporaryFileNameWithPath() + Path.GetExtension(dictationFilePath);
                    CopyNetworkFileToLocalFolder(dictationFilePath, LocalTempPath);
                    dictationFilePath = LocalTempPath;
                    containsLocalTempCopy = true;
                }

                IDgnVocBuilder vocabularyBuilder = null;

                // A builder registered in ObjectFactory takes precedence; otherwise a new
                // DgnAdaptClass supplies one.
                if (ObjectFactory.ContainsInstance<IDgnVocBuilder>())
                {
                    vocabularyBuilder = ObjectFactory.GetInstance<IDgnVocBuilder>(false);
                }
                else
                {
                    IDgnAdapt dgnAdapt = new DgnAdaptClass();
                    vocabularyBuilder = dgnAdapt.VocabularyBuilder;
                }

                try
                {
                    DgnStrings strings = new DgnStringsClass();
                    strings.Add(dictationFilePath);
                    vocabularyBuilder.Run(strings, false, true, true, 0);
                }
                catch (Exception e)
                {
                    // A builder failure is wrapped in LanguageModelAdaptationException with the
                    // original as the inner exception, the same type the existence check throws.
                    throw new LanguageModelAdaptationException("Language Model adaptation has failed!",
                            RecognitionErrorStrings.ERROR_LANGUAGE_MODEL_ADAPTATION_HAS_FAILED, e);
                }

                if (isOnlineRecognition)
                {
                    SingletonManager.DragonWrapper.SaveUser();
                }
            }
            finally
            {
                // Deletion errors are swallowed so they cannot replace an exception already
                // leaving the try block.
                try
                {
                    if (containsLocalTempCopy)
                    {
                        DeleteLocalTempCopy(LocalTempPath);
                    }
                }
                catch
                {
                }
            }
        }

        public virtual bool IsFileAvailable(string filepath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsFileAvailable", "{0}", filepath);

            return File.Exists(filepath);
        }

        public virtual void CopyNetworkFileToLocalFolder(String source, String destination)
        {
            Trace.LogEnter("AdaptationManagerHelper", "CopyNetworkFileToLocalFolder", "{0}, {1}", source, destination);

            // File.Copy without overwrite throws if the destination exists; the destination is a
            // freshly generated temporary name.
            File.Copy(source, destination);
        }

        public virtual void DeleteLocalTempCopy(String filepath)
        {
            Trace.LogEnter("AdaptationManagerHelper", "DeleteLocalTempCopy", "{0}", filepath);

            File.Delete(filepath);
        }

        public virtual void ResetAdaptationDictationsState(IDictationProperty[] _processedDictations)
        {
            Trace.LogEnter("AdaptationManagerHelper", "ResetAdaptationDictationsState");

            // Only dictations still marked in progress are reset to waiting and saved. Null
            // entries and failures are skipped so that one bad dictation does not stop the rest.
            foreach (IDictationProperty dictProp in _processedDictations)
            {
                try
                {
                    if (dictProp != null && dictProp.State == enDictationState.ADAPTATION_IN_PROGRESS)
                    {
                        dictProp.State = enDictationState.WAITING_FOR_ADAPTATION;
                        dictProp.SaveDictationProperties();
                    }
                }
                catch
                {
                }
            }
        }

        #endregion Public Virtual Methods

        //------------------------------------------------------------------------------------------

        #region Private Methods

        public virtual Dictionary<DragonProfile, VocabularyExtensionData> GroupWordsByProfile(UnknownWordsDataTable unknownWords)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GroupWordsByProfile");

            // Rows flagged 1 seed a word list for each of their profiles. Rows flagged 2 add their
            // word to a single shared list. Every row registers its profiles in
            // profilesForWordsWithoutFlag, whatever its flag.
            Dictionary<DragonProfile, VocabularyExtensionData> profileWords = new Dictionary<DragonProfile, VocabularyExtensionData>();
            UnknownWordsRow row = null, laterRow = null;
            List<VocabularyEntry> entries = new List<VocabularyEntry>();
            List<DragonProfile> profilesForWordsWithoutFlag = new List<DragonProfile>();
            List<VocabularyEntry> wordsWithoutFlag = new List<VocabularyEntry>();

            for (int i = 0; i < unknownWords.Rows.Count; i++)
            {
                row = unknownWords.Rows[i] as UnknownWordsRow;
                // For a flag-1 row, each of its profiles without a list gets one: this row's word
                // plus every later row with a non-zero flag that is relevant to the profile,
                // skipping duplicates. A profile that already has a list is not extended, because
                // the scan that built it already covered this row's position.
                if (row.AddToVocabulary == 1)
                {
                    foreach (DragonProfile profile in row.Profiles)
                    {
                        if (!IsProfileInCollection(profilesForWordsWithoutFlag, profile))
                        {
                            profilesForWordsWithoutFlag.Add(profile);
                        }

                        if (!IsProfileInCollection(profileWords.Keys, profile))
                        {
                            entries.Clear();
                            entries.Add(row.VocabularyEntry);
                            // entries is shared and cleared before each use; ToArray copies it
                            // into the stored data.
                            for (int j = i + 1; j < unknownWords.Rows.Count; j++)
                            {
                                laterRow = unknownWords.Rows[j] as UnknownWordsRow;
                                if (laterRow.AddToVocabulary != 0 &&
                                    !IsVocabularyEntryInCollection(entries, laterRow.VocabularyEntry) &&
                                    laterRow.IsRelevantForProfile(profile)
                                    )
                                {
                                    entries.Add(laterRow.VocabularyEntry);
                                }
                            }
                            if (entries.Count > 0)
                            {
                                profileWords[profile] = new VocabularyExtensionData(entries.ToArray());
                            }
                        }
                    }
                }
                else
                {
                    foreach (DragonProfile profile in row.Profiles)
                    {
                        if (!IsProfileInCollection(profilesForWordsWithoutFlag, profile))
                        {
                            profilesForWordsWithoutFlag.Add(profile);
                        }
                    }
                    // Flag-2 words are collected once, regardless of profile. Rows with other
                    // flags only contribute their profiles.
                    if (row.AddToVocabulary == 2 && !IsVocabularyEntryInCollection(wordsWithoutFlag, row.VocabularyEntry))
                    {
                        wordsWithoutFlag.Add(row.VocabularyEntry);
                    }
                }
            }
            // Example: r0 "x" flag 1 for P, r1 "y" flag 2 for Q, r2 "z" flag 1 for P, with r2 the
            // only later row relevant to P. P gets [x,z] and y is set aside. At the end P becomes
            // [x,z,y], and Q, which had no list, gets [y].
            if (wordsWithoutFlag.Count > 0)
            {
                foreach (DragonProfile profileWithoutFlag in profilesForWordsWithoutFlag)
                {
                    // Looks up the key instance already in the dictionary, matched with ==, so
                    // that profile's list is extended rather than a second entry being added.
                    DragonProfile realProfileWithoutFlag = GetProfileFromCollection(profileWords.Keys, profileWithoutFlag);
                    if (realProfileWithoutFlag != null)
                    {
                        entries.Clear();
                        entries.AddRange(profileWords[realProfileWithoutFlag].UnknownWords);
                        foreach (VocabularyEntry entry in wordsWithoutFlag)
                        {
                            // List.Contains compares with Equals, whereas
                            // IsVocabularyEntryInCollection compares with ==.
                            if (!entries.Contains(entry))
                            {
                                entries.Add(entry);
                            }
                        }
                        profileWords[realProfileWithoutFlag].UnknownWords = entries.ToArray();
                    }
                    else
                    {
                        profileWords[profileWithoutFlag] = new VocabularyExtensionData(wordsWithoutFlag.ToArray());
                    }
                }
            }
            return profileWords;
        }

        private bool IsProfileInCollection(ICollection<DragonProfile> profiles, DragonProfile profile)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsProfileInCollection");

            return GetProfileFromCollection(profiles, profile) != null;
        }

        private DragonProfile GetProfileFromCollection(ICollection<DragonProfile> profiles, DragonProfile profile)
        {
            Trace.LogEnter("AdaptationManagerHelper", "GetProfileFromCollection");

            // A linear scan returning the first element equal by ==. For dictionary keys this
            // visits every key rather than hashing.
            foreach (DragonProfile p in profiles)
            {
                if (p == profile)
                {
                    return p;
                }
            }
            return null;
        }

        private bool IsVocabularyEntryInCollection(ICollection<VocabularyEntry> entries, VocabularyEntry entry)
        {
            Trace.LogEnter("AdaptationManagerHelper", "IsVocabularyEntryInCollection");

            // A linear scan comparing entries with ==.
            foreach (VocabularyEntry e in entries)
            {
                if (e == entry)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Private Methods

        public virtual IDictationProperty[] GetDictationPropertyObjectsForFolder(DictationPropertyControl dictPropControl, string folderPath)
        {
            // Returns the DictationProperties of the control's result, or null when the control
            // returns no result for the folder.
            var result = dictPropControl.GetDictationPropertiesOfAllFiles(folderPath, true, false, false);
            if (result != null)
            {
                return result.DictationProperties;
            }

            return null;
        }
    }
}
