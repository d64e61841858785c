using System;
using System.IO;
using System.Security.AccessControl;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.Router.DictationIdentityCheck;
using ValdeZa.SpeechExec.Enterprise.Router.TaskLogging;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.Router.TaskExecution
{
    /// <summary>
    /// An CopyMoveTaskPerformer.
    /// </summary>
    public class CopyMoveTaskPerformer
    {
        /// <summary>
        /// Upper bound on attempts in CopyOrMoveFileWithRetry; each attempt that throws ExIOError
        /// is followed by another until this many have been made, after which the method returns
        /// without reporting the failure.
        /// </summary>
        private const int MAX_COPY_MOVE_TRIALS = 10;

        private ITask _task;
        private bool _moveFiles;

        /// <summary>
        /// Holds the folder spec as configured; Perform overwrites it with the resolved path, so a
        /// second Perform on the same instance sees no '%' and reuses the first dictation's folder.
        /// </summary>
        private string _destFolderSpec = "";
        private FileNameGenerator _fileNameGenerator;

        /// <summary>
        /// Gets or sets the LogManager.
        /// </summary>
        internal ILogManager LogManager { get; set; }

        internal IDictationFileManagerExtension FileManager { get; set; }
        internal Dictation ActualDictation { get; set; }
        internal IDictationProperty ActualDictationProperty { get; set; }
        internal IDictationPropertyCustomGetSet ActualDictationPropertyInterface { get; set; }

        /// <summary>
        /// Gets or sets the dictation destination path variables.
        /// </summary>
        public DestinationPathVariable[] DestinationPathVariables { get; set; }

        /// <summary>
        /// Gets or sets the DictationPropertyControl.
        /// </summary>
        internal DictationPropertyControl DictPropControl{ get; set; }

        /// <summary>
        /// Gets or sets a flag controlling whether files copied or moved will inherit the file permissions
        /// of the destination folder, rather than taking the permissions of the source file.
        /// </summary>
        public bool InheritFilePermissionsOfDestinationFolder { get; internal set; }

        /// <summary>
        /// CopyMoveTaskPerformer constructor.
        /// </summary>
        /// <param name="task">source task</param>
        /// <param name="moveFiles">move files?</param>
        /// <param name="destinationFolderSpec">The destination folder specification.</param>
        public CopyMoveTaskPerformer(ITask task, bool moveFiles, string destinationFolderSpec)
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(CopyMoveTaskPerformer),
                           "{0}, {1}", moveFiles, destinationFolderSpec);

            // Empty is rejected together with null, so _destFolderSpec is never empty after
            // construction.
            if (string.IsNullOrEmpty(destinationFolderSpec))
            {
                throw new ArgumentNullException("destinationFolderSpec");
            }

            _task = task;
            _moveFiles = moveFiles;
            _destFolderSpec = destinationFolderSpec;
            _fileNameGenerator = ObjectFactory.GetInstance<FileNameGenerator>(true);
        }

        internal virtual bool VariableTagExists()
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(VariableTagExists));

            if (string.IsNullOrEmpty(_destFolderSpec))
            {
                return false;
            }
            // Any '%' counts as a placeholder marker; whether it forms a valid variable tag is
            // left to the resolver.
            return (_destFolderSpec.IndexOf("%") > -1);
        }


        internal void Perform()
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(Perform));

            // Without both property views there is nothing to resolve placeholders or check
            // identity against, so the step silently does nothing.
            if ((null == ActualDictationPropertyInterface) || (null == ActualDictationProperty))
            {
                return;
            }

            if (VariableTagExists())
            {
                try
                {
                    // A resolution failure is only written to the task log and the file is left
                    // where it is; the directory is not created.
                    _destFolderSpec = ResolvePath();
                }
                catch (Exception e)
                {
                    LogTask(e.Message);
                    return;
                }
            }

            // The folder must exist before the identity check and the copy or move target it.
            CreateDirectory(_destFolderSpec);

            CopyOrMoveFile(_moveFiles, ActualDictation, _destFolderSpec);
        }

        internal virtual string ResolvePath()
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(ResolvePath));

            DictationDestinationPathResolver resolver =
                    new DictationDestinationPathResolver(DestinationPathVariables);

            PathResolveResult res =
                    resolver.ResolvePath(_destFolderSpec, ActualDictationPropertyInterface);

            return (res.ResolvedPath);
        }

        /// <summary>
        /// This function actually copies or moves a file depending on bPerformMoveFile.
        /// </summary>
        /// <param name="bPerformMoveFile">If true move file otherwise copy file</param>
        /// <param name="origDict">Dictation to act on</param>
        /// <param name="destFolder">name of destination folder</param>
        internal virtual void CopyOrMoveFile(bool bPerformMoveFile, Dictation origDict, string destFolder)
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(CopyOrMoveFile), 
                "{0}, {1}", bPerformMoveFile, destFolder);

            // A null dictation leaves the call a no-op, although the destination folder has
            // already been created by Perform.
            if (null != origDict)
            {
                DictationIdentityChecker identityChecker = ObjectFactory.GetInstance<DictationIdentityChecker>(true);
                DictationIdentityCheckResult checkResult;

                // The destination keeps the source file name; numbered variants are derived from
                // this path.
                string destFilePath = Path.Combine(destFolder, Path.GetFileName(origDict.SoundFileName));

                int counter = 0;
                FileInfo actualDestinationFileInfo = null;

                do
                {
                    // Counter sequence is 0, 2, 3, ... : the first probe uses the plain name,
                    // later ones get suffixes starting at _002, since a value below 2 means
                    // unnumbered.
                    actualDestinationFileInfo = CreateActualDestinationFileInfo(destFilePath, counter);
                    ++counter;
                    // Lifts the counter from 1 to 2 after the first pass so no _001 name is ever
                    // tried.
                    counter = Math.Max(2, counter); //ensure minimum counter of 2

                    try
                    {
                        checkResult = identityChecker.CheckDictationIdentity(ActualDictationProperty,
                                                                             actualDestinationFileInfo);
                    }
                    catch (Exception e)
                    {
                        // Any failure in the check aborts this dictation entirely rather than
                        // risking an overwrite.
                        LogTask(string.Format("An error occured while checking dictation identity, skipping file. ({0})", e.Message));
                        Trace.LogError("An error occured while checking dictation identity, skipping file. " + e.ToString(), null);
                        return;
                    }

                    // A free name ends the search; actualDestinationFileInfo then points at it.
                    if (checkResult == DictationIdentityCheckResult.DoesNotExist)
                    {
                        break;
                    }

                    if (checkResult == DictationIdentityCheckResult.ExistsAndIdentical)
                    {
                        try
                        {
                            string existingFileName =
                            actualDestinationFileInfo != null ? Path.GetFileName(actualDestinationFileInfo.Name) : "";
                            LogTask(string.Format("The file '{0}' was not copied/moved to '{1}' because the same dictation file already existed there as: {2}.",
                                                    origDict.SoundFileName, destFolder, existingFileName));
                        }
                        catch {/*empty*/}

                        // Nulling the target marks "nothing to do" so no copy or move follows.
                        actualDestinationFileInfo = null;
                        break;
                    }
                } while (counter < FileNameGenerator.FILE_NAME_COUNTER_MAX);

                if (null != actualDestinationFileInfo)
                {
                    CopyOrMoveFileWithRetry(bPerformMoveFile, origDict, actualDestinationFileInfo);
                }
            }
        }

        private void CopyOrMoveFileWithRetry(bool bPerformMoveFile, Dictation origDict,
                                             FileInfo destinationFileInfo)
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(CopyOrMoveFileWithRetry), 
                "{0}", bPerformMoveFile);

            for (int attempt = 0; attempt < MAX_COPY_MOVE_TRIALS; ++attempt)
            {
                try
                {
                    if (bPerformMoveFile)
                    {
                        var destinationFullName = destinationFileInfo.FullName;

                        // The third argument of Move and Copy is passed as true for both
                        // operations.
                        FileManager.Move(origDict, destinationFullName, true);

                        // Set the destination file's permissions to inherit from the destination folder if configured to do so.
                        SetInheritFilePermissionsOfDestinationFolderOnFileIfConfigured(destinationFullName);
                    }
                    else
                    {
                        FileManager.Copy(origDict, destinationFileInfo.FullName, true);
                    }
                }
                catch (ExIOError)
                {
                    // Only ExIOError is retried; other exceptions propagate to the caller after no
                    // further attempts.
                    continue; //try again
                }
                break;
            }
        }

        /// <summary>
        /// Sets the destination file's permissions to inherit from the destination folder if configured to do so.
        /// </summary>
        private void SetInheritFilePermissionsOfDestinationFolderOnFileIfConfigured(string destinationFileFullName)
        {
            Trace.LogEnterC(destinationFileFullName ?? "", "", nameof(SetInheritFilePermissionsOfDestinationFolderOnFileIfConfigured));

            try
            {
                // Set the destination file's permissions to inherit from the destination folder if the InheritFilePermissionsOfDestinationFolder flag is set.
                if (this.InheritFilePermissionsOfDestinationFolder)
                {
                    Trace.LogC("Calling File.SetAccessControl on file: " + destinationFileFullName, nameof(SetInheritFilePermissionsOfDestinationFolderOnFileIfConfigured));

                    // Built empty so that only the inheritance flag is written to the file.
                    var newFileSecurity = new FileSecurity();

                    // Parameter 1 set to false allows the file to inherit access rules from its parent folder.
                    // Parameter 2 is ignored when the access rules are not protected.
                    newFileSecurity.SetAccessRuleProtection(false, false);

                    // The call to SetAccessControl actually only sets the specified permissions on the file, and ignores the other permissions such as the owner, group, and auditing. 
                    File.SetAccessControl(destinationFileFullName, newFileSecurity);
                }
            }
            catch (Exception e)
            {
                // A permission failure is traced but not rethrown, so the completed move still
                // counts as successful.
                Trace.LogErrorC("Error for file: " + destinationFileFullName, e, nameof(SetInheritFilePermissionsOfDestinationFolderOnFileIfConfigured));
            }
        }

        internal void LogTask(string message)
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(LogTask), "{0}", message);

            if ( null != LogManager )
            {
                // Without a log manager, task messages are dropped.
                LogManager.LogTask(_task, message);
            }
        }

        internal virtual void CreateDirectory(string destFolder)
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(CreateDirectory), "{0}", destFolder);

            if (!DirectoryHelper.directoryExists(destFolder))
            {
                DirectoryHelper.createDirectory(destFolder);
            }
        }

        internal virtual FileInfo CreateActualDestinationFileInfo(string originalDestFilePath, int counter)
        {
            Trace.LogEnter(nameof(CopyMoveTaskPerformer), nameof(CreateActualDestinationFileInfo),
                "{0}, {1}", originalDestFilePath, counter);

            string actualDestFilePath = originalDestFilePath;
            // Values 0 and 1 mean the unmodified path; numbering only starts at 2.
            if (2 <= counter) //counter starts with 2, see CopyOrMoveFile()
            {
                actualDestFilePath = _fileNameGenerator.GetNewFileName(originalDestFilePath, counter);
            }

            return new FileInfo(actualDestFilePath);
        }
    }  
}
