/*
 * Synchronizes the user's local work folder by reading the dictation properties of every file in
 * it and sorting each finished recording by its state and the user's role. Authors' pending or
 * in-progress transcriptions are moved directly to a folder taken from the author profile or to
 * the finished folder. For non-authors, finished transcriptions are archived. Every other
 * dictation, and any file a move or archive left at its source, goes into a DSMANUALSYNC data set
 * with an optional target folder. The manual synchronization form is shown only if that set has
 * rows. The method returns false only when an unexpected exception is shown to the user; an empty
 * folder, a declined prompt or an aborted copy all return true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.DataSets;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	sealed class LocalWorkSyncHelper
	{
		/// <summary>
		/// Has only static members, so it is never instantiated.
		/// </summary>
		private LocalWorkSyncHelper()
		{
		}

		internal static bool Synchronize(SynchronizationType syncType)
		{
			try
			{
				string sLocalWorkFolder = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
				// The local work path must be set; an empty path fails this assertion before any
				// file is read.
				System.Diagnostics.Trace.Assert(!String.IsNullOrEmpty(sLocalWorkFolder));

				IDictationProperty[] aDictPropsOriginal = null;
				// If reading the properties fails, the error is logged and the run continues as if
				// the folder were empty, which returns true below.
				try
				{
					GetDictationPropertiesOfAllFilesResult result = DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(sLocalWorkFolder, false, false, false);
					if (result != null)
						aDictPropsOriginal = result.DictationProperties;
				}
				catch (Exception e)
				{
					Trace.LogError("LocalWorkSyncHelper.Synchronize", null);
					Trace.LogError(e);
				}
				IDictationProperty[] aDictProps;
				if (aDictPropsOriginal != null)
				{
					// Null entries are dropped along with in-progress and suspended dictations, so
					// aDictProps can end up empty even when the folder holds files.
					List<IDictationProperty> aTempDictProps = new List<IDictationProperty>();

					foreach (var dictProp in aDictPropsOriginal)
					{
						if (dictProp != null)
						{
							// Dictations still being recorded or waiting to be recorded are
							// left where they are rather than synced, so unfinished recordings
							// never reach target folders.
							if (dictProp.State != enDictationState.DICTATION_INPROGRESS && dictProp.State != enDictationState.DICTATION_SUSPENDED)
								aTempDictProps.Add(dictProp);
						}
					}
					aDictProps = aTempDictProps.ToArray();
				}
				else
				{
					aDictProps = null;
				}

				if (aDictProps == null || aDictProps.Length == 0)
				{
					Trace.Log("Synchronize: no files to sync!");
					return true;
				}

				Trace.Log("Files in local work folder: " + aDictProps.Length);

				// All of these are keyed by dictation file name and sized to the file count.
				// specialDictationsToMove maps each file to the target folder of a direct move.
				Dictionary<string, string> specialDictationsToMove = new Dictionary<string, string>(aDictProps.Length);
				Dictionary<string, IDictationProperty> foundDictationsByFilename = new Dictionary<string, IDictationProperty>(aDictProps.Length);
				DSMANUALSYNC ds = new DSMANUALSYNC();
				List<string> possibleToArchive = new List<string>(aDictProps.Length);
				string authorFinishedDestFolder = UserSettController.QuickAccess.AUTH_FINISH_FOLDER_PATH;
				string authorSuspendedDestFolder = UserSettController.QuickAccess.AUTH_SUSPENDED_FOLDER_PATH;
				bool moveSuspendedDicationsToDictSuspFolder = UserSettController.QuickAccess.Dict_MoveSuspDictToDictSuspFolder;

				foreach (IDictationProperty dictProp in aDictProps)
				{
					// Only the first entry for a file name is handled. This also keeps the Add
					// calls into specialDictationsToMove from throwing on a duplicate key.
					if (!foundDictationsByFilename.ContainsKey(dictProp.DictationFileName))
					{
						foundDictationsByFilename.Add(dictProp.DictationFileName, dictProp);
						
						string finalDestFolder;
						switch (dictProp.State)
						{
							case enDictationState.DICTATION_SUSPENDED:
								if (RoleInfo.IsAuthor && !moveSuspendedDicationsToDictSuspFolder)
								{
									ds.AddFileToSynchronizeManually(dictProp, "");
									break;
								}
								else if (RoleInfo.IsAuthor && moveSuspendedDicationsToDictSuspFolder)
								{
									specialDictationsToMove.Add(dictProp.DictationFileName, authorSuspendedDestFolder);
									break;
								}
								else
								{
									if (dictProp.State == enDictationState.DICTATION_SUSPENDED)
									{
										ds.AddFileToSynchronizeManually(dictProp, "");
										break;
									}
									else if (dictProp.State == enDictationState.DICTATION_SUSPENDED)
									{
										string dest = "";

										if (!String.IsNullOrEmpty(dictProp.Author))
											dest = determineFolder(UserSettController.I.getDestinationFolderFromAuthorProfile(dictProp.Author), "");

										if (dest != "")
										{
											dest = CreateSubfolderByDictPropsHelper.I.getAndCreatePropertyBasedSubFolder(dest, dictProp, false);
											ds.AddFileToSynchronizeManually(dictProp, dest);
										}
										else
											ds.AddFileToSynchronizeManually(dictProp, "");
									}
								}
								break;

							case enDictationState.TRANSCRIPTION_PENDING:
							case enDictationState.TRANSCRIPTION_INPROGRESS:
								// Authors fall back to their finished folder and everyone else to
								// an empty target. If the dictation names an author,
								// determineFolder uses that author's profile folder when it is
								// writable. For example, an author whose profile folder is not
								// writable still gets the finished folder, while a non-author
								// without a profile folder gets "" and is queued without a target.
								finalDestFolder = RoleInfo.IsAuthor ? authorFinishedDestFolder : "";
								if (!String.IsNullOrEmpty(dictProp.Author))
									finalDestFolder =
										determineFolder(UserSettController.I.getDestinationFolderFromAuthorProfile(dictProp.Author),
											RoleInfo.IsAuthor ? authorFinishedDestFolder : "");

								if (finalDestFolder != "")
								{
									// The target is extended by a subfolder derived from the
									// dictation's properties before it is used.
									finalDestFolder = CreateSubfolderByDictPropsHelper.I.getAndCreatePropertyBasedSubFolder(finalDestFolder, dictProp, false);
									// Authors' files are moved automatically later on; other users
									// only get the target proposed in the manual sync list.
									if (RoleInfo.IsAuthor)
										specialDictationsToMove.Add(dictProp.DictationFileName, finalDestFolder);
									else
										ds.AddFileToSynchronizeManually(dictProp, finalDestFolder);
								}
								else
									ds.AddFileToSynchronizeManually(dictProp, "");
								break;

							case enDictationState.TRANSCRIPTION_FINISHED:
								// An author's finished transcription is queued without a target,
								// while a non-author's becomes an archive candidate.
								if (RoleInfo.IsAuthor)
									ds.AddFileToSynchronizeManually(dictProp, "");
								else
									possibleToArchive.Add(dictProp.DictationFileName);
								break;

							default:
								// Any other state is left for the user to place by hand.
								ds.AddFileToSynchronizeManually(dictProp, "");
								break;
						}
					}
				}

				// The prompt appears only when something would be moved or archived automatically.
				// Any answer other than Yes, including cancelling or the second button (result
				// 999), ends the run with true and syncs nothing.
				if (syncType == SynchronizationType.AskBeforeMovingDictations)
				{
					if (specialDictationsToMove.Count > 0 || possibleToArchive.Count > 0)
					{
						using (var frm = new global::SpeechExec.Core.UI.WinForms.Forms.FrmTaskDialog())
						{
							frm.Title = WLStrings.SYNCHRONIZE_TASK_DIALOG_CAPTION;
							frm.Message = string.Format(WLStrings.MESSAGE_CONFIRM_LOCALWORKFOLDER_SYNCHRONIZE, foundDictationsByFilename.Count);
							frm.SetButtonOptions(0, WLStrings.SYNCHRONIZE_TASK_DIALOG_START_SYNC_TITLE, WLStrings.SYNCHRONIZE_TASK_DIALOG_START_SYNC_DESCRIPTION, (int)DialogResult.Yes);
							frm.SetButtonOptions(1, WLStrings.SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_TITLE, WLStrings.SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_DESCRIPTION, 999);
							frm.IsCancelable = true;
							frm.Icon = SystemIcons.Question;
							if (frm.ShowDialog(FormManager.I.WLMain) != (int)DialogResult.Yes)
								return true;
						}
					}
				}

				if (specialDictationsToMove.Count > 0)
				{
					// In folder-choosing mode nothing is moved; each file is queued with its
					// computed target so the user can confirm or change it.
					if (syncType == SynchronizationType.AlwaysShowFolderChoosingDialog)
					{
						//ManualSync: add all to ds, moving directly is not wanted.
						foreach (string filename in specialDictationsToMove.Keys)
							ds.AddFileToSynchronizeManually(foundDictationsByFilename[filename], specialDictationsToMove[filename]);
					}
					else
					{
						Trace.Log("Files to move: " + specialDictationsToMove.Count);

						// Dictionary Keys and Values enumerate in the same order, so
						// sourceFiles[i] pairs with destFiles[i]. For example, {a.dss → X, b.dss →
						// Y} yields ["a.dss","b.dss"] and ["X","Y"].
						string[] sourceFiles = new string[specialDictationsToMove.Count];
						string[] destFiles = new string[specialDictationsToMove.Count];
						specialDictationsToMove.Keys.CopyTo(sourceFiles, 0);
						specialDictationsToMove.Values.CopyTo(destFiles, 0);
						var result = DictCopyHelper.copyDictations(sourceFiles, destFiles, true, enCopyDictationsCreateTargetFolders.YES, true, WLStrings.PROGRESS_TITLE_MOVING);
						// If the user aborts, the run ends with true and the manual sync form is
						// not shown, even for files already queued.
						if (result != null && result.UserAborted)
						{
							Trace.Log("copyDictations aborted by user!");
							return true;
						}
						else
						{
							// A file still found at its source path was not moved, so it is handed
							// to manual sync with its intended target.
							foreach (string filename in sourceFiles)
							{
								if (ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.CommonFastFileExists(filename, Common.Enums.FileExistsCheckMethod.FileExists))
									ds.AddFileToSynchronizeManually(foundDictationsByFilename[filename], specialDictationsToMove[filename]);
							}
						}
					}
				}

				if (possibleToArchive.Count > 0)
				{
					if (syncType == SynchronizationType.AlwaysShowFolderChoosingDialog)
					{
						//ManualSync: add all to ds, moving directly is not wanted.
						string archiveFolder = ArchiveHelper.createArchiveFolder(DateTime.Now, RoleInfo.UserRole);
						foreach (string filename in possibleToArchive)
							ds.AddFileToSynchronizeManually(foundDictationsByFilename[filename], archiveFolder);
					}
					else
					{
						string archiveFolder = ArchiveHelper.createArchiveFolder(DateTime.Now, RoleInfo.UserRole);
						System.Diagnostics.Trace.Assert(!String.IsNullOrEmpty(archiveFolder));

						var result = DictCopyHelper.copyDictations(archiveFolder, possibleToArchive.ToArray(), true, true, WLStrings.PROGRESS_TITLE_ARCHIVING, false, false, (enDictationState)(-1), enDictationRefreshMode.REFRESH_ONE_BY_ONE);
						if (result != null && result.UserAborted)
						{
							Trace.Log("copyDictations to archive folder aborted by user!");
							return true;
						}
						else
						{
							// As with moves, any file still present at its source after archiving
							// is queued with the archive folder as its target.
							foreach (string filename in possibleToArchive)
							{
								if (ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.CommonFastFileExists(filename, Common.Enums.FileExistsCheckMethod.FileExists))
									ds.AddFileToSynchronizeManually(foundDictationsByFilename[filename], archiveFolder);
							}
						}
					}
				}

				// The form is shown only when at least one file needs manual handling; otherwise
				// the run ends silently.
				if (ds.SYNCFILES.Rows.Count > 0)
				{
					using (FrmManualSynchronization frm = new FrmManualSynchronization(ds))
					{
						if(syncType == SynchronizationType.AlwaysShowFolderChoosingDialog)
							frm.Description = WLStrings.TEXT_SYNCHRONIZE_MANUAL_SELECT_DESCRIPTION;

						FormManager.I.WLMain.showModalFormInWLThread(frm);
					} 
				}
			}
			catch (Exception e)
			{
				// Any failure in the whole run is logged and shown to the user, and is the only
				// path that returns false.
				Trace.LogError(e);
				ErrorHelper.ShowErrorMessage(e);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns firstTryFolder when it is non-empty and writable, and sFallbackFolder otherwise,
		/// including when it is null or "".
		/// </summary>
		private static string determineFolder(string firstTryFolder, string sFallbackFolder)
		{
			if ((firstTryFolder != null) && (firstTryFolder != ""))
			{
				bool folderExists = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.directoryExists(firstTryFolder);
				string sFinalFolder = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.directoryWritable(firstTryFolder) ? firstTryFolder : sFallbackFolder;

				// If the folder did not exist before the writability check, a non-recursive delete
				// is attempted and any error is ignored. The return value was already chosen
				// before this step.
				if (!folderExists)
				{
					try
					{
						System.IO.Directory.Delete(firstTryFolder, false);
					}
					catch
					{
					}
				}

				return sFinalFolder;
			}

			return sFallbackFolder;
		}
	}
}
