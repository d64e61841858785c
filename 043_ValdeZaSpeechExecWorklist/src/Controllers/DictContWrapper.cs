using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The worklist's access to the dictation controller (039): the property control over the group's dictation
    /// property configuration, its file manager, the configured properties, and the file jobs and rules on
    /// dictations (who may edit, delete or open one) that the worklist's functions ask for.
    /// </summary>
    internal static partial class DictContWrapper
    {
        /// <summary>The states in which a user works on the dictation; another user's such dictation is locked.</summary>
        private static readonly enDictationState[] InProgressStates =
        {
            enDictationState.DICTATION_INPROGRESS, enDictationState.TRANSCRIPTION_INPROGRESS,
            enDictationState.CORRECTION_INPROGRESS, enDictationState.ADAPTATION_IN_PROGRESS,
            enDictationState.TRANSCRIPTION_SERVICE_IN_PROGRESS, enDictationState.SPEECHLIVE_SPEECH_RECOGNITION_IN_PROGRESS
        };

        private static DictationPropertyControl s_propController;
        private static IDictationFileManager s_fileManager;
        private static IDictationPropertyConfiguration s_config;
        private static IDictationPropertyInformation[] s_allDictPropInfos = new IDictationPropertyInformation[0];

        internal static DictationPropertyControl DictPropController => s_propController;

        internal static IDictationFileManager DictFileMan => s_fileManager;

        internal static IDictationPropertyInformation[] AllDictPropInfos => s_allDictPropInfos;

        internal static string[] AllDictPropIDs => s_allDictPropInfos.Select(i => i.PropertyIdentifier).ToArray();

        internal static string[] CustomPropertyIdentifiers => s_allDictPropInfos.Where(i => i.CustomProperty).Select(i => i.PropertyIdentifier).ToArray();

        /// <summary>The drive (folder) of the connected DPM; dictations below it are the device's.</summary>
        internal static string DPM2Path
        {
            get { return s_fileManager?.DPM2Path ?? ""; }
            set { if (s_fileManager != null) s_fileManager.DPM2Path = value; }
        }

        internal static string AuthorDisplayText => DisplayName("Author");

        internal static string StateDisplayText => DisplayName("Status");

        internal static string LastModifiedTimeDisplayText => DisplayName("LastModified");

        /// <summary>Opens the dictation property configuration of the group (SpeechExecEnvironment).</summary>
        internal static void initialize()
        {
            Trace.LogEnter("DictContWrapper", "initialize");
            initialize(SpeechExecEnvironment.I.DictationPropertyConfigurationFilePath);
        }

        /// <summary>The Enterprise Manager's form: the configuration file of the group being edited.</summary>
        internal static void initializeEMA(string propCfgFilePath)
        {
            Trace.LogEnter("DictContWrapper", "initializeEMA", "{0}", propCfgFilePath);
            initialize(propCfgFilePath);
        }

        private static void initialize(string configFile)
        {
            deinitialize();
            var control = new DictationPropertyControl();
            control.Initialize(configFile, true);
            s_propController = control;
            control.GetDictationFileManager(ref s_fileManager);
            control.GetDictationPropertyConfiguration(ref s_config);
            IDictationPropertyInformation[] infos = null;
            s_config.GetDictationPropertyInformationForAll(ref infos);
            s_allDictPropInfos = infos ?? new IDictationPropertyInformation[0];
            initDictPropUI(configFile);
        }

        /// <summary>Sets up the dictation properties dialog (040) on the same configuration.</summary>
        static partial void initDictPropUI(string configFile);

        internal static void deinitialize()
        {
            Trace.LogEnter("DictContWrapper", "deinitialize");
            if (s_propController != null)
            {
                s_propController.DeInitialize();
            }
            s_propController = null;
            s_fileManager = null;
            s_config = null;
            s_allDictPropInfos = new IDictationPropertyInformation[0];
        }

        /// <summary>Switches the dictation cache on, so folders are read from it when their files are unchanged.</summary>
        internal static void initDictationCaching()
        {
            Trace.LogEnter("DictContWrapper", "initDictationCaching");
            s_propController?.InitalizeCache(SpeechExecEnvironment.I?.DictationPropertyConfigurationFilePath);
        }

        /// <summary>Writes the cache file of every folder the worklist watches.</summary>
        internal static void saveDictationCache()
        {
            Trace.LogEnter("DictContWrapper", "saveDictationCache");
            if (s_propController == null || UserSettController.I == null)
            {
                return;
            }
            foreach (var folder in UserSettController.I.getFolderItems().Select(f => DirectoryHelper.resolvePath(f.Path)).Distinct())
            {
                if (Directory.Exists(folder))
                {
                    s_propController.CreateDictationCacheForDirectory(folder);
                }
            }
        }

        /// <summary>The dictation properties: identifier and the name shown for it (as the templates name them).</summary>
        internal static Dictionary<string, string> GetDictationPropertyNameList()
        {
            var names = new Dictionary<string, string>();
            foreach (IDictationPropertyInformation info in s_allDictPropInfos)
            {
                names[info.PropertyIdentifier] = string.IsNullOrEmpty(info.DisplayName) ? info.PropertyIdentifier : info.DisplayName;
            }
            return names;
        }

        internal static bool isExistingDictPropertyID(string sPropertyID)
        {
            return s_allDictPropInfos.Any(i => i.PropertyIdentifier == sPropertyID);
        }

        internal static IDictationPropertyInformation getDictationPropertyInfoObject(string sPropertyID)
        {
            return s_allDictPropInfos.FirstOrDefault(i => i.PropertyIdentifier == sPropertyID);
        }

        /// <summary>The dictation's properties, null when the file is no dictation or can't be read.</summary>
        internal static IDictationProperty getDictationPropertyObject(string sDictFileSpec)
        {
            try
            {
                return getDictationPropertyObjectWithExceptionThrown(sDictFileSpec);
            }
            catch (Exception ex)
            {
                Trace.LogError("getDictationPropertyObject " + sDictFileSpec + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>The dictation's properties, from the dictation cache where allowed; null when they can't be read.</summary>
        internal static IDictationProperty getDictationPropertyObject(string sDictFileSpec, bool bUseCache)
        {
            try
            {
                IDictationProperty prop = null;
                s_propController.GetDictationProperty(sDictFileSpec, ref prop, bUseCache);
                return prop;
            }
            catch (Exception ex)
            {
                Trace.LogError("getDictationPropertyObject " + sDictFileSpec + ": " + ex.Message);
                return null;
            }
        }

        internal static IDictationProperty getDictationPropertyObjectWithExceptionThrown(string sDictFileSpec)
        {
            IDictationProperty prop = null;
            s_propController.GetDictationProperty(sDictFileSpec, ref prop);
            return prop;
        }

        internal static IDictationFileAudioInformation getDictationAudioInfoObject(string sDictFileSpec)
        {
            IDictationFileAudioInformation info = null;
            s_propController.GetDictationFileAudioInformation(sDictFileSpec, ref info);
            return info;
        }

        internal static string getEnumText(string sPropertyID, int iValue)
        {
            var info = getDictationPropertyInfoObject(sPropertyID);
            var item = info?.EnumValues?.FirstOrDefault(e => e.Value == iValue);
            return item != null ? item.Identifier : iValue.ToString();
        }

        /// <summary>The texts of a multiple-choice value ("1,3").</summary>
        internal static string[] getMultiEnumTextArray(string sPropertyID, string sValue)
        {
            return (sValue ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => { int i; return int.TryParse(v.Trim(), out i) ? getEnumText(sPropertyID, i) : v.Trim(); })
                .ToArray();
        }

        /// <summary>The user's name as it is written into the dictations he works on.</summary>
        private static string CurrentUserName
        {
            get
            {
                string name = UserSettController.QuickAccess?.Rules_ActiveAuthorProfileName;
                return string.IsNullOrEmpty(name) ? Environment.UserName : name;
            }
        }

        /// <summary>
        /// Locked for this user: another user has it open, or another user works on it (an in-progress state).
        /// </summary>
        internal static bool isLockedForCurrentUser(bool bLocked, enDictationState state, string sLastUserName)
        {
            if (!bLocked && !InProgressStates.Contains(state))
            {
                return false;
            }
            return !string.IsNullOrEmpty(sLastUserName) && !StringHelper.compare(sLastUserName, CurrentUserName, true);
        }

        private static bool isLockedForCurrentUser(IDictationProperty prop)
        {
            return isLockedForCurrentUser(prop.Locked, prop.State, prop.LastUserName);
        }

        /// <summary>The user may change the dictation's properties: it is no DPM file, not read-only and not locked for him.</summary>
        internal static bool isDictPropEditableByUser(string sDictFileSpec)
        {
            var prop = getDictationPropertyObject(sDictFileSpec);
            return prop != null && !isDPMFile(sDictFileSpec) && !s_fileManager.IsDictationReadOnly(sDictFileSpec) && !isLockedForCurrentUser(prop);
        }

        internal static bool isDictPropEditableByUser(IDictationProperty prop)
        {
            return prop != null && isDictPropEditableByUser(prop.DictationFileName);
        }

        /// <summary>The user may record into the sound file: not locked for him, and an author's own finished work
        /// stays closed once the transcriptionist has it.</summary>
        internal static bool isSoundFileEditableByUser(IDictationProperty prop)
        {
            if (prop == null || isLockedForCurrentUser(prop))
            {
                return false;
            }
            return !(RoleInfo.IsAuthor && prop.State >= enDictationState.TRANSCRIPTION_INPROGRESS && prop.State <= enDictationState.TRANSCRIPTION_FINISHED);
        }

        internal static bool isDeletableForCurrentUser(string sDictFileSpec)
        {
            var prop = getDictationPropertyObject(sDictFileSpec);
            if (prop == null || isLockedForCurrentUser(prop))
            {
                return false;
            }
            var settings = UserSettController.QuickAccess;
            if (settings == null || settings.WL_AllowToDeleteDictManuallyAll)
            {
                return true;
            }
            return settings.WL_AllowToDeleteDictOrFolderManually
                && (string.IsNullOrEmpty(prop.Author) || StringHelper.compare(prop.Author, CurrentUserName, true));
        }

        internal static string[] getDeletableDictForCurrentUser(string[] arrFileSpecs)
        {
            return (arrFileSpecs ?? new string[0]).Where(isDeletableForCurrentUser).ToArray();
        }

        internal static string[] getNotLockedDictsForCurrentUser(string[] arrFileSpecs)
        {
            return (arrFileSpecs ?? new string[0]).Where(f =>
            {
                var prop = getDictationPropertyObject(f);
                return prop != null && !isLockedForCurrentUser(prop);
            }).ToArray();
        }

        /// <summary>The file lies on the connected DPM.</summary>
        internal static bool isDPMFile(string sFileSpec)
        {
            string dpm = DPM2Path;
            return !string.IsNullOrEmpty(dpm) && !string.IsNullOrEmpty(sFileSpec)
                && sFileSpec.StartsWith(DirectoryHelper.addMissingBackslash(dpm), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A special instruction: "namei.ext" beside the dictation "name.ext".</summary>
        internal static bool isSpecInstrFile(string sFileSpec)
        {
            string name = Path.GetFileNameWithoutExtension(sFileSpec);
            if (string.IsNullOrEmpty(name) || !name.EndsWith("i", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string dictation = Path.Combine(Path.GetDirectoryName(sFileSpec) ?? "", name.Substring(0, name.Length - 1) + Path.GetExtension(sFileSpec));
            return File.Exists(dictation);
        }

        internal static string[] ExcludeDpmVoicePromptDirectories(string[] subDirs)
        {
            return s_fileManager.ExcludeDpmVoicePromptDirectories(subDirs);
        }

        internal static bool HasExistingAttachedDocument(IDictationProperty prop)
        {
            return prop != null && HasExistingAttachedDocument(prop.DictationFileName, prop.MainDocumentFileName);
        }

        /// <summary>The dictation's main document is named and lies beside it (or at its full path).</summary>
        internal static bool HasExistingAttachedDocument(string sDictFileSpec, string sMainDocumentFileName)
        {
            if (string.IsNullOrEmpty(sMainDocumentFileName))
            {
                return false;
            }
            string doc = Path.IsPathRooted(sMainDocumentFileName)
                ? sMainDocumentFileName
                : Path.Combine(Path.GetDirectoryName(sDictFileSpec) ?? "", sMainDocumentFileName);
            return File.Exists(doc);
        }

        internal static void deleteDictation(string sDictFileSpec)
        {
            s_fileManager.Delete(sDictFileSpec);
        }

        /// <summary>Copies the dictation (with its XML, special instruction and documents) into a folder.</summary>
        internal static void copyDictation(string sDictFileSpec, string sDestFolder)
        {
            s_fileManager.Copy(sDictFileSpec, sDestFolder);
        }

        /// <summary>Moves the dictation with its side files; none there, nothing to move (a copy first moves aside a dictation of the same name at the destination).</summary>
        internal static void moveDictation(string sDictFileSpec, string sTargetFileSpec)
        {
            if (File.Exists(sDictFileSpec))
            {
                s_fileManager.Move(sDictFileSpec, sTargetFileSpec);
            }
        }

        /// <summary>Copies the dictation under another name; one by one, the worklist shows each copy at once.</summary>
        internal static void copyDictationWithNewName(string sDictFileSpec, string sTargetFileSpec, enDictationRefreshMode refreshMode)
        {
            s_fileManager.CopyAndRename(sDictFileSpec, sTargetFileSpec);
            if (refreshMode == enDictationRefreshMode.REFRESH_ONE_BY_ONE)
            {
                FolderDSManager.I?.refreshDictationEntry(sTargetFileSpec);
            }
        }

        /// <summary>Removes the read-only flag; a file that can't be changed is logged and left as it is.</summary>
        internal static void clearReadOnlyDictationFlagSafe(string sDictFileSpec)
        {
            try
            {
                if (s_fileManager.IsDictationReadOnly(sDictFileSpec))
                {
                    s_fileManager.HandleReadOnlyFlag(sDictFileSpec, false);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private static string DisplayName(string sPropertyID)
        {
            return getDictationPropertyInfoObject(sPropertyID)?.DisplayName ?? sPropertyID;
        }
    }
}
