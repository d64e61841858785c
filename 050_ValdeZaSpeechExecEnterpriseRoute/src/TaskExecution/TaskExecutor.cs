using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.IO;

using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.IO;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.CoreProperties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.Enterprise.Router.Delivery;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.TaskLogging;
using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;

namespace ValdeZa.SpeechExec.Enterprise.Router.TaskExecution
{

    /// <summary>
    /// Singleton that runs one task at a time through the copy, move, delete, cache and e-mail
    /// paths; all per-folder recursion reports failures through SetError instead of throwing, so
    /// one bad folder or file never stops the remaining source folders.
    /// </summary>
    internal sealed class TaskExecutor
    {
        internal event TaskProcessHandler TaskProcess;

        /// <summary>
        /// Set once by the static constructor and exposed through I; the instance is not usable
        /// until Initialize has supplied the property control.
        /// </summary>
        private static TaskExecutor m_instance;
        private DictationPropertyControl m_dictPropControl;
        private IDictationFileManagerExtension m_dictFileMan;
        
        /// <summary>
        /// Constructor
        /// </summary>
        private TaskExecutor()
        {
            Trace.LogEnter("TaskExecutor", "TaskExecutor");
        }
		
		/// <summary>
		/// Static constructor.
        /// </summary>
		static TaskExecutor()
        {
            m_instance = new TaskExecutor();
        }
		
		/// <summary>
        /// Notifies our class that we should call the 'Process' event to allow a plugin to do its job after
        /// each copy/move operation has been finished. When a plugin sets the 'Cancel' property of
        /// the task process event argument to true, then copy/move operation will cancel.
        /// </summary>
        /// <param name="args">Task process event argument object.</param>
        private void OnTaskProcess(TaskProcessEventArgs args)
        {
            Trace.LogEnter("TaskExecutor", "OnTaskProcess");

            if (TaskProcess != null)
            {
                TaskProcess(args);
            }
        }
		
		/// <summary>
        /// Set the actual dictation property control.
        /// </summary>
        /// <param name="dictPropControl">Dictation property control object.</param>
        internal void Initialize(DictationPropertyControl dictPropControl)
        {
            Trace.LogEnter("TaskExecutor", "Initialize");

            this.m_dictPropControl = dictPropControl;
            IDictationFileManager fileMan = null;
            m_dictPropControl.GetDictationFileManager(ref fileMan);

            // Delete tasks must be able to remove read-only dictation files, so this flag is set
            // on the shared file manager before any task runs.
            fileMan.CanDeleteReadOnlyFiles = true;
            // Stays null if the file manager does not implement the extension interface; copy,
            // move and delete then fail per dictation and are logged by their catch blocks.
            m_dictFileMan = fileMan as IDictationFileManagerExtension;
        }

        /// <summary>
        /// Execute a task.
        /// </summary>
        /// <param name="task">The actual task.</param>
        internal void ExecuteTask(RouterInterface.Tasking.Task task)
        {
            Trace.LogEnter("TaskExecutor", "ExecuteTask");
			// The task log is opened before and closed after every action; an unknown ActionType
			// simply produces an empty log.
			LogManager.I.InitTaskLog(task);
			switch (task.Action.ActionType)
			{
				case ActionType.CopyDictation:
					ExecuteCopyTask(task, false);
					break;
				case ActionType.DeleteDictation:
					ExecuteDeleteTask(task);
					break;
				case ActionType.MoveDictation:
					ExecuteCopyTask(task, true);
					break;
				case ActionType.MaintainCache:
					ExecuteMaintainCache(task);
					break;
				case ActionType.EmailWarning:
					ExecuteEmailWarningTask(task);
					break;
			}
			LogManager.I.DeInitTaskLog(task);
        }

        /// <summary>
		/// Execute the copy or move operation of a task.
		/// </summary>
		/// <param name="task">The actual task.</param>
		/// <param name="moveFiles">TRUE to move, FALSE to copy the files.</param>
        private void ExecuteCopyTask(RouterInterface.Tasking.Task task, bool moveFiles)
		{
			Trace.LogEnter("TaskExecutor", "ExecuteCopyTask", "{0}", moveFiles);
			
			try
			{
				foreach (SourceFolder folder in task.Rule.SourceFolders)
				{
					try
					{
						string destFolder = "";
						bool flatOp;
						List<AdditionalDestinationFolder> additionalDestinationFolder = null;
						bool moveInheritFilePermissionsOfDestinationFolder = true;

						if (!moveFiles)
						{
							CopyAction ca = task.Action as CopyAction;
							destFolder = ca.DestFolderPath;
							flatOp = ca.FlatCopy;
						}
						else
						{
							MoveAction ma = task.Action as MoveAction;
							destFolder = ma.DestFolderPath;
							flatOp = ma.FlatMove;
							additionalDestinationFolder = ma.AdditionalDestinationFolders;
							moveInheritFilePermissionsOfDestinationFolder = ma.InheritFilePermissionsOfDestinationFolder;
						}

						DestinationPathVariable[] variables = SettingsManager.I.PathVariableCollection.GetVariableArray();
						bool aborted = false;
						// Additional destinations are only filled for move tasks; they always
						// receive a plain copy with no permission inheritance, and this happens
						// before the main move so the source files still exist.
						if (additionalDestinationFolder?.Count > 0)
						{
							foreach (AdditionalDestinationFolder additionalFolder in additionalDestinationFolder.Where(a => a.Enabled))
							{
								CopyDictationsFromSourceFolder(task, folder.FolderPath, folder.IncludeSubfolders, additionalFolder.DestinationFolderPath, variables, false, flatOp,
									false, out aborted);
								if (aborted == true)
								{
									SetError(task, "Task has been aborted by the user.");
									break;
								}
							}
						}
						// An abort in the additional destinations stops the whole task, not just
						// this source folder.
						if (aborted)
						{
							break;
						}

						bool folderAborted = false;
						// True means a plugin cancelled.
						CopyDictationsFromSourceFolder(task, folder.FolderPath, folder.IncludeSubfolders, destFolder, variables, moveFiles, flatOp,
							moveFiles & moveInheritFilePermissionsOfDestinationFolder, out folderAborted);
						if (folderAborted == true)
						{
							SetError(task, "Task has been aborted by the user.");
							break;
						}
					}
					catch (Exception caughtException)
					{
						string txt = moveFiles ? "Moving" : "Copying";
						
						SetError(task, txt + " dictations from directory '" + folder.FolderPath + "' has failed.", caughtException);
					}
				}
			}
			catch (Exception e)
			{
				string txt = moveFiles ? "move" : "copy";

				SetError(task, "Execution of " + txt + "-task failed.", e);
			}
		}

		/// <summary>
        /// Report an internal error to the log receivers.
        /// </summary>
        /// <param name="task">Task that is executing.</param>
        /// <param name="errorMessage">Error message text.</param>
        private void SetError(RouterInterface.Tasking.Task task, string errorMessage)
        {
            Trace.LogEnter("TaskExecutor", "SetError", "{0}", errorMessage);
			task.ErrorOccured = true;
			LogManager.I.LogTask(task, errorMessage);
        }

        /// <summary>
        /// Report an internal error to the log receivers.
        /// </summary>
        /// <param name="task">Task that is executing.</param>
        /// <param name="errorMessage">Error message text.</param>
        /// <param name="ex">The corresponding exception.</param>
        private void SetError(RouterInterface.Tasking.Task task, string errorMessage, Exception ex)
        {
            Trace.LogEnter("TaskExecutor", "SetError", "{0}", errorMessage);
			task.ErrorOccured = true;

			LogManager.I.LogTask(task, errorMessage, ex);
        }
		
		/// <summary>
        /// Check if a dictation /rule pair suits for our conditions.
        /// </summary>
        /// <param name="rule">Actual rule.</param>
        /// <param name="actDictProp">Has to be considered dictation.</param>
        /// <returns>TRUE if the dict-rule pair suits for the conditions, FALSE otherwise.</returns>
        internal bool EvaluateRule(Rule rule, IDictationProperty actDictProp)
		{
			// Starts true, so a rule with no conditions matches every dictation.
			bool suits = true;
			foreach (Condition cond in rule.Conditions)
			{
				object dictPropValue = null;
				if (ObjectFactory.GetInstance<CorePropertyHelper>().IsCoreProperty(cond.DictationPropertyId))
				{
					dictPropValue = ObjectFactory.GetInstance<CorePropertyHelper>().GetCorePropertyValue(actDictProp, cond.DictationPropertyId);
				}
				else
				{
					actDictProp.GetCustomProperty(cond.DictationPropertyId, ref dictPropValue);
				}

				// A missing property value counts as not matching. For AND the rule fails at once;
				// for OR the next condition is tried. For any other operator, evaluation falls
				// through to EvaluateCondition with null.
				if (dictPropValue == null)
				{
					suits = false;
	
					if (rule.Operator == RuleOperator.And)
					{
						break;
					}
					else if (rule.Operator == RuleOperator.Or)
					{
						continue;
					}
				}
				
				suits = ConditionHelper.I.EvaluateCondition(cond, dictPropValue);
				// Short-circuit: the first failing condition decides an AND rule, the first
				// matching one decides an OR rule; otherwise the result of the last condition
				// evaluated is returned.
				if ((!suits && rule.Operator == RuleOperator.And) || (suits && rule.Operator == RuleOperator.Or))
				{
					break;
				}
			}
			
			return suits;
		}
		
		/// <summary>
        /// Copy/move all items from a source folder that suit for our criteria (rule pairs).
        /// </summary>
        /// <param name="task">The actual task.</param>
        /// <param name="sourceFolderPath">Path to the source folder.</param>
        /// <param name="isRecursive">TRUE if copy/move action has to go on inclusive subfolders too, FALSE otherwise.</param>
        /// <param name="moveFiles">TRUE to move, FALSE to copy the files.</param>
        /// <param name="isFlatOperation">TRUE if operation is flat, FALSE otherwise</param>
        internal void CopyDictationsFromSourceFolder(RouterInterface.Tasking.Task task, string sourceFolderPath, bool isRecursive, 
			string destFolder, DestinationPathVariable[] destinationPathVariableSpecifications, bool moveFiles, bool isFlatOperation, 
			bool moveTaskinheritFilePermissionsOfDestinationFolder, out bool aborted)
        {
			Trace.LogEnter("TaskExecutor", "CopyDictationsFromSourceFolder", "{0}, {1}, {2}, {3}, {4}", sourceFolderPath, isRecursive, destFolder, moveFiles, isFlatOperation);
			
			aborted = false;
			
			if (ObjectFactory.GetInstance<CoreIOOperation>().DirectoryExists(sourceFolderPath))
			{
				sourceFolderPath = DirectoryHelper.addMissingBackslash(sourceFolderPath);
				
				// Stays empty if listing fails, so the loop is skipped but subfolders are still
				// processed.
				string[] dictationPaths = new string[0];
				try
				{
					// Not recursive here; subfolders are walked below so each one can get its own
					// destination subfolder.
					dictationPaths = m_dictPropControl.GetDictationPaths(sourceFolderPath, false, true);
				}
				catch (Exception e)
				{
					SetError(task, string.Format("Couldn't retrieve dictation list for directory {0}", sourceFolderPath), e);
				}

				TaskProcessEventArgs eventArgument = new TaskProcessEventArgs(task);
				for (int i = 0; i < dictationPaths.Length; i++)
					{
					try
					{ 
						IDictationProperty dictProp = null;
						Dictation dictationToCopyOrMove = null;
						m_dictPropControl.GetDictationProperty(dictationPaths[i], true, out dictProp, out dictationToCopyOrMove);

						// Dictations still being captured or in a SpeechLive progress state are
						// skipped and never evaluated.
						bool excludedFromEvaluation = isExcludedFromCopyProcessingByState(dictProp.State);
						if (!excludedFromEvaluation && this.EvaluateRule(task.Rule, dictProp))
						{
							// A fresh performer per dictation; the shared file manager, log and
							// variables are only handed over.
							CopyMoveTaskPerformer performer = new CopyMoveTaskPerformer(task, moveFiles, destFolder);
							performer.ActualDictation = dictationToCopyOrMove;
							performer.ActualDictationProperty = dictProp;
							performer.ActualDictationPropertyInterface = dictProp;
							performer.FileManager = m_dictFileMan;
							performer.LogManager = LogManager.I;
							performer.DestinationPathVariables = destinationPathVariableSpecifications;
							performer.DictPropControl = m_dictPropControl;
							performer.InheritFilePermissionsOfDestinationFolder = moveFiles & moveTaskinheritFilePermissionsOfDestinationFolder;
							performer.Perform();

							// now let the plugins to do something with the new destination path
							OnTaskProcess(eventArgument);

							// we should cancel current task (plugin has blocked the copy/move operation)
							if (eventArgument.Cancel)
							{
								aborted = true;
								return;
							}
						}
					}
					catch (Exception caughtException)
						{
						string errorstr = moveFiles ? "Moving" : "Copying";
						errorstr += " dictation ({0}) from '{1}' to '{2}' has failed.";
						errorstr = string.Format(errorstr, dictationPaths[i], sourceFolderPath, destFolder);
						
						SetError(task, errorstr, caughtException);
					}
						
					// the plugin has requested to cancel the current operation
					if (eventArgument.Cancel)
					{
						// Reached when a plugin cancelled; the event is raised a second time
						// before unwinding.
						OnTaskProcess(eventArgument);
						aborted = true;
						return;
					}
				}
				
				if (isRecursive)
				{
					string[] directoryPaths = new string[0];
					try
					{
						directoryPaths = Directory.GetDirectories(sourceFolderPath);
					}
					catch (Exception e)
					{
						SetError(task, string.Format("Couldn't retrieve sub-directory list for directory {0}", sourceFolderPath), e);
					}

					foreach (string sourceSubFolderPath in directoryPaths)
					{
						string destSubFolder = destFolder;
						string lastDirName = DirectoryHelper.getLastDirectoryName(sourceSubFolderPath);
						if (!isFlatOperation)
						{
							// For a non-flat operation the source tree is mirrored, e.g. source
							// sub folder "A" goes to dest\A; a flat operation puts all files into
							// destFolder.
							destSubFolder = Path.Combine(destSubFolder, lastDirName);
						}

						try
						{
							// The child path is rebuilt from the backslash-terminated parent plus
							// the last name, e.g. "C:\In\" + "A".
							CopyDictationsFromSourceFolder(task, sourceFolderPath + lastDirName, isRecursive, destSubFolder, 
								destinationPathVariableSpecifications, moveFiles, isFlatOperation, 
								moveFiles & moveTaskinheritFilePermissionsOfDestinationFolder, out aborted);
						}
						catch (Exception)
						{
						}
						if (aborted)
						{
							return;
						}
					}
				}
			}
			else
			{
				SetError(task, "Specified source folder '" + sourceFolderPath + "' doesn't exist!");
			}
        }
		
		/// <summary>
        /// Actualize the cache files for items in a selected source folder and its subfolders if enabled in the task. 
        /// </summary>
        /// <param name="task">The actual task.</param>
        /// <param name="sourceFolderPath">Full path of the source folder.</param>
        /// <param name="isRecursive">TRUE if copy/move action has to go on inclusive subfolders too, FALSE otherwise.</param>
        /// <param name="aborted">TRUE if actual task should be aborted, FALSE otherwise.</param>
        private void MaintainCacheInSourceFolder(RouterInterface.Tasking.Task task, string sourceFolderPath, 
			bool isRecursive, out bool aborted)
        {
			Trace.LogEnter("TaskExecutor", "MaintainCacheInSourceFolder", "{0}, {1}", sourceFolderPath, isRecursive);
			
			aborted = false;
			
			if (DirectoryHelper.directoryExists(sourceFolderPath))
			{
				sourceFolderPath = DirectoryHelper.addMissingBackslash(sourceFolderPath);

				TaskProcessEventArgs eventArgument = new TaskProcessEventArgs(task);
                try
                {
					// Cache creation failure is logged but does not stop the plugin call or the
					// subfolder walk.
					m_dictPropControl.CreateDictationCacheForDirectory(sourceFolderPath);
				}
				catch (Exception e)
				{
					SetError(task, "Maintain cache action for folder '" + sourceFolderPath + "' failed!", e);
				}
								
				// Plugins are notified once per folder here, not once per dictation.
				OnTaskProcess(eventArgument);

				// we should cancel current task (plugin has blocked the copy/move operation)
				if (eventArgument.Cancel)
				{
					aborted = true;
					return;
				}
				
				if (isRecursive)
				{
					string[] directoryPaths = new string[0];
					try
					{
						directoryPaths = Directory.GetDirectories(sourceFolderPath);
					}
					catch (Exception e)
					{
						SetError(task, string.Format("Couldn't retrieve sub-directory list for directory {0}", sourceFolderPath), e);
					}

					foreach (string sourceSubFolderPath in directoryPaths)
					{
						string lastDirName = DirectoryHelper.getLastDirectoryName(sourceSubFolderPath);
						try
						{
							MaintainCacheInSourceFolder(task, sourceFolderPath + lastDirName, isRecursive, out aborted);
						}
						catch (Exception)
						{
						}
						if (aborted)
						{
							return;
						}
					}
				}
			}
			else
			{
				SetError(task, "Specified source folder '" + sourceFolderPath + "' doesn't exist!");
			}
        }
		
		/// <summary>
		/// Deletes items in a selected source folder and its subfolders 
		/// </summary>
		/// <param name="task">The actual task.</param>
        /// <param name="sourceFolderPath">Full path of the source folder.</param>
        /// <param name="isRecursive">TRUE if delete action has to go on inclusive subfolders too, FALSE otherwise.</param>
        /// <param name="aborted">TRUE if actual task should be aborted, FALSE otherwise.</param>
        /// <returns>True if algorithm has deleted anything</returns>
        private bool DeleteDictationFromSourceFolder(RouterInterface.Tasking.Task task, string sourceFolderPath, bool isRecursive, out bool aborted)
        {
			Trace.LogEnter("TaskExecutor", "DeleteDictationFromSourceFolder", "{0}, {1}", sourceFolderPath, isRecursive);
			
			aborted = false;
			// Tells the caller whether this folder lost a dictation, which decides whether an
			// empty folder is worth removing.
			bool deletedAnything = false;
			if (DirectoryHelper.directoryExists(sourceFolderPath))
			{
				sourceFolderPath = DirectoryHelper.addMissingBackslash(sourceFolderPath);
				
				string[] dictationPaths = new string[0];
				try
				{
					dictationPaths = m_dictPropControl.GetDictationPaths(sourceFolderPath, false, true);
				}
				catch (Exception e)
				{
					SetError(task, string.Format("Couldn't retrieve dictation list for directory {0}", sourceFolderPath), e);
				}
				
				TaskProcessEventArgs eventArgument = new TaskProcessEventArgs(task);
				for (int i = 0; i < dictationPaths.Length; i++)
				{
					IDictationProperty dictProp = null;
					Dictation dictationToCopyOrMove = null;
					// Runs outside any try, so a failure reading one dictation ends this folder
					// and its subfolders; the caller logs it.
					m_dictPropControl.GetDictationProperty(dictationPaths[i], true, out dictProp, out dictationToCopyOrMove);
					
					bool excludedFromEval = isExcludedFromDeleteProcessingByState(dictProp.State);
					if (!excludedFromEval && this.EvaluateRule(task.Rule, dictProp))
					{
						try
						{
							m_dictFileMan.Delete(dictationToCopyOrMove);
							if (!deletedAnything)
							{
								deletedAnything = true;
							}
						}
						catch (Exception e)
						{
							SetError(task, string.Format("Couldn't delete dictation \"{0}\".", dictationToCopyOrMove.SoundFileName), e);
						}
						
						// Plugins are notified even when the delete failed.
						OnTaskProcess(eventArgument);
						if (eventArgument.Cancel)
						{
							aborted = true;
							return deletedAnything;
						}
					}
				}
				if (isRecursive)
				{
					string[] directoryPaths = new string[0];
					try
					{
						directoryPaths = Directory.GetDirectories(sourceFolderPath);
					}
					catch (Exception e)
					{
						SetError(task, string.Format("Couldn't retrieve sub-directory list for directory {0}", sourceFolderPath), e);
					}
					foreach (string sourceSubFolderPath in directoryPaths)
					{
						string lastDirName = DirectoryHelper.getLastDirectoryName(sourceSubFolderPath);
						try
						{
							bool dictationWasDeleted = DeleteDictationFromSourceFolder(task, sourceFolderPath + lastDirName, isRecursive, out aborted);
							// Only folders in which something was deleted are removed, and only
							// when they are fully empty afterwards; the root source folder itself
							// is never removed here.
							if (dictationWasDeleted && (task.Action as DeleteAction).DeleteEmptySubfolders)
							{
								try
								{
									IEnumerable<string> subFolder = Directory.EnumerateFileSystemEntries(sourceFolderPath + lastDirName);
									if (!subFolder.Any())
									{
										Directory.Delete(sourceFolderPath + lastDirName);
									}
								}
								catch (Exception e)
								{
									SetError(task, string.Format ("Couldn't delete empty directory {0}", sourceFolderPath), e);
								}
							}
						}
						catch (Exception e)
						{
							SetError(task, string.Format("Deleting dictations from directory '{0}' has failed.", sourceFolderPath + lastDirName), e);
						}
						if (aborted)
						{
							return deletedAnything;
						}
					}
				}
			}
			else
			{
				SetError(task, "Specified source folder '" + sourceFolderPath + "' doesn't exist!");
			}
			//removed orphan cache file
			try
			{
				// Take(2) avoids listing a large folder just to find out whether exactly one entry
				// is left.
				IEnumerable<string> firstFolder = Directory.EnumerateFileSystemEntries(sourceFolderPath).Take(2);
				if (firstFolder.Count() == 1)
				{
					// If the only thing left is the dictation cache file, it is removed so the
					// folder can become empty; 20 and 50 are passed as retry settings to
					// deleteFile.
					if (Path.GetFileName(Directory.EnumerateFileSystemEntries(sourceFolderPath).First<string>()) == "sp_exec_dict.cache")
					{
						DirectoryHelper.deleteFile(Path.Combine(sourceFolderPath, "sp_exec_dict.cache"), 20, 50);
					}
				}
			}
			catch (Exception e)
			{
				SetError(task, string.Format("Couldn't delete cache file from directory {0}", sourceFolderPath), e);
			}
			return deletedAnything;
        }

        /// <summary>
        /// This function checks if a dictation in the given state is excluded from copy/move processing
        /// </summary>
        private bool isExcludedFromCopyProcessingByState(enDictationState state)
        {
            // Copy and delete currently use the same exclusion rules; they are separate so they
            // can differ.
            bool defaultExcluded = this.isExcludedFromProcessingByState(state);
            bool SLExcluded = this.isExcludedFromProcessingBySpeechLiveState(state);

            return defaultExcluded || SLExcluded;
        }

        /// <summary>
        /// This function checks if a dictation in the given state is excluded from delete processing
        /// </summary>
        private bool isExcludedFromDeleteProcessingByState(enDictationState state)
        {
            bool defaultExcluded = this.isExcludedFromProcessingByState(state);
            bool SLExcluded = this.isExcludedFromProcessingBySpeechLiveState(state);

            return defaultExcluded || SLExcluded;
        }

        private bool isExcludedFromProcessingByState(enDictationState state)
        {
            return (state == enDictationState.DICTATION_INPROGRESS) || (state == enDictationState.DICTATION_INPROGRESS);
        }

        private bool isExcludedFromProcessingBySpeechLiveState(enDictationState state)
        {
            // Relies on the enum ordering: every state between the SpeechLive begin and end
            // markers is excluded.
            return (enDictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION <= state) && (state <= enDictationState.SPEECHLIVE_SPEECH_RECOGNITION_IN_PROGRESS);
        }

        /// <summary>
        /// Execute the delete operation of a task.
        /// </summary>
        /// <param name="task">The actual task.</param>
        private void ExecuteDeleteTask(RouterInterface.Tasking.Task task)
        {
           Trace.LogEnter("TaskExecutor", "ExecuteDeleteTask");
			try
			{ 
				foreach (SourceFolder folder in task.Rule.SourceFolders)
				{
					bool aborted = false;
					try
					{
						DeleteDictationFromSourceFolder(task, folder.FolderPath, folder.IncludeSubfolders, out aborted);
					}
					catch (ExMissingComponent exmc)
					{
						// A missing native library is rethrown so it leaves the task as an
						// identifiable failure instead of being logged per folder.
						if (exmc != null && exmc.Message.Contains(@"Unable to load DLL 'SpeechExecSpcapi'"))
							throw; // rethrow for identification
					}
					catch (Exception ex)
					{
						string msg = string.Format("Error when executing delete task. TaskID:{0}, folder:{1}, error:{2}",
							task.TaskId, folder, ex.Message);
						SetError(task, msg);
					}
					
					//deleting was aborted. Exit from current task
					if (aborted)
					{
						SetError(task, "Task has been aborted by the user.");
						break;
					}
				}									
			}
			catch (Exception e)
			{
				string msg = string.Format("Error when iterating over source folders in delete task. TaskID:{0}", task.TaskId);
                SetError(task, msg);
				Trace.LogError(msg, e);
			}
        }
		
		/// <summary>
        /// Execute the maintain cache operation of a task.
        /// </summary>
        /// <param name="task">The actual task.</param>
        private void ExecuteMaintainCache(RouterInterface.Tasking.Task task)
        {
           Trace.LogEnter("TaskExecutor", "ExecuteMaintainCache");
			
			foreach (SourceFolder folder in task.Rule.SourceFolders)
			{
				bool aborted = false;
				MaintainCacheInSourceFolder(task, folder.FolderPath, folder.IncludeSubfolders, out aborted);

				//maintaining was aborted. Exit from current task
				if (aborted)
				{
					SetError(task, "Task has been aborted by the user.");
					return;
				}
			}
        }
		
		/// <summary>
        /// Task for sending warning emails.
        /// </summary>
        /// <param name="task">The actual task.</param>
        private void ExecuteEmailWarningTask(RouterInterface.Tasking.Task task)
		{
			Trace.LogEnter("TaskExecutor", "ExecuteEmailWarningTask");

			// When mail sending is disabled the task does nothing and logs no error.
			if(!Properties.Settings.Default.EmailSendingEnabled)
            {
				return;
            }

			// Captured before scanning so the e-mail reports when the task started, not when the
			// mail was built.
			DateTime startTime = DateTime.Now;

			// it collects folder paths and valid dictations:
			// KEY: folder path that was recursively scanned
			// VALUE: array of file names that match the actual rule (then the task)
			Dictionary<string, string[]> validatedFolders = new Dictionary<string, string[]>();
			foreach (SourceFolder folder in task.Rule.SourceFolders)
			{
				bool aborted = false;
				string[] validDicts = null;
				// collect valid dictations
				EmailWarningFromSourceFolder(task, folder.FolderPath ,folder.IncludeSubfolders, out aborted, out validDicts);
				// A cancel drops everything collected so far; no mail is sent.
				if (aborted)
				{
					SetError(task, "Task has been aborted by the user.");
					return;
				}
				if ((validDicts != null) && (validDicts.Length > 0))
				{
					// Add throws on a duplicate key, so listing the same source folder twice ends
					// the task through an unhandled exception.
					validatedFolders.Add(folder.FolderPath, validDicts);
				}
			}

			// OK. Now build the content of the mail and send it to the addressees
			if (validatedFolders.Count > 0)
				{
				// pre calculating settings for the email content, so that detailed calculation is needed only once here
				MailBodySelectiveContentConstructionSettings mailBodySelectiveSettings = MailBodySelectiveContentConstructionSettings.CreateMailBodySettings(true, task);

				RouterInterface.Tasking.Operation.EmailWarningAction emailWarningAction = task.Action as RouterInterface.Tasking.Operation.EmailWarningAction;
				string mailBody = CreateEmailWarningActionBodyText(task, emailWarningAction, startTime, validatedFolders, mailBodySelectiveSettings);

				SmtpProfile smtpProfile = (DeliveryManager.I.DeliverySettings.GetProfileByType(DeliveryProfileType.EmailSmtp) as SmtpProfile);
				if (smtpProfile == null)
				{
					SetError(task, "SMTP settings must be set.");
					return;
				}
				try
				{
					DeliveryManager.I.SendMail(smtpProfile, emailWarningAction.RecipientAddresses, emailWarningAction.RecipientCCAddresses, emailWarningAction.RecipientBCCAddresses, emailWarningAction.EmailSubject, mailBody);
				}
				catch (Exception ex)
				{
					SetError(task, ex.Message);
				}
			}
		}

		/// <summary>
		/// Creates the body of the email to send based on the specified conditions
		/// </summary>
		/// <param name="task">actual task</param>
		/// <param name="emailWarningAction">actual action (comes typically from the actual task, but the lower level method is more general, so reveals 'action' parameter</param>
		/// <param name="startTime">start time of the task</param>
		/// <param name="validatedFolders">folders that has validated the task</param>
		/// <param name="bodySettings">can exclude part of the content</param>
		/// <returns>text of the email in preprocessed form - ready to send</returns>
		private string CreateEmailWarningActionBodyText(RouterInterface.Tasking.Task task, RouterInterface.Tasking.Operation.EmailWarningAction emailWarningAction, DateTime startTime, Dictionary<string, string[]> validatedFolders, MailBodySelectiveContentConstructionSettings bodySettings)
		{
			Trace.LogEnter("TaskExecutor", "CreateEmailWarningActionBodyText", "{0}", startTime);
			try
			{
				
				//setting up mail body
				string mailBody = emailWarningAction.EmailBodyText;
				// The header and per-folder blocks are only written when folder paths or file
				// names are requested.
				bool stepLine = bodySettings.FolderPathsInBody || bodySettings.DictFileNamesInBody;
				if (stepLine)
				{
					StringHelper.addPostfixIfNotEmpty(ref mailBody, "\r\n\r\n");
					mailBody += SessionResourceManager.I.GetString(RouterCommonStringIDs.EMAIL_CONTENT_FOLDERS_AND_FILES);
					foreach (KeyValuePair<string, string[]> validatedFolder in validatedFolders)
					{
						if (stepLine)
						{
							StringHelper.addPostfixIfNotEmpty(ref mailBody, "\r\n\r\n");
						}

						if (bodySettings.FolderPathsInBody)
						{
							mailBody += validatedFolder.Key;
						}

						if (bodySettings.DictFileNamesInBody)
						{
							foreach (string fileName in validatedFolder.Value)
							{
								StringHelper.addPostfixIfNotEmpty(ref mailBody, "\r\n");
								mailBody += fileName;
							}
						}
					}
				}

				if (bodySettings.TaskConditionsInBody)
				{
					StringHelper.addPostfixIfNotEmpty(ref mailBody, "\r\n\r\n");
					mailBody += SessionResourceManager.I.GetString(RouterCommonStringIDs.EMAIL_CONTENT_CONDITION);
					StringHelper.addPostfixIfNotEmpty(ref mailBody, "\r\n");
					mailBody += emailWarningAction.TaskConditions;
				}

				StringHelper.addPostfixIfNotEmpty(ref mailBody, "\r\n\r\n");

				string execTimeFormat = "{0} {1} ({2})";
				// The time uses a fixed pattern, with the localized format description appended in
				// brackets.
				mailBody += string.Format(execTimeFormat, SessionResourceManager.I.GetString(RouterCommonStringIDs.EMAIL_CONTENT_EXECUTION_TIME), startTime.ToString("yyyy.MM.dd HH:mm:ss"), SessionResourceManager.I.GetString(RouterCommonStringIDs.EXECUTION_TIME_FORMAT));
				return mailBody;
			}
			catch (Exception ex)
			{
				SetError(task, "Creating text of email has been failed", ex);
				// On failure the user's own body text is sent unchanged, so the warning still goes
				// out.
				return emailWarningAction.EmailBodyText;
			}
		}
		
		
		/// <summary>
        /// Returns the set (array) of dictation file names that match the actual task.
        /// </summary>
        /// <param name="task">The actual task.</param>
        /// <param name="sourceFolderPath">Path to the source folder.</param>
        /// <param name="isRecursive">TRUE if copy/move action has to go on inclusive subfolders too, FALSE otherwise.</param>
        /// <param name="validDicts">Array of valid dictation names.</param>
        private void EmailWarningFromSourceFolder(RouterInterface.Tasking.Task task, string sourceFolderPath, 
			bool isRecursive, out bool aborted, out string[] validDicts)
        {
			Trace.LogEnter("TaskExecutor", "EmailWarningFromSourceFolder", "{0}, {1}", sourceFolderPath, isRecursive);
			
			aborted = false;
			
			List<string> validatedDictsList = new List<string>();

			if (DirectoryHelper.directoryExists(sourceFolderPath))
			{
				sourceFolderPath = DirectoryHelper.addMissingBackslash(sourceFolderPath);
				
				string[] dictationPaths = new string[0];
				try
				{
					// Unlike copy, this lists subfolders in one recursive call, so only file names
					// are kept and the folder key is the top source folder.
					dictationPaths = m_dictPropControl.GetDictationPaths(sourceFolderPath, isRecursive, true);
				}
				catch (Exception e)
				{
					SetError(task, string.Format("Couldn't retrieve dictation list for directory {0}", sourceFolderPath), e);
				}
				
				TaskProcessEventArgs eventArgument = new TaskProcessEventArgs(task);
				for (int i = 0; i < dictationPaths.Length; i++)
				{
					// pick up all dictations that match the rule in the task
					try
					{ 
						IDictationProperty dictProp = null;
						Dictation dictationToCopyOrMove = null;
						m_dictPropControl.GetDictationProperty(dictationPaths[i], true, out dictProp, out dictationToCopyOrMove);
						
						// Only capturing states are excluded here; SpeechLive progress states are
						// still reported.
						if (dictProp.State != enDictationState.DICTATION_INPROGRESS && dictProp.State != enDictationState.DICTATION_INPROGRESS && this.EvaluateRule(task.Rule, dictProp))
						{
							validatedDictsList.Add(Path.GetFileName(dictProp.DictationFileName));

							// now let the plugins to do something with the new destination path
							OnTaskProcess(eventArgument);

							// we should cancel current task (plugin has blocked the copy/move operation)
							if (eventArgument.Cancel)
							{
								// The scan keeps running after a cancel; the flag is only checked
								// by the caller once the folder is done.
								aborted = true;
							}
						}
					}
					catch (Exception caughtException)
					{
						SetError(task, "Some error occured during processing dictations.", caughtException);
					}
				}
			}
			else
			{
				SetError(task, "Specified source folder '" + sourceFolderPath + "' doesn't exist!");
			}
			// Always non-null; empty when the folder is missing or nothing matched.
			validDicts = validatedDictsList.ToArray();
        }
		
		#region Properties

	    /// <summary>
		/// Instance of this class.
		/// </summary>
		internal static TaskExecutor I
		{
			get { return m_instance; }
		}

        #endregion
	}
}
