/*
 * Restores the SEERoot configuration folder from a backup zip. The user picks a file, which is
 * checked for existence, readability and required entries. After confirmation, the live subfolders
 * are renamed aside and the archive is extracted over the SEERoot path. Every step writes a
 * success or failure line to the shared Results collection, which each browse or run clears first.
 * RunImport fixes the order: file checks, content checks with a user prompt, a write check on
 * SEERoot, renaming, then extraction on a background task behind a modal progress window.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
    using SpExec.Core.UI;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Forms;
    using System.IO;
    using System;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.Common.Utility;
    using System.IO.Compression;
    using System.Linq;
    using ValdeZa.SpeechExec.Worklist.Forms;
    using System.Threading.Tasks;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
    using System.Text;

    /// <summary>
    /// Holds the chosen zip path between browsing and running, so RunImport checks the file the
    /// user picked again, even if it changed on disk since.
    /// </summary>
    public class RestoreSystemConfigVM : ObservableObject
    {
        /// <summary>
        /// One of two separate confirmations; IsBothConfirmationsAccepted is true only when both
        /// this flag and the next are set.
        /// </summary>
        private bool _isConfirmation1Accepted;
        private bool _isConfirmation2Accepted;
        /// <summary>
        /// Log of restore steps shown to the user; it is never replaced, only cleared and appended
        /// to, so a bound view keeps the same instance.
        /// </summary>
        private ObservableCollection<RestoreStepItem> _results;
        /// <summary>
        /// Set true after a successful browse and set back to false only after a fully successful
        /// restore.
        /// </summary>
        private bool _isZipFileReadyToRestore;
        /// <summary>
        /// Path of the last file chosen in the dialog; it is stored before validation, so it may
        /// point at a file that failed the checks.
        /// </summary>
        private string _zipFilePath;

        public RestoreSystemConfigVM()
        {
            Trace.LogEnter("RestoreSystemConfigVM", "RestoreSystemConfigVM");
            _results = new ObservableCollection<RestoreStepItem>();
            // BrowseForZip takes an IWindow, while the other two commands take a WPF Window, which
            // ValidateZipContents and Close use as message box owner and for DialogResult.
            BrowseForZipFileCommand = new RelayCommand<IWindow>(window => { BrowseForZip(window); });
            RunImportCommand = new RelayCommand<Window>(window => { RunImport(window); });
            CloseCommand = new RelayCommand<Window>(window => { Close(window); });
        }

        private void BrowseForZip(IWindow window)
        {
            Trace.LogEnter("RestoreSystemConfigVM", "BrowseForZip");
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = EMStrings.SEEROOT_ZIP_FILE_EXTENSION_FILTER_NAME + "|" + EMStrings.ZIP_FILE_EXTENSION_FILTER_NAME;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _zipFilePath = dlg.FileName;
                    // On failure ValidateZip has already added its failure line, and the earlier
                    // results and the ready flag are left as they were.
                    if (ValidateZip())
                    {
                        // Results are cleared only after validation passes, so the ready message
                        // becomes the only entry.
                        ClearResults();
                        IsZipFileReadyToRestore = true;
                        AddResult(RestoreStepType.Success, string.Format(EMStrings.TextRestoreSystemConfigZipFileReadyToRestore, dlg.FileName));
                    }
                }
            }
        }

        private bool ValidateZip()
        {
            Trace.LogEnter("RestoreSystemConfigVM", "ValidateZip");
            // Existence is tested through file attributes; a missing file adds a failure line and
            // skips the open test below.
            var fileExists = DirectoryHelper.CommonFastFileExists(_zipFilePath, ValdeZa.SpeechExec.Common.Enums.FileExistsCheckMethod.GetAttributes);
            if (!fileExists)
            {
                AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigZipFileNotFound, _zipFilePath));
            }
            bool fileOpenable = false;
            if (fileExists)
            {
                try
                {
                    // Opening and at once closing the file only proves it can be read; its
                    // contents are checked later by ValidateZipContents.
                    using (var stream = System.IO.File.OpenRead(_zipFilePath))
                    {
                    }
                    fileOpenable = true;
                }
                catch (Exception ex)
                {
                    Trace.LogErrorC(ex, "ValidateZip");
                }
                if (!fileOpenable)
                {
                    AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigZipFileNotReadable, _zipFilePath));
                }
            }
            // True only when both checks passed; each failed check has already added its own
            // result line.
            bool valid = fileExists && fileOpenable;
            return valid;
        }

        /// <summary>
        /// Checks that the archive holds the five mandatory SEERoot files and, for a .seerootzip
        /// file, a checksum entry whose text matches v1:. Only the first failing check records a
        /// message, because each later check runs only while nothing is missing. On any failure the
        /// user chooses OK to restore anyway or Cancel to stop, and Cancel is the default button.
        /// ZipArchive throws InvalidDataException for a file that is not a zip, and RunImport
        /// catches it.
        /// </summary>
        private ValidateSEERootZipResult ValidateZipContents(Window window)
        {
            Trace.LogEnter("RestoreSystemConfigVM", "ValidateZipContents");
            bool foundAnyMissingItems = false;
            string missingItemTextForMessageBox = "";
            string checksumFileName = "seeroot.checksum";
            var mandatoryFileOrFolderRelativePaths = new string[]
            {
                "DictationProperties/GALNENIA.SpeechExec.DictationPropConfiguration.xml",
                "SystemConfiguration/GALNENIA.SpeechExec.SupportedAudioFormats.xml",
                "SystemConfiguration/GALNENIA.SpeechExec.SystemDefaultSettings.xml",
                "SystemConfiguration/SpeechExecEnterprise.groups",
                "SystemConfiguration/SpeechExecEnterpriseConfigurationRoot.settings",
            };
            using (var stream = System.IO.File.OpenRead(_zipFilePath))
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
                {
                    // Every mandatory path must match some entry's FullName through
                    // StringHelper.compare; one absent path is enough to fail, and the message
                    // does not say which path is missing.
                    if (mandatoryFileOrFolderRelativePaths.Any(f => !zip.Entries.Any(e => StringHelper.compare(e.FullName, f, true))))
                    {
                        foundAnyMissingItems = true;
                        missingItemTextForMessageBox = "•   " + EMStrings.TextRestoreSystemConfigMissingMandatorySEERootFolderOrFile + Environment.NewLine;
                        AddResult(RestoreStepType.Fail, EMStrings.TextRestoreSystemConfigMissingMandatorySEERootFolderOrFile);
                    }
                    // The checksum entry is required only for the .seerootzip extension, so a
                    // plain .zip skips it; EndsWith here uses the default comparison, which is
                    // case-sensitive.
                    if (!foundAnyMissingItems && _zipFilePath.EndsWith(".seerootzip"))
                    {
                        // SingleOrDefault returns null when no entry matches the checksum name and
                        // throws if more than one does.
                        var checksumEntry = zip.Entries.SingleOrDefault(e => StringHelper.compare(e.FullName, checksumFileName, true));
                        if (checksumEntry == null)
                        {
                            foundAnyMissingItems = true;
                            missingItemTextForMessageBox = "•   " + EMStrings.TextRestoreSystemConfigMissingSEERootChecksumFile + Environment.NewLine;
                            AddResult(RestoreStepType.Fail, EMStrings.TextRestoreSystemConfigMissingSEERootChecksumFile);
                        }
                        else
                        {
                            // The buffer is sized from the entry's uncompressed Length.
                            var checksumData = new byte[checksumEntry.Length];
                            using (var checksumStream = checksumEntry.Open())
                            {
                                checksumStream.Read(checksumData, 0, (int)checksumData.Length);
                            }
                            // The decoded text of the whole checksum file is compared with v1:,
                            // and any other content marks the checksum file invalid.
                            if (!StringHelper.compare(System.Text.Encoding.UTF8.GetString(checksumData), "v1:", true))
                            {
                                foundAnyMissingItems = true;
                                missingItemTextForMessageBox = "•   " + EMStrings.TextRestoreSystemConfigInvalidSEERootChecksumFile + Environment.NewLine;
                                AddResult(RestoreStepType.Fail, EMStrings.TextRestoreSystemConfigInvalidSEERootChecksumFile);
                            }
                        }
                    }
                }
            }
            if (foundAnyMissingItems)
            {
                // The bullet line built above is inserted into the warning text.
                var result = System.Windows.MessageBox.Show(window, string.Format(EMStrings.TextRestoreSystemConfigWarningNotValidBackupFound, missingItemTextForMessageBox),
                    EMStrings.MESSAGE_CAPTION,
                    MessageBoxButton.OKCancel,
                    MessageBoxImage.Warning,
                    MessageBoxResult.Cancel);

                if (result == MessageBoxResult.Cancel)
                {
                    return ValidateSEERootZipResult.NotValidAndRevert;
                }
                // OK means the user accepts a backup that failed the checks, and RunImport then
                // proceeds without asking its Yes/No question.
                return ValidateSEERootZipResult.NotValidButUserOverride;
            }
            return ValidateSEERootZipResult.Valid;
        }

        /// <summary>
        /// Runs the whole restore from the run command. Each guard that fails has already added its
        /// own result line and just returns, so nothing on disk changes before
        /// ValidateSEERootForWrite passes. The first change on disk is renaming the existing
        /// subfolders. Extraction runs only if every rename succeeded, and the final line reports
        /// success only when both steps did.
        /// </summary>
        private void RunImport(Window window)
        {
            Trace.LogEnter("RestoreSystemConfigVM", "RunImport");
            ClearResults();
            // The file is checked again because it may have been moved or locked since it was
            // browsed.
            if (!ValidateZip())
            {
                return;
            }
            ValidateSEERootZipResult validateResult;
            try
            {
                // A non-zip or corrupt archive makes ZipArchive throw InvalidDataException, which
                // is reported as an unreadable file.
                validateResult = ValidateZipContents(window);
            }
            catch (InvalidDataException ex)
            {
                Trace.LogErrorC(ex, "RunImport");
                AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigZipFileNotReadable, _zipFilePath));
                return;
            }
            // Valid asks a final Yes/No question; NotValidButUserOverride has no case and falls
            // through, since the user already chose OK on the warning.
            switch (validateResult)
            {
                case ValidateSEERootZipResult.Valid:
                    if (System.Windows.MessageBox.Show(window, EMStrings.TextRestoreSystemConfigAreYouSureQuestion,
                        EMStrings.MESSAGE_CAPTION,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                    break;
                case ValidateSEERootZipResult.NotValidAndRevert:
                    return;
            }
            if (!ValidateSEERootForWrite())
            {
                return;
            }

            bool renamedSubdirs = RenameSubfolders();
            bool extractedSucceeded = false;
            if (renamedSubdirs)
            {
                // Passing null shows the progress window without an owner form.
                extractedSucceeded = ExtractBackupZipWithProgress(null);
            }
            if (renamedSubdirs && extractedSucceeded)
            {
                // Resets the ready flag, which BrowseForZip sets again only after a new successful
                // check.
                IsZipFileReadyToRestore = false;
                AddResult(RestoreStepType.Success, string.Format(EMStrings.TextRestoreSystemConfigFinishedWithSuccess, (_zipFilePath)));
            }
            else
            {
                AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigFinishedWithFailure, _zipFilePath));
            }
        }

        /// <summary>
        /// Asks InputFolderValidator whether the SEERoot path can be used; an exception counts as
        /// not writable, and in both cases a failure line names the folder.
        /// </summary>
        private bool ValidateSEERootForWrite()
        {
            Trace.LogEnter("RestoreSystemConfigVM", "ValidateSEERootForWrite");
            string seerootFolder = ConfigurationManager.Instance.SEERootDirPath;
            bool writable = false;
            try
            {
                writable = InputFolderValidator.CheckInputFolderValidity(seerootFolder);
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "ValidateSEERootForWrite");
            }
            if (!writable)
            {
                AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigSEERootDirIsNotWritable, seerootFolder));
            }
            return writable;
        }

        /// <summary>
        /// Moves each existing subfolder to its name plus an underscore and a 12-digit local time
        /// stamp (yyyyMMddHHmm), so the old configuration stays beside the restored one. A missing
        /// folder is not an error and is reported as not renamed. The first exception stops the
        /// loop and returns false, and folders renamed before it keep their new names.
        /// </summary>
        private bool RenameSubfolders()
        {
            Trace.LogEnter("RestoreSystemConfigVM", "RenameSubfolders");
            string seerootFolder = ConfigurationManager.Instance.SEERootDirPath;
            var subdirs = new string[]
            {
                "DictationProperties",
                "SystemConfiguration",
                "UserConfiguration",
                "Locks",
            }.ToList();
            // The suffix is taken once before the loop, so every folder renamed in this run shares
            // it.
            string suffix = DateTime.Now.ToString("yyyyMMddHHmm");
            foreach (var subdir in subdirs)
            {
                string srcPath = System.IO.Path.Combine(seerootFolder, subdir);
                string renamedName = subdir + "_" + suffix;
                string dstPath = System.IO.Path.Combine(seerootFolder, renamedName);
                bool sourceDirExists = true;
                try
                {
                    // Existence is checked through a helper with a timeout; an exception from it
                    // or from the move is caught below.
                    sourceDirExists = DirectoryHelper.directoryExistsWithTimeout(srcPath);
                    if (sourceDirExists)
                    {
                        // Directory.Move throws if the destination already exists, for example
                        // after a second restore within the same minute, and that ends the
                        // renaming with a failure.
                        System.IO.Directory.Move(srcPath, dstPath);
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogErrorC(ex, "RenameSubfolders");
                    AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigFailedToRenameSubdir, subdir));
                    return false;
                }
                if (sourceDirExists)
                {
                    AddResult(RestoreStepType.Success, string.Format(EMStrings.TextRestoreSystemConfigSucceededToRenamedSubdir, subdir, renamedName));
                }
                else
                {
                    AddResult(RestoreStepType.Success, string.Format(EMStrings.TextRestoreSystemConfigNotRenamedSubdir, subdir));
                }
            }
            return true;
        }

        /// <summary>
        /// Writes every entry of the zip under the SEERoot folder and creates parent folders as
        /// needed. Entries whose names end in / are treated as folders and only created. Any
        /// exception propagates to the caller's task, but the finally block still tries to delete
        /// the extracted seeroot.checksum.
        /// </summary>
        private void ExtractBackupZip()
        {
            Trace.LogEnter("RestoreSystemConfigVM", "ExtractBackupZip");
            string seerootFolder = ConfigurationManager.Instance.SEERootDirPath;
            try
            {
                using (var stream = System.IO.File.OpenRead(_zipFilePath))
                {
                    using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
                    {
                        foreach (var e in zip.Entries)
                        {
                            if (e.FullName != null && !e.FullName.EndsWith("/"))
                            {
                                // Each file entry is read fully into memory before it is written;
                                // Read is called repeatedly because one call may return fewer
                                // bytes than asked, and the loop stops at the buffer end or at end
                                // of stream.
                                byte[] e_data = new byte[e.Length];
                                using (var es = e.Open())
                                {
                                    int offset = 0;
                                    int read;
                                    while (offset < e_data.Length && (read = es.Read(e_data, offset, e_data.Length - offset)) > 0)
                                    {
                                        offset += read;
                                    }
                                }
                                // GetExtractionPath throws for an entry that would land outside
                                // SEERoot, which aborts extraction with that entry's name in the
                                // error.
                                var entryPath = GetExtractionPath(seerootFolder, e.FullName);
                                var parentPath = System.IO.Path.GetDirectoryName(entryPath);
                                if (!System.IO.Directory.Exists(parentPath))
                                {
                                    System.IO.Directory.CreateDirectory(parentPath);
                                }
                                using (var fs = System.IO.File.OpenWrite(entryPath))
                                {
                                    fs.Write(e_data, 0, (int)e_data.Length);
                                }
                            }
                            else
                            {
                                var newFolderPath = GetExtractionPath(seerootFolder, e.FullName);
                                if (!System.IO.Directory.Exists(newFolderPath))
                                {
                                    System.IO.Directory.CreateDirectory(newFolderPath);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The checksum entry is extracted like any other file, so it is removed here; a
                // failure to delete is only logged, so it cannot replace an exception from the
                // extraction.
                string checksumFilePath = System.IO.Path.Combine(seerootFolder, "seeroot.checksum");
                try
                {
                    DirectoryHelper.deleteFile(checksumFilePath, 20, 50);
                }
                catch (Exception ex)
                {
                    Trace.LogErrorC(ex, "ExtractBackupZip");
                }
            }
        }

        /// <summary>
        /// Resolves a zip entry name to an absolute path under baseFolder and throws IOException
        /// when the path would leave it. The base is normalised with GetFullPath and given a
        /// trailing separator, so a sibling such as C:\SEERoot2 does not pass a prefix test against
        /// C:\SEERoot. For example, base C:\SEERoot with entry ../x.xml resolves to C:\x.xml, which
        /// does not start with C:\SEERoot\, so it throws; entry SystemConfiguration/a.xml gives
        /// C:\SEERoot\SystemConfiguration\a.xml.
        /// </summary>
        private static string GetExtractionPath(string baseFolder, string entryName)
        {
            string separator = System.IO.Path.DirectorySeparatorChar.ToString();
            string basePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseFolder, "."));
            if (!basePath.EndsWith(separator))
            {
                basePath += separator;
            }
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseFolder, entryName));
            // The second test accepts a path equal to the base folder itself, written without the
            // trailing separator.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(fullPath + separator, basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Zip entry is outside the target directory: " + entryName);
            }
            return fullPath;
        }

        /// <summary>
        /// Runs ExtractBackupZip on a thread-pool task while a modal marquee progress window blocks
        /// this thread, then records success or failure in Results and returns the outcome. The
        /// task sets extractSucceeded only after extraction returns. When the task faulted, each
        /// inner exception is logged and its message kept as the error reason; handling them all
        /// keeps the AggregateException from being rethrown here.
        /// </summary>
        public bool ExtractBackupZipWithProgress(FrmBase parentForm = null)
        {
            Trace.LogEnter("RestoreSystemConfigVM", "ExtractBackupZipWithProgress");
            bool extractSucceeded = false;
            string errorReason = "";
            using (FrmProgressWindow progress = new FrmProgressWindow())
            {
                progress.Text = EMStrings.MESSAGE_CAPTION;
                progress.ProgressBarStyle = ProgressBarStyle.Marquee;
                // ExtractBackupZip takes no cancellation, so the cancel button is disabled.
                progress.CancelButtonEnabled = false;
                progress.StartPosition = FormStartPosition.CenterParent;
                Task backupTask = new Task(() =>
                {
                    progress.SetProgressLabel(EMStrings.TextRestoreSystemConfigExtractBackupProgress);
                    try
                    {
                        progress.Begin();
                        ExtractBackupZip();
                        extractSucceeded = true;
                    }
                    finally
                    {
                        // End is called in finally so that it pairs with Begin whether or not
                        // extraction throws.
                        progress.End();
                    }
                });
                backupTask.Start();
                progress.ShowDialog(parentForm);

                if (backupTask.IsFaulted)
                {
                    extractSucceeded = false;
                    // With several inner exceptions, only the last message remains in errorReason.
                    backupTask.Exception.Handle((ex) =>
                    {
                        Trace.LogError(ex);
                        errorReason = ex.Message;
                        return true;
                    });
                }
            }
            string seerootFolder = ConfigurationManager.Instance.SEERootDirPath;
            if (extractSucceeded)
            {
                AddResult(RestoreStepType.Success, string.Format(EMStrings.TextRestoreSystemConfigExtractBackupSucceeded, _zipFilePath, seerootFolder));
            }
            else
            {
                AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigExtractBackupFailed, _zipFilePath, seerootFolder));
                AddResult(RestoreStepType.Fail, string.Format(EMStrings.TextRestoreSystemConfigExtractBackupErrorReason, errorReason));
            }
            return extractSucceeded;
        }

        /// <summary>
        /// Appends one step line; lines accumulate until the next ClearResults.
        /// </summary>
        private void AddResult(RestoreStepType stepType, string message)
        {
            Trace.LogEnter("RestoreSystemConfigVM", "AddResult");
            _results.Add(new RestoreStepItem(stepType, message));
        }

        private void ClearResults()
        {
            Trace.LogEnter("RestoreSystemConfigVM", "ClearResults");
            _results.Clear();
        }

        private void Close(Window window)
        {
            Trace.LogEnter("RestoreSystemConfigVM", "Close");
            // Setting DialogResult on a window shown with ShowDialog closes it, and false reports
            // cancellation to the caller.
            window.DialogResult = false;
        }

        /// <summary>
        /// Event args are built once per type, so each setter raises its change without allocating.
        /// </summary>
        private static readonly PropertyChangedEventArgs _IsConfirmation1AcceptedChangedArgs = ObservableObject.CreateArgs<RestoreSystemConfigVM>(o => o.IsConfirmation1Accepted);
        private static readonly PropertyChangedEventArgs _IsConfirmation2AcceptedChangedArgs = ObservableObject.CreateArgs<RestoreSystemConfigVM>(o => o.IsConfirmation2Accepted);
        private static readonly PropertyChangedEventArgs _IsBothConfirmationsAcceptedChangedArgs = ObservableObject.CreateArgs<RestoreSystemConfigVM>(o => o.IsBothConfirmationsAccepted);
        private static readonly PropertyChangedEventArgs _IsZipFileReadyToRestoreChangedArgs = ObservableObject.CreateArgs<RestoreSystemConfigVM>(o => o.IsZipFileReadyToRestore);

        public string SEERootDirPath
        {
            get
            {
                return ConfigurationManager.Instance.SEERootDirPath;
            }
        }
        public bool IsConfirmation1Accepted
        {
            get
            {
                return _isConfirmation1Accepted;
            }
            set
            {
                if (_isConfirmation1Accepted != value)
                {
                    _isConfirmation1Accepted = value;
                    // IsBothConfirmationsAccepted has no setter, so each confirmation setter also
                    // raises its change.
                    RaisePropertyChanged(_IsConfirmation1AcceptedChangedArgs);
                    RaisePropertyChanged(_IsBothConfirmationsAcceptedChangedArgs);
                }
            }
        }
        public bool IsConfirmation2Accepted
        {
            get
            {
                return _isConfirmation2Accepted;
            }
            set
            {
                if (_isConfirmation2Accepted != value)
                {
                    _isConfirmation2Accepted = value;
                    RaisePropertyChanged(_IsConfirmation2AcceptedChangedArgs);
                    RaisePropertyChanged(_IsBothConfirmationsAcceptedChangedArgs);
                }
            }
        }
        public bool IsBothConfirmationsAccepted
        {
            get
            {
                return _isConfirmation1Accepted && _isConfirmation2Accepted;
            }
        }
        public bool IsZipFileReadyToRestore
        {
            get
            {
                return _isZipFileReadyToRestore;
            }
            set
            {
                if (_isZipFileReadyToRestore != value)
                {
                    _isZipFileReadyToRestore = value;
                    RaisePropertyChanged(_IsZipFileReadyToRestoreChangedArgs);
                }
            }
        }
        public ObservableCollection<RestoreStepItem> Results
        {
            get
            {
                return _results;
            }
        }

        public RelayCommand<IWindow> BrowseForZipFileCommand { get; private set; }
        public RelayCommand<Window> RunImportCommand { get; private set; }
        public RelayCommand<Window> CloseCommand { get; private set; }
    }

    /// <summary>
    /// Immutable record of one restore step: its outcome and the text shown for it.
    /// </summary>
    public class RestoreStepItem
    {
        public RestoreStepType StepResult { get; private set; }

        public string Message { get; private set; }

        public RestoreStepItem(RestoreStepType stepResult, string message)
        {
            StepResult = stepResult;
            Message = message;
        }
    }
}
