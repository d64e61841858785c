/*
 * Narrows the dictations an IDictationSource reports to those in one watched folder and passes
 * them on through NewDictationArrived. SetDictationSourcePath trims the path, does nothing when
 * path and subfolder depth are unchanged, stops the previous watch by its SourceID, starts a new
 * one and stores the ID it returns. A reported dictation is forwarded only when a path is set and
 * its folder is the watched folder or, depending on the depth setting, a subfolder of it. Most
 * steps catch and log their own exceptions instead of throwing to the caller.
 */
using ValdeZa.SpeechExec.DictController;
using System;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class ExternalRecognitionListSource : IExternalRecognitionListSource
    {
        /// <summary>
        /// The source this class subscribes to in the constructor and on which it starts and stops
        /// its single watch.
        /// </summary>
        private IDictationSource _dictationSource;
        /// <summary>
        /// Watched folder without a trailing backslash; an empty value means no watch, and every
        /// report is dropped.
        /// </summary>
        private string _sourcePath;
        /// <summary>
        /// How deep below the watched folder a dictation may lie and still be forwarded.
        /// </summary>
        private FileSystemWatcherSubfolderHierarchyLevelsEnum _watchedSubfolderHierarchyLevels;

        public event Action<IDictationProperty> NewDictationArrived;

        public ExternalRecognitionListSource(IDictationSource dictationSource)
        {
            Trace.LogDebug("ExternalRecognitionListSource");
            _dictationSource = dictationSource;
            _dictationSource.NewDictationArrived += OnNewDictationArrived;
            // Starting empty makes the first call with a non-empty path count as a change, while a
            // first call with an empty path and OnlyTopLevel is skipped.
            _sourcePath = "";
            _watchedSubfolderHierarchyLevels = FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel;
        }

        /// <summary>
        /// Watches the folder alone, or with its first level of subfolders (the SR server's setting).
        /// </summary>
        public void SetDictationSourcePath(string sourcePath, bool watchFirstLevelSubfolders)
        {
            // true maps to TopLevelAndFirstLevelChildren and false to OnlyTopLevel;
            // TopLevelWithAllSubfolders can only be set through the other overload.
            SetDictationSourcePath(sourcePath, watchFirstLevelSubfolders
                ? FileSystemWatcherSubfolderHierarchyLevelsEnum.TopLevelAndFirstLevelChildren
                : FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
        }

        public void SetDictationSourcePath(string sourcePath, FileSystemWatcherSubfolderHierarchyLevelsEnum watchedSubfolderHierarchyLevels)
        {
            Trace.LogEnter("ExternalRecognitionListSource", "SetDictationSourcePath");

            try
            {
                Trace.Log("sourcePath = '" + sourcePath + "', watchedSubfolderHierarchyLevels = '" + watchedSubfolderHierarchyLevels.ToString() + "'");
                // A trailing backslash is removed so that C:\In\ and C:\In compare equal in the
                // change check; if this throws, the path is used as given.
                sourcePath = DirectoryHelper.removeExistingBackslashFromEnd(sourcePath);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            // When folder (ignoring case) and depth match the current ones, the running watch is
            // kept as it is.
            if (!CheckNeedToSetDictationSourcePath(sourcePath, watchedSubfolderHierarchyLevels))
            {
                return;
            }

            // Stop must run first, because it uses the old SourceID and _sourcePath, and
            // StartNewWatcherIfNeeded overwrites _sourcePath.
            StopExistingWatcherIfNeeded();
            StartNewWatcherIfNeeded(sourcePath, watchedSubfolderHierarchyLevels);

        }



        private bool CheckNeedToSetDictationSourcePath(string sourcePath, FileSystemWatcherSubfolderHierarchyLevelsEnum watchedSubfolderHierarchyLevels)
        {
            Trace.LogEnter("ExternalRecognitionListSource", "CheckNeedToSetDictationSourcePath");

            try
            {
                // The comparison ignores case, so C:\IN and c:\in count as the same folder.
                if (string.Compare(_sourcePath, sourcePath, true) == 0 && _watchedSubfolderHierarchyLevels == watchedSubfolderHierarchyLevels)
                {
                    Trace.LogDebug("sourcePath and watchFirstLevelSubFolders are unchanged, skipping SetDictationSourcePath!");
                    Trace.LogDebug("_sourcePath = '" + _sourcePath + "' sourcePath = '" + sourcePath + "'");
                    Trace.LogDebug($"_watchedSubfolderHierarchyLevels = '{_watchedSubfolderHierarchyLevels}', watchedSubfolderHierarchyLevels = '{watchedSubfolderHierarchyLevels}'");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            // Also reached after an exception, so a failed check leads to a restart of the watch.
            return true;
        }

        private void StopExistingWatcherIfNeeded()
        {
            Trace.LogEnter("ExternalRecognitionListSource", "StopExistingWatcherIfNeeded");

            try
            {
                // If there is already a existing watcher, stop it
                if (!string.IsNullOrEmpty(SourceID) && !string.IsNullOrWhiteSpace(_sourcePath))
                {
                    // SourceID keeps its value after stopping; it is replaced only when a new
                    // watch starts.
                    _dictationSource.StopWatch(SourceID);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private void StartNewWatcherIfNeeded(string sourcePath, FileSystemWatcherSubfolderHierarchyLevelsEnum watchedSubfolderHierarchyLevels)
        {
            Trace.LogEnter("ExternalRecognitionListSource", "StartNewWatcherIfNeeded");

            try
            {
                // Stored before the blank check, so setting an empty path stops forwarding even
                // though no new watch is started.
                _sourcePath = sourcePath;
                _watchedSubfolderHierarchyLevels = watchedSubfolderHierarchyLevels;

                if (!string.IsNullOrWhiteSpace(sourcePath))
                {
                    // StartWatch takes only a bool, so any depth other than OnlyTopLevel,
                    // including TopLevelWithAllSubfolders, is passed as true.
                    bool watchFirstLevelSubFolders = _watchedSubfolderHierarchyLevels != FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel;
                    string StartWatchReturnValue;
                    _dictationSource.StartWatch(_sourcePath, out StartWatchReturnValue, watchFirstLevelSubFolders);
                    // The ID returned through the out parameter is the one
                    // StopExistingWatcherIfNeeded later passes to StopWatch.
                    SourceID = StartWatchReturnValue;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private void OnNewDictationArrived(IDictationProperty dictProp)
        {
            Trace.LogDebug("OnNewDictationArrived", dictProp.DictationFileName);
            try
            {
                // With no watched path nothing is forwarded, even if the source still reports
                // dictations.
                if (SourcePath == null || string.IsNullOrEmpty(SourcePath.Trim()))
                {
                    Trace.LogDebug("ExternalRecognitionListSource.Source property is not set!");
                    return;
                }

                if (!IsDictationPathValid(dictProp))
                {
                    return;
                }

                // Subscribers run on whatever thread the dictation source raised its event on.
                NewDictationArrived?.Invoke(dictProp);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }

        private bool IsDictationPathValid(IDictationProperty dictProp)
        {
            Trace.LogDebug("ExternalRecognitionListSource", "IsDictationPathValid");
            try
            {
                // XMLFileName is used when DictationFileName is empty; the folder is lower-cased,
                // so C:\In\Sub\a.dss gives c:\in\sub.
                string dictationDirectoryPathName = Path.GetDirectoryName((string.IsNullOrEmpty(dictProp.DictationFileName) ? dictProp.XMLFileName : dictProp.DictationFileName)).ToLower();
                // The expected folder is lower-cased and stripped of trailing slashes of either
                // kind, so C:\In\ gives c:\in.
                string expectedDirectory = SourcePath.ToLower().Trim().TrimEnd('/', '\\');

                if (dictationDirectoryPathName != expectedDirectory)
                {
                    // With TopLevelWithAllSubfolders, any folder that differs from the watched one
                    // is accepted without further checks.
                    if (FileSystemWatcherSubfolderHierarchyLevelsEnum.TopLevelWithAllSubfolders == _watchedSubfolderHierarchyLevels)
                    {
                        return true;
                    }
                    if (FileSystemWatcherSubfolderHierarchyLevelsEnum.TopLevelAndFirstLevelChildren == _watchedSubfolderHierarchyLevels)
                    {
                        // Passes only when the parent is the watched folder: c:\in\sub has parent
                        // c:\in and passes, while c:\in\sub\deep has parent c:\in\sub and fails.
                        DirectoryInfo dictationDirectory = new DirectoryInfo(dictationDirectoryPathName);
                        DirectoryInfo expectedDirectoryInfo = new DirectoryInfo(expectedDirectory);

                        if (dictationDirectory.Parent.FullName == expectedDirectoryInfo.FullName)
                        {
                            return true;
                        }
                    }
                    // OnlyTopLevel with a different folder, or a folder more than one level down,
                    // ends here.
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                // Any failure while comparing paths counts as invalid, so the dictation is
                // dropped.
                return false;
            }
        }

        // Public properties

        public string SourcePath
        {
            get
            {
                return _sourcePath;
            }
            private set
            {
                _sourcePath = value;
            }
        }

        /// <summary>
        /// The setter is public, so an ID written from outside is the one the next path change
        /// passes to StopWatch.
        /// </summary>
        public string SourceID { get; set; }
    }
}
