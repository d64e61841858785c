/*
 * Copies a dictation, its XML sidecar and its attached documents from a working copy to a final
 * folder, and handles the player events used while an existing dictation is processed. DictFiles
 * derives every related path (original, special-instruction, XML and temp) from one dictation path
 * in lower case. copyToFinalForTrans and copyToFinalForAuthor take a DictFiles whose Tmp* members
 * name the target and return a rebuilt DictFiles describing where the files actually landed. The
 * player handlers report the outcome through static flags such as m_bProcExistingCanceled and
 * m_bProcExistingSuspended. registerProcExistingPlayerEventHandlers unregisters before it
 * subscribes, so each handler is attached once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.EventHandling;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DictPropUI;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Worklist.Workflow.Common;
using SpExec.Core.UI;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Worklist.Properties;
using ValdeZa.SpeechExec.Core.Interfaces;
namespace ValdeZa.SpeechExec.Worklist.Workflow
{
	public partial class WorkflowManager : DictationWorkflowBase
	{
		#region  structs

		internal enum UIWorkflowStep
		{
			DigitalRecorderStarted,
			DigitalRecorderClosed,
			DigitalPlayerStarted,
			DigitalPlayerClosed,
			OnlineRecorderStarted,
			OnlineRecorderClosed,
			CorrectionWindowStarted,
			CorrectionWindowClosed
		}

		/// <summary>
		/// Carries the dictation state and last user name from before a state change;
		/// OldDictationState stays UNKNOWN until it is assigned.
		/// </summary>
		internal class SetDictationStateReturnValue
		{
			internal enDictationState OldDictationState = enDictationState.UNKNOWN;
			internal string OldLastUserName;
		}

		internal partial class ProcessingFileInfo
		{
			public bool IsSrDictation { get; set; }
		}

		/// <summary>
		/// A value type, so assignment and parameter passing copy it: the copy methods below return
		/// an updated instance, and callers must use that return value rather than the variable
		/// they passed in.
		/// </summary>
		public struct DictFiles
		{
			private string m_OrigDictFileSpec;
			private string m_OrigDictFileName;
			private string m_OrigDictFileNameWithExtension;
			private string m_OrigDictFileFullPath;
			private string m_OrigDictFileExtension;
			private string m_OrigXmlFileSpec;
			private string m_OrigSpecInstrFileSpec;
			private string m_TmpDictFileSpec;
			private string m_TmpDictFileFullPath;
			private string m_TmpXmlFileSpec;

			/// <summary>
			/// Delegates with an empty temp folder, so all Tmp* members stay empty.
			/// </summary>
			public DictFiles(string origDictFileSpec)
				:
				this(origDictFileSpec, "")
			{
				Trace.LogEnter("SetDictationStateReturnValue", "DictFiles", "{0}", origDictFileSpec);
			}

			internal DictFiles(string origDictFileSpec, string sTempFolder)
			{
				Trace.LogEnter("SetDictationStateReturnValue", "DictFiles", "{0}, {1}", origDictFileSpec, sTempFolder);

				// Every field starts as an empty string, so even a blank spec leaves no member
				// null.
				m_OrigDictFileName = m_OrigDictFileFullPath = m_OrigDictFileExtension = m_OrigXmlFileSpec =
					m_OrigSpecInstrFileSpec = m_OrigDictFileNameWithExtension = "";
				m_TmpDictFileSpec = m_TmpDictFileFullPath = m_TmpXmlFileSpec = "";

				// Trimmed and lower-cased so that the ToLower comparisons in the copy methods
				// match. A null spec throws here.
				m_OrigDictFileSpec = origDictFileSpec.Trim().ToLower();
				// A blank spec leaves every derived path empty.
				if (m_OrigDictFileSpec == "")
				{
					return;
				}

				m_OrigDictFileName = DirectoryHelper.getFileNameWithoutExtension(m_OrigDictFileSpec);
				m_OrigDictFileFullPath = DirectoryHelper.getDirectory(m_OrigDictFileSpec, true);
				m_OrigDictFileExtension = DirectoryHelper.getFileExtension(m_OrigDictFileSpec, true);
				m_OrigDictFileNameWithExtension = DirectoryHelper.getFileName(m_OrigDictFileSpec, true);
				// The special-instruction file is directory + name + "i" + extension; for example,
				// with directory c:\d\ and extension .dss, c:\d\note.dss gives c:\d\notei.dss.
				m_OrigSpecInstrFileSpec = m_OrigDictFileFullPath + m_OrigDictFileName + "i" +
				                          m_OrigDictFileExtension;
				// The sidecar is the whole spec plus ".xml", so note.dss becomes note.dss.xml.
				m_OrigXmlFileSpec = m_OrigDictFileSpec + ".xml";
				if ((sTempFolder != null) && (sTempFolder != ""))
				{
					// The backslash is ensured before concatenation, so the temp spec keeps the
					// original file name inside the temp folder: c:\tmp with note.dss gives
					// c:\tmp\note.dss.
					sTempFolder = DirectoryHelper.addMissingBackslash(sTempFolder);
					m_TmpDictFileFullPath = sTempFolder.ToLower();
					m_TmpDictFileSpec = m_TmpDictFileFullPath + m_OrigDictFileNameWithExtension;
					m_TmpXmlFileSpec = m_TmpDictFileSpec + ".xml";
				}
			}

			/// <summary>
			/// Setting this does not recompute the derived paths; only the constructor fills them.
			/// </summary>
			public string OrigDictFileSpec
			{
				get { return m_OrigDictFileSpec; }
				set { m_OrigDictFileSpec = value.Trim().ToLower(); }
			}

			internal string OrigDictFileName
			{
				get { return m_OrigDictFileName; }
				set { m_OrigDictFileName = value.Trim().ToLower(); }
			}

			internal string OrigDictFileNameWithExtension
			{
				get { return m_OrigDictFileNameWithExtension; }
				set { m_OrigDictFileNameWithExtension = value.Trim().ToLower(); }
			}

			internal string OrigDictFileFullPath
			{
				get { return m_OrigDictFileFullPath; }
				set { m_OrigDictFileFullPath = value.Trim().ToLower(); }
			}

			internal string OrigDictFileExtension
			{
				get { return m_OrigDictFileExtension; }
				set { m_OrigDictFileExtension = value.Trim().ToLower(); }
			}

			internal string OrigXmlFileSpec
			{
				get { return m_OrigXmlFileSpec; }
				set { m_OrigXmlFileSpec = value.Trim().ToLower(); }
			}

			internal string OrigSpecInstrFileSpec
			{
				get { return m_OrigSpecInstrFileSpec; }
				set { m_OrigSpecInstrFileSpec = value.Trim().ToLower(); }
			}

			/// <summary>
			/// Unlike the Orig* setters, the Tmp* setters lower-case the value without trimming it.
			/// </summary>
			internal string TmpDictFileSpec
			{
				get { return m_TmpDictFileSpec; }
				set { m_TmpDictFileSpec = value.ToLower(); }
			}

			internal string TmpDictFileFullPath
			{
				get { return m_TmpDictFileFullPath; }
				set { m_TmpDictFileFullPath = value.ToLower(); }
			}

			internal string TmpXmlFileSpec
			{
				get { return m_TmpXmlFileSpec; }
				set { m_TmpXmlFileSpec = value.ToLower(); }
			}
		}

		/// <summary>
		/// PasswordRequestDialogCanceled is kept apart from Password, so a cancelled dialog can be
		/// told from an empty entry.
		/// </summary>
		internal class AskForEncryptionPasswordResult
		{
			public string Password { get; set; }
			public bool PasswordRequestDialogCanceled { get; set; }
		}

		internal class EncryptDictationResult
		{
			public string Password { get; set; }
			public string FilePathAfterEncryption { get; set; }
		}

		#endregion

		/// <summary>
		/// Chooses one of three routes. If the original was encrypted and the working copy was
		/// converted, the working copy is encrypted again first. If it was not converted and the
		/// original file still exists, only the XML is refreshed beside the original, and the
		/// original becomes the copy source. Otherwise the working copy itself is the source. The
		/// result is rebuilt from the real destination of the copy.
		/// </summary>
		private static DictFiles copyToFinalForTrans(bool bOrigFileWasEncrypted,
			bool bWorkingCopyIsConverted, string sOrigFileSpec, DictFiles finalDictFiles, string sFinalDestPath, string sOrigEncryptionPassword, bool archiving)
		{
			Trace.LogEnter("WorkflowManager", "copyToFinalForTrans", "{0}, {1}, {2}, {3}, {4}", bOrigFileWasEncrypted,
				bWorkingCopyIsConverted, sOrigFileSpec, sFinalDestPath);
			// sInFileSpec is the copy source and may switch to sOrigFileSpec below; sOutPath
			// supplies only the destination directory.
			string sInFileSpec = finalDictFiles.OrigDictFileSpec;
			string sOutPath = finalDictFiles.TmpDictFileSpec;
			bool filesAreMoved = false;

			// The path returned by the encryption call replaces OrigDictFileSpec, which the
			// attachment copy and the rebuilt DictFiles below then use; sInFileSpec keeps the
			// value read above.
			if (bOrigFileWasEncrypted && bWorkingCopyIsConverted)
			{
				// original file was encrypted and it has to be saved again encrypted
				finalDictFiles.OrigDictFileSpec =
					EncryptionHelper.encryptDictationByTranscriptionist(
						finalDictFiles.OrigDictFileSpec, EncryptionHelper.enUseTmpPassword.NO,
						EncryptionHelper.enCanCancelPwdDialog.NO, sOrigEncryptionPassword);
			}
			else if ((!bWorkingCopyIsConverted) &&
			         (DirectoryHelper.CommonFastFileExists(sOrigFileSpec, FileExistsCheckMethod.GetAttributes)))
			{
				// since there is already a locked and distributed wav with the same name, do not copy the new one
				// instead replace the xml file with the new version
				string xmlSource = finalDictFiles.OrigDictFileSpec + ".xml";
				string xmlDest = sOrigFileSpec + ".xml";
				// A failed XML copy is only logged, and the flow continues with the original
				// audio.
				try
				{
					DirectoryHelper.copyFileWithReadOnlyClear(xmlSource, xmlDest);
				}
				catch (Exception ex)
				{
					Trace.LogError(string.Format(
						"copyToFinalForTrans: copy updated xml failed from {0} to {1}. ",
						xmlSource, xmlDest), ex);
				}

				CopyAttachedDocumentIfNeeded(finalDictFiles, Path.GetDirectoryName(sOrigFileSpec), bOrigFileWasEncrypted, sOrigEncryptionPassword, archiving);

				// filesAreMoved stops the attachments from being copied a second time below.
				filesAreMoved = true;
				sInFileSpec = sOrigFileSpec;
			}

			string sOutFullPath = DirectoryHelper.getDirectory(sOutPath, true);

			FileOperationResult fileOpResult = new FileOperationResult(true);
			fileOpResult.DestinationFileInfo = new FileInfo(sOrigFileSpec);
            // The overwrite answer is YES when source and target spec differ and YES_ALL when they
            // are the same path; for example, c:\a\x.dss to c:\b\x.dss gives YES.
            enFileOpDialogResult enFileOv = sInFileSpec.ToLower() != finalDictFiles.TmpDictFileSpec.ToLower()
				? enFileOpDialogResult.YES
				: enFileOpDialogResult.YES_ALL;
			fileOpResult = copyFile(sInFileSpec, sOutFullPath, false, false, enFileOv, false);

			// When nothing was copied and the source is not the original, every file of the
			// original dictation is deleted and the source is copied into the original's folder
			// with overwrite answer NO. When the source is the original, a success result is built
			// that points at the original.
			if (!fileOpResult.OperationHappened)
			{
				if (sOrigFileSpec.ToLower() != sInFileSpec.ToLower())
				{
					// delete all files for this dictation and its original Fullpath
					sOutFullPath = DirectoryHelper.getDirectory(sOrigFileSpec, true);
					DictContWrapper.deleteDictation(sOrigFileSpec);
					fileOpResult = copyFile(sInFileSpec, sOutFullPath, false, false, enFileOpDialogResult.NO, false);
				}
				else
				{
					// Orig. and Dest. file are the same, cannot overwrite itself
					fileOpResult = new FileOperationResult(true);
					fileOpResult.DestinationFileInfo = new FileInfo(sOrigFileSpec);
				}
			}

			if (fileOpResult.OperationHappened && fileOpResult.DestinationFileInfo != null)
			{
				string sTmpDictPath = fileOpResult.DestinationFileInfo.FullName;
				// If copyFile reports an .xml destination for a non-XML source, the last extension
				// is removed so the DictFiles is built from the audio path; for example,
				// c:\b\x.dss.xml gives c:\b\x.dss.
				if (!sInFileSpec.EndsWith(".xml") && fileOpResult.DestinationFileInfo.FullName.EndsWith(".xml"))
				{
					sTmpDictPath = DirectoryHelper.getFullFileNameWithoutExtension(sTmpDictPath);
				}

				// finalDictFiles is rebuilt from its OrigDictFileSpec, leaving Tmp* empty, and the
				// Tmp* members are then filled from the destination that copyFile reported.
				DictFiles outDictFiles = new DictFiles(sTmpDictPath);
				finalDictFiles = new DictFiles(finalDictFiles.OrigDictFileSpec);
				finalDictFiles.TmpDictFileSpec = outDictFiles.OrigDictFileSpec;
				finalDictFiles.TmpDictFileFullPath = DirectoryHelper.addMissingBackslash(
					fileOpResult.DestinationFileInfo.DirectoryName);
				finalDictFiles.TmpXmlFileSpec = finalDictFiles.TmpDictFileSpec + ".xml";
			}

			// Attachments go to sOutFullPath: the temp folder, or the original's folder after the
			// fallback above.
			if (!filesAreMoved)
			{
				CopyAttachedDocumentIfNeeded(finalDictFiles, sOutFullPath, bOrigFileWasEncrypted, sOrigEncryptionPassword, archiving);
			}

            // If the encryption check throws, isEncrypted stays true, so the copy's properties are
            // still marked Encrypted.
            if (bOrigFileWasEncrypted)
            {
                bool isEncrypted = true;
                try
                {
                    isEncrypted = DictContWrapper.DictFileMan.IsFileEncrypted(finalDictFiles.TmpDictFileSpec);
                }
                catch { }

                if (isEncrypted)
                {
                    IDictationProperty currentDictProp = DictContWrapper.getDictationPropertyObject(finalDictFiles.TmpDictFileSpec);
                    if (currentDictProp != null)
                    {
                        currentDictProp.SetCustomProperty("Encrypted", true);
                        currentDictProp.SaveDictationProperties();
                    }
                }
            }

            return finalDictFiles;
		}

		/// <summary>
		/// Copies each document listed in the dictation's properties, by file name, from the
		/// original folder to destDir. With a password set: when archiving and the archive-decrypt
		/// setting is on, encrypted copies are decrypted; otherwise copies of an encrypted
		/// dictation that are not yet encrypted are encrypted. Each document fails on its own: the
		/// error is logged and the loop goes on.
		/// </summary>
		private static void CopyAttachedDocumentIfNeeded(DictFiles finalDictFiles, string destDir, bool bOrigFileWasEncrypted, string sOrigEncryptionPassword, bool archiving)
		{
			IDictationProperty currentDictProp =
				DictContWrapper.getDictationPropertyObject(finalDictFiles.OrigDictFileSpec);
			if (currentDictProp != null)
			{
				foreach (string attachedDocument in currentDictProp.AttachedDocuments)
				{
					try
					{
						string destPath = Path.Combine(destDir, attachedDocument);
						DirectoryHelper.copyFileWithReadOnlyClear(Path.Combine(
							finalDictFiles.OrigDictFileFullPath, attachedDocument), destPath);
						// Without a password the copied documents are left as they are; a given
						// password is passed through DecryptString before use.
						if (!string.IsNullOrEmpty(sOrigEncryptionPassword))
						{
                            if (archiving && UserSettController.QuickAccess.WL_Archive_DecryptEncryptedDocument)
							{
								if (DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(destPath))
								{
									DictContWrapper.DictFileMan.DecryptFileWithSpeechExecEncryption(destPath,
										FrmPwdDlg.EncryptionObject.DecryptString(sOrigEncryptionPassword));
								}
							}
							else if (bOrigFileWasEncrypted)
							{
								if (!DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(destPath))
								{
									DictContWrapper.DictFileMan.EncryptFileWithSpeechExecEncryption(destPath,
										FrmPwdDlg.EncryptionObject.DecryptString(sOrigEncryptionPassword));
								}
							}
						}
					}
					catch (Exception ex)
					{
						Trace.LogError("copyToFinalForTrans: copy document failed: " + attachedDocument);
						Trace.LogError(ex);
					}
				}
			}
		}

		/// <summary>
		/// Copies the whole dictation to sFinalDestPath through DictCopyHelper. If the original is
		/// the target temp file, it is deleted first with the property controller's file-system
		/// events turned off; the finally block turns them back on even if the deletion throws.
		/// Tmp* comes from the first copied file, or from the original itself when nothing was
		/// copied.
		/// </summary>
		private static DictFiles copyToFinalForAuthor(string sOrigFileSpec, DictFiles finalDictFiles,
			string sFinalDestPath)
		{
			Trace.LogEnter("WorkflowManager", "copyToFinalForAuthor", "{0}, {1}", sOrigFileSpec, sFinalDestPath);

			Trace.Log("copyToFinalForAuthor: Copy whole dictation to final destination AUTHOR");

			if (sOrigFileSpec.ToLower() == finalDictFiles.TmpDictFileSpec.ToLower())
			{
				try
				{
					DictContWrapper.DictPropController.FileSystemEventsEnabled = false;
					DictContWrapper.deleteDictation(sOrigFileSpec);
				}
				finally
				{
					DictContWrapper.DictPropController.FileSystemEventsEnabled = true;
				}
			}

			FileOpThreadParam param = DictCopyHelper.copyDictations(sFinalDestPath,
				new[] { finalDictFiles.OrigDictFileSpec }, false, true);

			if ((param.FilesInOperation != null) && (param.FilesInOperation.Count > 0))
			{
				DictFiles tmpDictFiles = new DictFiles(param.FilesInOperation[0]);
				finalDictFiles = new DictFiles(finalDictFiles.OrigDictFileSpec);
				finalDictFiles.TmpDictFileSpec = tmpDictFiles.OrigDictFileSpec;
				finalDictFiles.TmpDictFileFullPath = DirectoryHelper.getDirectory(
					param.FilesInOperation[0], true);
			}
			else // if copy operation didn't happen (user chose not to overwrite existing dicts)
			{
				// then the dictation will be imported from original path and filename
				finalDictFiles.TmpDictFileSpec = finalDictFiles.OrigDictFileSpec;
				finalDictFiles.TmpDictFileFullPath = DirectoryHelper.getDirectory(
					finalDictFiles.OrigDictFileSpec, true);
			}

			return finalDictFiles;
		}

		/// <summary>
		/// All seven fields, including the extra-info size, must match; any difference makes the
		/// caller convert.
		/// </summary>
		private static bool IsAudioFormatSame(WAVEFORMATEX wavFormatInfo, IDictationFileAudioInformation audioInfo)
		{
			Trace.LogEnter("WorkflowManager", "IsAudioFormatSame");

			if ((audioInfo.FormatTag == wavFormatInfo.wFormatTag)
				&& (audioInfo.Channels == (uint)wavFormatInfo.nChannels)
				&& (audioInfo.SamplesPerSec == (uint)wavFormatInfo.nSamplesPerSec)
				&& (audioInfo.AvgBytesPerSec == (uint)wavFormatInfo.nAvgBytesPerSec)
				&& (audioInfo.BlockAlign == (uint)wavFormatInfo.nBlockAlign)
				&& (audioInfo.BitsPerSample == (uint)wavFormatInfo.wBitsPerSample)
				&& (audioInfo.Size == (uint)wavFormatInfo.extraInfoSize))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true when the audio already has the target format, and also after conversion,
		/// even if the converter returned no paths. Returns false only when an exception occurred,
		/// after showing an error box. origWorkingFiles is replaced, with empty Tmp* members, only
		/// when the converter returns a different path; the lower-cased result is compared with the
		/// already lower-cased OrigDictFileSpec.
		/// </summary>
		internal static bool convertExistingDictation(WAVEFORMATEX targetFormat,
			ref DictFiles origWorkingFiles, bool ignoreDssProModeCheckForConversion)
		{
			Trace.LogEnter("WorkflowManager", "convertExistingDictation", "{0}", ignoreDssProModeCheckForConversion);

			try
			{
				IDictationFileAudioInformation audioInfo =
					DictContWrapper.getDictationAudioInfoObject(origWorkingFiles.OrigDictFileSpec);

				// If audio format is already match required format then do not do any thing
				if (IsAudioFormatSame(targetFormat, audioInfo))
				{
					return true;
				}

				NameValueCollection convertedPaths = ConvertHelper.convertDictations(
					new[] { origWorkingFiles.OrigDictFileSpec }, true, true,
					targetFormat, ignoreDssProModeCheckForConversion);

				if (convertedPaths != null && convertedPaths.Count > 0 &&
				    convertedPaths[0].ToLower() != origWorkingFiles.OrigDictFileSpec)
				{
					origWorkingFiles = new DictFiles(convertedPaths[0].ToLower());
				}
			}
			catch (Exception ex)
			{
				Trace.PublishException(ex);
				FormManager.MsgBox(WLStrings.MESSAGE_ERROR_WHEN_CONVERTING_DICT, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Runs only when the setting is on. %Name% tokens in the command line are replaced with
		/// the dictation's string property values, with quotes doubled (a"b becomes a""b). Tokens
		/// whose property is unknown, unsupported or not a string, or whose read fails, stay
		/// literally in the arguments. The application starts either way.
		/// </summary>
		private static void startExternalTranscriptionApplication(IDictationProperty dictProp)
		{
			Trace.LogEnter("WorkflowManager", "startExternalTranscriptionApplication");

			if (UserSettController.I.getBoolItem(SettingIDs.Dict_ExternalApp1StartWhenTranscriptionStarts).BoolValue)
			{
				string path = UserSettController.I.getStringItem(SettingIDs.Dict_ExternalApp1FileSpec).Value.Trim();
				string arguments = UserSettController.I.getStringItem(SettingIDs.Dict_ExternalApp1CommandLine).Value;
				// The match includes the percent signs; they are trimmed only to look up the
				// property, so the Replace below also removes them.
				Match m = Regex.Match(arguments, @"%([A-Za-z0-9\<\>]+)%", RegexOptions.IgnoreCase);
				var valuesToReplace = new Dictionary<string, string>();
				object propValue = null;
				while (m.Success)
				{
                    // A repeated token is looked up once; the Replace below substitutes every
                    // occurrence.
                    if (!valuesToReplace.ContainsKey(m.Groups[0].Value))
					{
						IDictationPropertyInformation dictPropInfo =
							DictContWrapper.getDictationPropertyInfoObject(m.Groups[0].Value.Trim('%'));
                        if (dictPropInfo != null)
                        {
                            if (!NotSupportedDictPropsForCommandLine.Contains(dictPropInfo.PropertyIdentifier))
                            {
                                if (dictPropInfo.Type == enBasicTypes.STRING ||
                                  dictPropInfo.Type == enBasicTypes.STRING)
                                {
                                    try
                                    {
                                        dictProp.GetCustomProperty(dictPropInfo.PropertyIdentifier, ref propValue);
                                        valuesToReplace[m.Groups[0].Value] = propValue == null
                                          ? string.Empty
                                          : propValue.ToString().Replace("\"", "\"\"");
                                    }
                                    catch { }
                                }
                            }
                        }
					}

					m = m.NextMatch();
				}

				valuesToReplace.Keys.ForEach(id => arguments = arguments.Replace(id, valuesToReplace[id]));

				FunctionalityHandlers.startExternalApplication(path, arguments);
			}
		}

		/// <summary>
		/// Unregistering first keeps a second call from attaching each handler twice, which would
		/// make it run once per subscription. Does nothing when PlayRecController.I is null; the
		/// priority handler is attached only on request.
		/// </summary>
		private static void registerProcExistingPlayerEventHandlers(bool bRegisterPriority)
		{
			Trace.LogEnter("WorkflowManager", "registerProcExistingPlayerEventHandlers", "{0}", bRegisterPriority);

			if (PlayRecController.I != null)
			{
				unregisterProcExistingPlayerEventHandlers();
				PlayRecController.I.CloseClicked += onProcExistingCloseClicked;
				PlayRecController.I.FinishClicked += onProcExistingFinishClicked;
				PlayRecController.I.SuspendClicked += onProcExistingSuspendClicked;
				PlayRecController.I.BarcodeScanned += onNewBarcodeScanned;
				PlayRecController.I.DictPropertyClicked += onProcExistingDictPropertyClicked;
				if (bRegisterPriority)
				{
					PlayRecController.I.PriorityClicked += onProcExistingDictPriorityClicked;
				}
			}
		}

		/// <summary>
		/// Each removal has its own try block, so one failure does not skip the rest.
		/// </summary>
		private static void unregisterProcExistingPlayerEventHandlers()
		{
			Trace.LogEnter("WorkflowManager", "unregisterProcExistingPlayerEventHandlers");
			try
			{
				PlayRecController.I.CloseClicked -= onProcExistingCloseClicked;
			}
			catch
			{
			}

			try
			{
				PlayRecController.I.FinishClicked -= onProcExistingFinishClicked;
			}
			catch
			{
			}

			try
			{
				PlayRecController.I.SuspendClicked -= onProcExistingSuspendClicked;
			}
			catch
			{
			}

			try
			{
				PlayRecController.I.BarcodeScanned -= onNewBarcodeScanned;
			}
			catch
			{
			}

			try
			{
				PlayRecController.I.DictPropertyClicked -= onProcExistingDictPropertyClicked;
			}
			catch
			{
			}

			try
			{
				PlayRecController.I.PriorityClicked -= onProcExistingDictPriorityClicked;
			}
			catch
			{
			}
		}

		/// <summary>
		/// OK validates the required properties; any other button sets the pre-dialog cancel flag,
		/// which this handler never clears.
		/// </summary>
		private static void onProcExistingBeginPropDlgButtonClick(DictPropDialogButtonPressedEventArgs e)
		{
			Trace.LogEnter("WorkflowManager", "onProcExistingBeginPropDlgButtonClick");

			if (e.PressedButton == enDictPropDialogPressedButtonEnum.OK)
			{
				FunctionalityHandlers.validateRequiredDictPropsInDialog(e);
			}
			else
			{
				m_bPreProcExistingDialogCanceled = true;
			}
		}

		/// <summary>
		/// Same as the begin-dialog handler, but it sets the post-dialog cancel flag.
		/// </summary>
		private static void onProcExistingEndPropDlgButtonClick(DictPropDialogButtonPressedEventArgs e)
		{
			Trace.LogEnter("WorkflowManager", "onProcExistingEndPropDlgButtonClick");

			if (e.PressedButton == enDictPropDialogPressedButtonEnum.OK)
			{
				FunctionalityHandlers.validateRequiredDictPropsInDialog(e);
			}
			else
			{
				m_bPostProcExistingDialogCanceled = true;
			}
		}

		/// <summary>
		/// Setting e.Cancel keeps the player open. The user must confirm the cancel (simple mode
		/// when no player is given) and, if a main document is open, acknowledge the access notice
		/// with OK. Only then is the processing marked cancelled rather than suspended.
		/// </summary>
		private static void onProcExistingCloseClicked(PlayRecCancelEventArgs e)
		{
			Trace.LogEnter("WorkflowManager", "onProcExistingCloseClicked");

			bool simpleMode = true;
			if (e.PlayerRecorder != null)
			{
				simpleMode = e.PlayerRecorder.SimplePlayer;
			}

			e.Cancel = ((int)DialogResult.Yes != DisplayCancelConfirmationDialog(simpleMode));
			if (e.Cancel)
			{
				return;
			}

			if (m_sMainDocumentFileName != "")
			{
				e.Cancel = (DialogResult.OK != displayAccessToAttachedDocumentIsDenied());
				if (e.Cancel)
				{
					return;
				}
			}

			m_bProcExistingCanceled = true;
			m_bProcExistingSuspended = false;
		}

		/// <summary>
		/// A true result from ValidateDictationPropertyChanges blocks the finish. Once the
		/// confirmation is accepted, the close handler is detached, so closing the player
		/// afterwards does not ask to cancel.
		/// </summary>
		private static void onProcExistingFinishClicked(PlayRecCancelEventArgs e)
		{
			Trace.LogEnter("WorkflowManager", "onProcExistingFinishClicked");

			if (PlayRecController.I.ValidateDictationPropertyChanges())
			{
				e.Cancel = true;
				return;
			}

			if (m_sMainDocumentFileName != "")
			{
				e.Cancel = (DialogResult.OK != displayAccessToAttachedDocumentIsDenied());
				if (e.Cancel)
				{
					return;
				}
			}

			DisplayFinishConfirmationDialog(e);

			if (!e.Cancel)
			{
				try
				{
					PlayRecController.I.CloseClicked -= onProcExistingCloseClicked;
				}
				catch
				{
				}
			}

			// These flags and the audio-property save run whether or not the confirmation set
			// e.Cancel.
			m_bProcExistingCanceled = false;
			m_bProcExistingSuspended = false;

			saveAudioRelatedDictationProperties(m_sTmpDictXMLFullFileSpec, e.PlayerRecorder);
		}

		/// <summary>
		/// Uses the same checks as finish but shows no confirmation, detaches the close handler and
		/// marks the processing as suspended.
		/// </summary>
		private static void onProcExistingSuspendClicked(PlayRecCancelEventArgs e)
		{
			Trace.LogEnter("WorkflowManager", "onProcExistingSuspendClicked");

			if (PlayRecController.I.ValidateDictationPropertyChanges())
			{
				e.Cancel = true;
				return;
			}

			if (m_sMainDocumentFileName != "")
			{
				e.Cancel = (DialogResult.OK != displayAccessToAttachedDocumentIsDenied());
				if (e.Cancel)
				{
					return;
				}
			}

			try
			{
				PlayRecController.I.CloseClicked -= onProcExistingCloseClicked;
			}
			catch
			{
			}

			m_bProcExistingCanceled = false;
			m_bProcExistingSuspended = true;

			saveAudioRelatedDictationProperties(m_sTmpDictXMLFullFileSpec, e.PlayerRecorder);
		}

		/// <summary>
		/// Value in EventArg&lt;bool&gt; tells the player whether the dialog was accepted; it is
		/// false when validation blocks or the dialog is cancelled. The dialog opens for the path
		/// left after the extension is dropped from the temp XML spec (x.dss.xml gives x.dss), and
		/// properties are saved only on acceptance.
		/// </summary>
		private static void onProcExistingDictPropertyClicked(object sender, EventArgs e)
		{
			Trace.LogEnter("WorkflowManager", "onProcExistingDictPropertyClicked");

			if (PlayRecController.I.ValidateDictationPropertyChanges())
			{
				((EventArg<bool>)e).Value = false;
				return;
			}

			displayDictPropDlg(
				DirectoryHelper.getFullFileNameWithoutExtension(
					m_sTmpDictXMLFullFileSpec), null, true, null);

			if (!DictContWrapper.DictPropUI.DialogCanceled)
			{
				DictContWrapper.DictPropUI.SaveDictationProperties();
			}

			((EventArg<bool>)e).Value = !DictContWrapper.DictPropUI.DialogCanceled;
		}
	}
}
