using System.Collections.Specialized;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Helpers;

namespace ValdeZa.SpeechExec.Worklist.DPMAutoDownload
{
    /// <summary>
    /// Downloads the dictations of a connected device (DPM, SpeechAir) or of the manually assigned device path into
    /// the worklist: each to its author's profile folder where that exists, else the author's finished (an EOL-marked
    /// dictation) or suspended folder, a transcriptionist's pending folder; moved off the device where its settings say
    /// so (else copied), in "for transcription" state where the settings enforce it, then renamed by its properties
    /// and sent as the download settings say.
    /// </summary>
    internal sealed class DPMAutoDownloadHelper
    {
        private static readonly DPMAutoDownloadHelper s_instance = new DPMAutoDownloadHelper();

        private DPMAutoDownloadHelper()
        {
        }

        internal static DPMAutoDownloadHelper I => s_instance;

        /// <summary>The preferred folder where it exists (or can be made); otherwise the fallback.</summary>
        internal static string determineFolder(string preferredFolder, string fallbackFolder)
        {
            if (!string.IsNullOrEmpty(preferredFolder))
            {
                try
                {
                    string resolved = DirectoryHelper.resolvePath(preferredFolder);
                    if (!Directory.Exists(resolved))
                    {
                        Directory.CreateDirectory(resolved);
                    }
                    return resolved;
                }
                catch (Exception ex)
                {
                    Trace.LogWarning("DPMAutoDownloadHelper.determineFolder: " + preferredFolder + ": " + ex.Message);
                }
            }
            return fallbackFolder;
        }

        /// <summary>
        /// The files' names after a DS2 to DSS conversion: a file the conversion map (source to result) names becomes
        /// its result, the others stay.
        /// </summary>
        internal string[] determineNewNamesAfterConversion(string[] originalFileSpecs, NameValueCollection convertedFileSpecs)
        {
            return (originalFileSpecs ?? new string[0]).Select(f =>
            {
                string result = convertedFileSpecs?[f];
                return string.IsNullOrEmpty(result) ? f : result;
            }).ToArray();
        }

        /// <summary>"Download now": downloads whether or not automatic download is on.</summary>
        internal void performDPMManualDownload()
        {
            Trace.LogEnter(nameof(DPMAutoDownloadHelper), nameof(performDPMManualDownload));
            download(enDPMDownloadType.FromDPM);
        }

        /// <summary>The automatic download on connecting a device (or finding the manual path); nothing where it is off.</summary>
        internal void performDPMAutoDownload(enDPMDownloadType downloadType)
        {
            Trace.LogEnter(nameof(DPMAutoDownloadHelper), nameof(performDPMAutoDownload), "{0}", downloadType);
            if (!UserSettController.QuickAccess.DPM_AutoDownloadEnabled)
            {
                return;
            }
            download(downloadType);
        }

        /// <summary>Where the device's dictations are: the manual path, or the connected device's drive.</summary>
        private static string sourcePath(enDPMDownloadType downloadType)
        {
            if (downloadType == enDPMDownloadType.FromManualPath)
            {
                return DirectoryHelper.resolvePath(UserSettController.QuickAccess.DPM_ManuallyAssignedPath);
            }
            return DictContWrapper.DPM2Path;
        }

        /// <summary>The device's dictation files (in all its folders).</summary>
        internal static string[] DictationsOnDevice(string devicePath)
        {
            if (string.IsNullOrEmpty(devicePath) || !Directory.Exists(devicePath))
            {
                return new string[0];
            }
            return Directory.GetFiles(devicePath, "*", SearchOption.AllDirectories).Where(ExtensionConstants.fileHasMediaExtension)
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
        }

        private void download(enDPMDownloadType downloadType)
        {
            string[] files = DictationsOnDevice(sourcePath(downloadType));
            Trace.Log("DPMAutoDownloadHelper.download: " + files.Length + " dictation(s) from " + downloadType);
            if (files.Length == 0)
            {
                return;
            }
            bool enforcePending = UserSettController.I.getBoolItem(SettingIDs.DPM_EnforceTranPendingStateForDPMDownloadedFiles).BoolValue;
            bool deleteFromDevice = deleteAfterDownload(downloadType);
            var byFolder = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                string folder = targetFolder(file);
                if (string.IsNullOrEmpty(folder))
                {
                    continue;
                }
                List<string> list;
                if (!byFolder.TryGetValue(folder, out list))
                {
                    byFolder[folder] = list = new List<string>();
                }
                list.Add(file);
            }
            var downloaded = new List<string>();
            foreach (KeyValuePair<string, List<string>> target in byFolder)
            {
                FileOpThreadParam result = DictCopyHelper.copyDictations(target.Key, target.Value.ToArray(), deleteFromDevice, true,
                    enforcePending ? enDictationState.TRANSCRIPTION_PENDING : (enDictationState)(-1));
                downloaded.AddRange(target.Value.Select(f => Path.Combine(target.Key, Path.GetFileName(f))).Where(File.Exists));
            }
            afterDownload(downloaded);
        }

        /// <summary>Whether downloaded dictations leave the device: the DPM's own setting, the manual path's or the SpeechAir's.</summary>
        private static bool deleteAfterDownload(enDPMDownloadType downloadType)
        {
            switch (downloadType)
            {
                case enDPMDownloadType.FromManualPath:
                    return UserSettController.I.getBoolItem(SettingIDs.DPM_DeleteFilesFromManualPath).BoolValue;
                case enDPMDownloadType.FromSpeechAir:
                    return UserSettController.I.getBoolItem(SettingIDs.SpeechAir_DeleteFilesAfterDownload).BoolValue;
                default:
                    return DPMController.I.DeleteFilesAfterDownload;
            }
        }

        /// <summary>The folder a device dictation goes to.</summary>
        private static string targetFolder(string file)
        {
            IDictationProperty prop = null;
            try
            {
                prop = DictContWrapper.getDictationPropertyObject(file);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            string roleFolder = RoleInfo.IsAuthor
                ? (prop != null && prop.EOL ? UserSettController.QuickAccess.AUTH_FINISH_FOLDER_PATH : UserSettController.QuickAccess.AUTH_SUSPENDED_FOLDER_PATH)
                : UserSettController.QuickAccess.TRAN_PENDING_FOLDER_PATH;
            string author = prop?.Author ?? "";
            return author.Length > 0 ? determineFolder(UserSettController.I.getDestinationFolderFromAuthorProfile(author), roleFolder) : roleFolder;
        }

        /// <summary>The download settings' follow-ups: rename by properties, mail, FTP.</summary>
        private static void afterDownload(List<string> downloaded)
        {
            bool sendMail = UserSettController.I.getBoolItem(SettingIDs.DPM_SendByMailAfterDownload).BoolValue;
            bool sendFtp = UserSettController.I.getBoolItem(SettingIDs.DPM_SendByFTPAfterDownload).BoolValue;
            foreach (string file in downloaded)
            {
                string current = file;
                if (UserSettController.I.getBoolItem(SettingIDs.DPM_RenameDownloadedDictFilenameUsingDictProps).BoolValue && RenameByDictPropsHelper.I != null)
                {
                    FileOperationResult renamed = RenameByDictPropsHelper.I.renameByDictProps(current, true, false);
                    if (renamed.OperationHappened)
                    {
                        current = renamed.DestinationFileInfo.FullName;
                    }
                }
                if (DeliveryController.I != null)
                {
                    if (sendMail)
                    {
                        DeliveryController.I.manualEMailDeliverDictationIfConfigured(current);
                    }
                    if (sendFtp)
                    {
                        DeliveryController.I.manualFTPDeliverDictationIfConfigured(current);
                    }
                }
            }
        }
    }
}
