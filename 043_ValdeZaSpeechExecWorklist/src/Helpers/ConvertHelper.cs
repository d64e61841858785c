/*
 * Converts dictation files between audio formats through one shared dictation file manager. A
 * conversion runs either as a modal batch on a background thread with a progress window, or as a
 * single low-priority background conversion. The batch entry points build a
 * ConvertFileOpThreadParam, start a worker thread and show the progress window while the worker
 * runs. For each file the worker decrypts if needed, backs up an existing target, converts,
 * re-encrypts, and at the end refreshes the folder view. Every single conversion goes through
 * innerConvertDictation, which serializes use of the file manager with static wait handles and
 * routes progress events to the active batch through static fields. Modal conversions pre-empt
 * asynchronous ones, and running batches hold back new low-priority conversions until the last
 * batch ends.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;
using ValdeZa.SpeechExec.Worklist.Controllers;

using Infragistics.Win.UltraWinTree;

using SpExec.Core.UI.Resources;

using SpeechExec.Core.UI.Wpf;

using PDictShared = ValdeZa.SpeechExec.Shared;
using PDictController = ValdeZa.SpeechExec.DictController;
using PDictExceptions = ValdeZa.SpeechExec.DictController.Exceptions;
using PGlobalEnums = ValdeZa.SpeechExec.Common.Enums;
using PGlobalDirHelper = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper;
using GalneNiaExForms = ValdeZa.SpeechExec.Worklist.Forms;
using GalneNiaExErrors = ValdeZa.SpeechExec.Worklist.Helpers;
using GalneNiaExEncryption = ValdeZa.SpeechExec.Worklist.Helpers;
using GalneNiaExControllers = ValdeZa.SpeechExec.Worklist.Controllers;
using GalneNiaExResources = ValdeZa.SpeechExec.Worklist.Resources;
using GalneNiaExDictCont = ValdeZa.SpeechExec.Worklist.Controllers.DictContWrapper;
using GalneNiaExSupFormats = ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats;
using GalneNiaExExceptions = ValdeZa.SpeechExec.Shared.Exceptions;
using GalneNiaExFolderMngF = ValdeZa.SpeechExec.Worklist.FolderManagement;
using GalneNiaExUtils = ValdeZa.SpeechExec.Common.Utility;
using GalneNiaExAudioAudioFormatHelper = ValdeZa.SpeechExec.Common.Audio.AudioFormatHelper;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	/// <summary>
	/// Helper class for dictation convert operations
	/// </summary>
	internal sealed class ConvertHelper
	{
		#region private variables

		/// <summary>
		/// Target chosen in the format dialog or set by the ds2/dss helpers; Empty means not set,
		/// so ConvertTargetWaveFormat falls back to a default.
		/// </summary>
		private static PDictShared.WAVEFORMATEX m_ConvertTargetWaveFormat = PDictShared.WAVEFORMATEX.Empty;
		private static string m_sProgressLabelBase = string.Empty;
		/// <summary>
		/// Last percentage shown; -1 makes the next progress event redraw the label, since no real
		/// percentage equals it.
		/// </summary>
		private static int m_iLastProgressPercent = -1;
		/// <summary>
		/// Set by OnAsyncConversionProgress when it cancels an asynchronous conversion on behalf of
		/// a modal one; read and cleared in innerConvertDictation's finally to decide whether to
		/// retry.
		/// </summary>
		private static bool m_asyncConversionCancelled = false;
		/// <summary>
		/// Gate for asynchronous conversions, initially open. An auto-reset event admits one waiter
		/// per Set. A modal conversion resets it, and a pre-empted asynchronous conversion leaves
		/// it closed, so it reopens only when the modal conversion finishes.
		/// </summary>
		private static EventWaitHandle m_asyncConversionIsAllowed = new AutoResetEvent(true);
		/// <summary>
		/// Serializes use of the shared file manager. Each conversion takes it with WaitOne and
		/// releases it in its finally, so only one thread at a time sets the format, attaches
		/// handlers and calls Convert.
		/// </summary>
		private static EventWaitHandle m_converterIsAvailable = new AutoResetEvent(true);
		/// <summary>
		/// Manual-reset gate for low-priority work, open while no batch runs; waiting does not
		/// close it, so all waiters pass once it is set.
		/// </summary>
		private static EventWaitHandle m_lowPriorityConversionAllowed = new ManualResetEvent(true);
		/// <summary>
		/// Number of batches currently inside innerConvertDictations, changed only under a lock on
		/// the low-priority event; the gate reopens when it drops to zero or below.
		/// </summary>
		private static int m_numOfHighPriorityConversion = 0;
		/// <summary>
		/// Parameters of the batch whose file is being converted now, read by OnConversionProgress;
		/// null during asynchronous conversions and between files.
		/// </summary>
		private static ConvertFileOpThreadParam m_actualThreadParam = null;

		#endregion
		#region private ctor

		private ConvertHelper() {}

		#endregion

		#region properties

		/// <summary>
		/// Falls back to the GSM610_11025HzMono format until a target is stored, so the
		/// default-format overloads of convertDictations always get a concrete format.
		/// </summary>
		private static PDictShared.WAVEFORMATEX ConvertTargetWaveFormat
		{
			get
			{
				if (m_ConvertTargetWaveFormat != PDictShared.WAVEFORMATEX.Empty)
				{
					return m_ConvertTargetWaveFormat;
				}
				else
				{
					return GalneNiaExSupFormats.GSM610_11025HzMono.WaveFormatEx;
				}
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Raised by a modal conversion to ask any running asynchronous conversion to cancel at its
		/// next progress event; cleared together with m_asyncConversionCancelled after each
		/// conversion.
		/// </summary>
		private static bool m_cancelAsyncConversion = false;
		
		/// <summary>
		/// Cancels the current conversion if the user is aborting, and redraws the label only when
		/// the percentage changes. The bar is stepped to the percentage only for a single file,
		/// because a multi-file batch scales the bar to the file count (Begin(0, 3) for three
		/// files) while a single file uses Begin(0, 100).
		/// </summary>
		private static void OnConversionProgress(PDictController.ConversionProgressEventArgs e)
		{
			if (m_actualThreadParam != null)
			{
				if (m_actualThreadParam.ProgressCallback != null && m_actualThreadParam.ProgressCallback.IsAborting)
				{
					e.Cancel = true;
				}

				// Example: events at 10, 10 and 11 give two label updates, the display name
				// followed by " 10%" and then by " 11%".
				if (m_iLastProgressPercent != e.ProgressPercentage)
				{
					m_iLastProgressPercent = e.ProgressPercentage;
					m_actualThreadParam.ProgressCallback.SetProgressLabel(m_sProgressLabelBase + string.Format(" {0}%", e.ProgressPercentage));

					// set progress only for one file
					if(m_actualThreadParam.FileSpecs.Length == 1)
					{
						m_actualThreadParam.ProgressCallback.StepTo(e.ProgressPercentage);
					}
				}
			}
		}

		/// <summary>
		/// Asks whether to overwrite an existing target. Yes maps to YES, No maps to NO_ALL, and
		/// anything else, including Cancel or closing the box, stays CANCEL; Cancel is offered only
		/// in multi-file batches.
		/// </summary>
		private static GalneNiaExForms.FileOpDialogs.enFileOpDialogResult displayOverwriteDialog(string sFileName, bool bMultipleFiles)
		{
			GalneNiaExForms.FileOpDialogs.enFileOpDialogResult enRet = GalneNiaExForms.FileOpDialogs.enFileOpDialogResult.CANCEL;

			DialogResult enDiagRes = GalneNiaExForms.FormManager.I.WLMain.showMsgBoxInWLThread(
				string.Format(GalneNiaExResources.WLStrings.MESSAGE_CONFIRM_OVERWRITE_DICT_X, sFileName),
				GalneNiaExResources.WLStrings.MESSAGE_TITLE_OVERWRITE_DICT_GENERIC,
				bMultipleFiles ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			if (enDiagRes == DialogResult.Yes) {
				enRet = GalneNiaExForms.FileOpDialogs.enFileOpDialogResult.YES;
			} else if (enDiagRes == DialogResult.No) {
				enRet = GalneNiaExForms.FileOpDialogs.enFileOpDialogResult.NO_ALL;
			}

			return enRet;
		}

		/// <summary>
		/// Single low-priority conversion: first waits until no batch is running, then converts to
		/// destinationFormat with an empty display name and no batch parameters, so no progress
		/// window is touched. destinationFile receives the name of the file created.
		/// </summary>
		internal static void ConvertDictationAsynchronously(string sourceFile, string destinationFolder,
			PDictShared.WAVEFORMATEX destinationFormat, ref string destinationFile, bool isAsyncConversion,
			PDictController.ConversionProgressDelegate asyncProgressDelegate)
		{
			m_lowPriorityConversionAllowed.WaitOne();
			innerConvertDictation(sourceFile, string.Empty, destinationFolder, PDictShared.enAudioFormat.CustomAudioFormat,
				destinationFormat, ref destinationFile, isAsyncConversion, asyncProgressDelegate, null);
		}

		/// <summary>
		/// Runs one conversion on the shared file manager. A modal call closes the asynchronous
		/// gate and raises m_cancelAsyncConversion; an asynchronous call waits at that gate, and
		/// both then wait for the converter. If a modal call arrives while an asynchronous one
		/// runs, the asynchronous one cancels at its next progress event, frees the converter
		/// without reopening the gate, and loops. The modal one then runs and reopens the gate in
		/// its finally, and the asynchronous conversion starts again.
		/// </summary>
		private static void innerConvertDictation(string sourceFile, string fileDisplayName, string destinationFolder,
			PDictShared.enAudioFormat audioFormat, PDictShared.WAVEFORMATEX destinationFormat, ref string destinationFile,
			bool isAsyncConversion, PDictController.ConversionProgressDelegate asyncProgressDelegate,
			ConvertFileOpThreadParam threadParam)
		{
			PDictController.ConversionProgressDelegate asyncConversionDelegate = null;
			bool wasCancelled;
			do
			{
				if (!isAsyncConversion)
				{
					m_asyncConversionIsAllowed.Reset();
					m_cancelAsyncConversion = true;
				}

				if (isAsyncConversion)
				{
					m_asyncConversionIsAllowed.WaitOne();
				}

				// Taken after the gate steps, so a modal call has already raised the cancel flag
				// while it waits here for a running asynchronous conversion to give up the
				// converter.
				m_converterIsAvailable.WaitOne();

				// important to do the detach before new attach!
				try
				{
					// Removing a delegate for the same static method drops an earlier
					// subscription, and removing one not attached does nothing, so a leftover
					// handler cannot make progress be reported twice.
					GalneNiaExDictCont.DictFileMan.ConversionProgressEvent -= new PDictController.ConversionProgressDelegate(OnConversionProgress);
				}
				catch
				{
				}

				// this causes update of % on progress UI - cannot be done in for each call but has to
				// be done in single place, i.e. in this method
				m_iLastProgressPercent = -1;
				// The file's display name becomes the label prefix to which OnConversionProgress
				// appends the percentage.
				m_sProgressLabelBase = fileDisplayName;

				try
				{
					// only use in modal UI conversion
					if (threadParam != null && threadParam.ProgressCallback != null && !threadParam.ProgressCallback.IsAborting)
					{
						threadParam.ProgressCallback.SetProgressLabel(fileDisplayName);
					}

					// allow progress callback to be passed through implicit bus instead of having
					// to pass it through 15 levels of method calls
					m_actualThreadParam = threadParam;

					GalneNiaExDictCont.DictFileMan.ConversionProgressEvent += new PDictController.ConversionProgressDelegate(OnConversionProgress);

					// Only asynchronous conversions attach the caller's delegate and the cancel
					// hook; both are removed in the finally so they never fire for a later
					// conversion.
					if (isAsyncConversion)
					{
						// attach asyncProgressDelegate if passed
						if (asyncProgressDelegate != null)
						{
							GalneNiaExDictCont.DictFileMan.ConversionProgressEvent += asyncProgressDelegate;
						}

						// attach async on progress in an async way
						asyncConversionDelegate = new PDictController.ConversionProgressDelegate(OnAsyncConversionProgress);
						GalneNiaExDictCont.DictFileMan.ConversionProgressEvent += asyncConversionDelegate;
					}

					// The format is set on the shared manager right before Convert, which is why
					// the whole sequence must hold the converter gate.
					GalneNiaExDictCont.DictFileMan.CustomAudioFormat = destinationFormat;

					GalneNiaExDictCont.DictFileMan.Convert(sourceFile, destinationFolder, audioFormat, ref destinationFile);
				}
				catch (Exception e)
				{
					// Failures are logged and rethrown unchanged; the finally still detaches
					// handlers and releases both gates.
					Trace.LogError(e);
					throw;
				}
				finally
				{
					// detach progress callback and also do it silently
					// we could get an exception if the thread gets aborted
					try
					{
						GalneNiaExDictCont.DictFileMan.ConversionProgressEvent -= new PDictController.ConversionProgressDelegate(OnConversionProgress);
					}
					catch
					{
					}

					m_actualThreadParam = null;

					// Captured before clearing, because the flags are shared and the next
					// conversion must start with both false.
					wasCancelled = m_asyncConversionCancelled;
					m_asyncConversionCancelled = m_cancelAsyncConversion = false;

					if (isAsyncConversion)
					{
						// detach async on progress
						try
						{
							GalneNiaExDictCont.DictFileMan.ConversionProgressEvent -= asyncConversionDelegate;
						}
						catch
						{
						}

						// detach asyncProgressDelegate if passed
						try
						{
							GalneNiaExDictCont.DictFileMan.ConversionProgressEvent -= asyncProgressDelegate;
						}
						catch
						{
						}

						// first detach the events, then make the event again available
						if (!wasCancelled)
						{
							// Reopened only when this conversion was not pre-empted; after a
							// cancellation the gate stays closed until the modal conversion's
							// finally sets it, and the retry waits for that.
							m_asyncConversionIsAllowed.Set();
						}
					}
					else
					{
						// A modal conversion always reopens the gate it reset, letting a waiting
						// or retrying asynchronous conversion go on.
						m_asyncConversionIsAllowed.Set();
					}

					// Released last, after all handlers are detached, so the next conversion
					// starts with a clean subscription list.
					m_converterIsAvailable.Set();
				}
			} while (wasCancelled & isAsyncConversion);
		}

		/// <summary>
		/// Attached only for asynchronous conversions. When a modal conversion has asked for the
		/// converter, it cancels the running conversion and records that, which makes
		/// innerConvertDictation loop and retry.
		/// </summary>
		private static void OnAsyncConversionProgress(PDictController.ConversionProgressEventArgs args)
		{
			if (m_cancelAsyncConversion)
			{
				args.Cancel = m_asyncConversionCancelled = true;
			}
		}

		/// <summary>
		/// Worker body of a modal batch. For each file it skips unwanted or declined cases,
		/// decrypts to temp, moves an existing target aside, converts, restores the old target on
		/// failure, re-encrypts, and records source-to-result pairs. While running it counts as a
		/// high-priority batch, closing the low-priority gate. Its finally publishes the results,
		/// deletes replaced originals, refreshes the folder view and signals the end to the
		/// callback.
		/// </summary>
		private static void innerConvertDictations(ConvertFileOpThreadParam threadParam)
		{
			bool isThreadParamPassed = (threadParam != null);

			string[] arrSourceFiles = threadParam.FileSpecs;
			// Maps each source path to the file that now holds its audio; handed back through
			// threadParam.FilesInOperation.
			NameValueCollection filesInOperation = new NameValueCollection(arrSourceFiles.Length);

			// #36188 Incorrct withface on 2nd run in FS
			StringCollection oldFiles = new StringCollection();
			// Originals to delete and results to refresh; both are processed once in the finally,
			// inside a single grid update.
			StringCollection newFiles = new StringCollection();

			bool isAbortingThread = false;
			bool isMultipleFileOp = arrSourceFiles.Length > 1;

			bool isOverwriteNeededDuringConversion = false;

			if (isThreadParamPassed && arrSourceFiles.Length != 0)
			{
				// A multi-file batch counts files on the bar and a single file counts percent,
				// matching how OnConversionProgress steps it.
				threadParam.ProgressCallback.Begin(0, isMultipleFileOp ? arrSourceFiles.Length : 100);
			}

			string wfSourceDirectory;
			string conversionUsedDestDictFileName;
			EventWaitHandle lowPriorityConversionAllowed;
			// Saved before the loop so the finally can restore the manager's setting even when a
			// file leaves the loop early.
			bool canDeleteROBeforeBatch = GalneNiaExDictCont.DictFileMan.CanDeleteReadOnlyFiles;
			try
			{
				wfSourceDirectory = string.Empty;
				conversionUsedDestDictFileName = string.Empty;

				lowPriorityConversionAllowed = m_lowPriorityConversionAllowed;
				// The event object itself is the lock, so this increment and reset and the
				// decrement and set in the finally cannot interleave.
				lock (lowPriorityConversionAllowed)
				{
					++m_numOfHighPriorityConversion;
					m_lowPriorityConversionAllowed.Reset();
				}

				foreach (string sSFile in arrSourceFiles)
				{
					// Reset per file so a result from the previous file is never attributed to
					// this one.
					conversionUsedDestDictFileName = string.Empty;

					isOverwriteNeededDuringConversion = false;
					// Abort is checked before each file; returning still runs the outer finally,
					// so results gathered so far are published.
					if (isThreadParamPassed && threadParam.ProgressCallback.IsAborting)
					{
						return;
					}

					// Read-only files may be deleted during conversion. The previous setting is
					// restored after each file, and again when the batch ends, which also covers
					// leaving the loop early by return, break or continue.
					bool canDeleteRO = GalneNiaExDictCont.DictFileMan.CanDeleteReadOnlyFiles;
					GalneNiaExDictCont.DictFileMan.CanDeleteReadOnlyFiles = true;

					FileOperationResult foCurrOpRes = new FileOperationResult(false);

					try
					{
						GalneNiaExControllers.PlayRecController.I.closeFileIfOpened(sSFile);

						bool bEnc = GalneNiaExDictCont.DictFileMan.IsFileEncrypted(sSFile);

						wfSourceDirectory = GalneNiaExUtils.DirectoryHelper.getDirectory(sSFile, true);

						// The target extension comes from the actual target format and is
						// lowercased like the source extension, so the comparisons below ignore
						// case.
						string sActualDDictDestFileExtension = "." + GalneNiaExAudioAudioFormatHelper.getFileExtensionByAudioFormat(threadParam.ActualTargetWaveFormat).ToLower();
						string sActualDictSrcFileExtension = Path.GetExtension(sSFile).ToLower();
						
						// #6422 Do not convert dss: to dss -- correct
						// #14090 FS - Unable to suppress DSS file convert to DSS file
						string possiblyExistingDestination = Path.Combine(wfSourceDirectory, Path.GetFileNameWithoutExtension(sSFile) + sActualDDictDestFileExtension);
						// A ".ds2" source with a ".dss" target is left alone unless the batch
						// explicitly asks for that conversion.
						if (sActualDictSrcFileExtension == ".ds2" &&
							sActualDDictDestFileExtension == ".dss" &&
							!threadParam.ConvertDS2ToDSS)
						{
							continue;
						}

						// An existing file at the output path (source folder, source name, target
						// extension) needs handling; when the extensions match, that path is the
						// source itself and no prompt is shown.
						if (sActualDDictDestFileExtension != sActualDictSrcFileExtension &&
							PGlobalDirHelper.CommonFastFileExists(possiblyExistingDestination, PGlobalEnums.FileExistsCheckMethod.FileExists))
						{
							// The prompt appears only for interactive batches; with an error
							// callback set, or confirmation off, the existing file is overwritten
							// without asking.
							if (threadParam.ShowOverwriteConfirmation && threadParam.ErrorCallback == null)
							{
								GalneNiaExForms.FileOpDialogs.enFileOpDialogResult confRes = displayOverwriteDialog(possiblyExistingDestination, isMultipleFileOp);
								// Cancel ends the whole batch, and No skips only this file,
								// because displayOverwriteDialog maps No to NO_ALL and each later
								// file is asked again.
								if (confRes == GalneNiaExForms.FileOpDialogs.enFileOpDialogResult.CANCEL)
								{
									// stop operation
									return;
								}
								else if (confRes == GalneNiaExForms.FileOpDialogs.enFileOpDialogResult.NO || confRes == GalneNiaExForms.FileOpDialogs.enFileOpDialogResult.NO_ALL)
								{
									continue;
								}
							}
							isOverwriteNeededDuringConversion = true;
						}

						string filenameToUseInConvertOperation = sSFile;
						string directoryToUseInConvertOperation = wfSourceDirectory;

						// decrypt if needed first
						EncryptionHelper.EncryptionOperationResultBase decrRes = null;

						if (bEnc)
						{
							// Decrypts to a temporary copy; an empty file name means no usable
							// copy was made, and the file is skipped.
							decrRes = GalneNiaExEncryption.EncryptionHelper.decryptToTemp(sSFile, threadParam.isDPMDownload, false, threadParam.Password);
							if (decrRes.FileName == string.Empty)
							{
								continue;
							}

							filenameToUseInConvertOperation = decrRes.FileName;
							// Conversion then runs on the temporary copy in its own directory, so
							// the output lands there and is moved back after re-encryption.
							directoryToUseInConvertOperation = PGlobalDirHelper.getDirectory(filenameToUseInConvertOperation);
						}

						try
						{
							// convert
							if (filenameToUseInConvertOperation != string.Empty)
							{
								string dictToSaveBeforeConvert = string.Empty;
								try
								{
									if (isOverwriteNeededDuringConversion)
									{
										// The existing target is moved into a fresh GUID-named
										// folder under the temp directory, keeping its file name,
										// so it can be put back if conversion fails.
										if (PGlobalDirHelper.CommonFastFileExists(possiblyExistingDestination, PGlobalEnums.FileExistsCheckMethod.FileExists))
										{
											dictToSaveBeforeConvert = Path.Combine(PGlobalDirHelper.getTempDirectory(),
												Guid.NewGuid().ToString());

											if (!Directory.Exists(dictToSaveBeforeConvert))
											{
												Directory.CreateDirectory(dictToSaveBeforeConvert);
											}

											dictToSaveBeforeConvert = Path.Combine(dictToSaveBeforeConvert, Path.GetFileName(possiblyExistingDestination));
											ValdeZa.SpeechExec.Worklist.Controllers.DictContWrapper.moveDictation(possiblyExistingDestination,
												dictToSaveBeforeConvert);
										}
									}

									// The batch's isDPMDownload flag selects the asynchronous
									// path, so such conversions pass the asynchronous gate and may
									// be pre-empted and retried; other batches run as modal
									// conversions.
									innerConvertDictation(filenameToUseInConvertOperation, Path.GetFileName(sSFile),
										directoryToUseInConvertOperation, PDictShared.enAudioFormat.CustomAudioFormat,
										threadParam.ActualTargetWaveFormat, ref conversionUsedDestDictFileName, threadParam.isDPMDownload, null, threadParam);
								}
								catch
								{
									// On failure, a partial output at the target path is deleted
									// and the saved file moved back; if that throws, the path is
									// cleared so the finally leaves the temp folder alone.
									if (dictToSaveBeforeConvert != string.Empty)
									{
										try
										{
											if (PGlobalDirHelper.CommonFastFileExists(possiblyExistingDestination, PGlobalEnums.FileExistsCheckMethod.FileExists))
											{
												GalneNiaExDictCont.deleteDictation(possiblyExistingDestination);
											}

											GalneNiaExDictCont.moveDictation(dictToSaveBeforeConvert, possiblyExistingDestination);
										}
										catch (Exception restoreExp)
										{
											// Keep the temp folder, it still holds the old file.
											Trace.LogError(dictToSaveBeforeConvert);
											Trace.LogError(restoreExp);
											dictToSaveBeforeConvert = string.Empty;
										}
									}

									throw;
								}
								finally
								{
									// After success the backup folder, with the replaced file in
									// it, is deleted recursively.
									if (dictToSaveBeforeConvert != string.Empty)
									{
										PGlobalDirHelper.deleteDirectorySafe(Path.GetDirectoryName(dictToSaveBeforeConvert), true); //recursive
									}
								}

								// Removes the converted input only when a distinct output exists
								// and sources are to be deleted; for an encrypted source that
								// input is the decrypted copy, otherwise it is the original file.
								if (conversionUsedDestDictFileName.ToLower() != filenameToUseInConvertOperation.ToLower() && conversionUsedDestDictFileName != string.Empty)
								{
									// delete source dictation in case the source file was encrypted
									// (decrypted during convert)
									if (threadParam.DeleteSourceFiles)
									{
										GalneNiaExDictCont.deleteDictation(filenameToUseInConvertOperation);
									}
								}
							}
						}
						catch (PDictExceptions.ExSPCAPIError e) 
						{
							// Only an unsupported compression id is handled here: it goes to the
							// error callback, or is shown with OK/Cancel in multi-file batches,
							// where Cancel ends the batch. Other API errors reach the outer
							// handler, which stops the loop.
							if (e.SPCAPIErrorCode == (int)PDictController.SPCAPIError.SPC_ERR_COMPRESSIONID_NOT_SUPPORTED)
							{
								if (threadParam.ErrorCallback != null)
								{
									threadParam.ErrorCallback(e);
								}
								else
								{
									// Cleared so the file is not recorded as converted.
									conversionUsedDestDictFileName = "";
									string errorMsg = String.Format(GalneNiaExResources.WLStrings.ERROR_OCCURED_DURING_CONVERSION_WITH_TWO_REASON,
										GalneNiaExResources.WLStrings.MESSAGE_ERROR_UNSUPPORTED_CONVERSION_TARGET_FORMAT,
										SpeechExec.Dictation.Resources.ErrorStrings.WebLicenseNotFound);

									if(DialogResult.Cancel == GalneNiaExForms.FormManager.MsgBox(errorMsg, Strings.ERROR_GENERIC_TITLE, isMultipleFileOp ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK, MessageBoxIcon.Error))
									{
										// user cancelled the whole operation
										return;
									}
								}
							}
							else
							{
								throw;
							}
						}
						catch (GalneNiaExExceptions.ExAudioFormatIdentical)
						{
							// The source is already in the target format, so the unconverted file
							// (the decrypted copy for encrypted sources) is taken as the result
							// and still gets re-encrypted and recorded.
							if (bEnc)
							{
								conversionUsedDestDictFileName = filenameToUseInConvertOperation;
							}
							else
							{
								conversionUsedDestDictFileName = sSFile;
							}
						}
						catch
						{
							throw;
						}
						// if the user file was encrypted, the converted source file would not have been encrypted and the file would have been left un-encrypted on disk
						if (bEnc && PGlobalDirHelper.CommonFastFileExists(conversionUsedDestDictFileName, PGlobalEnums.FileExistsCheckMethod.FileExists))
						{
							// #1346: encrypt the file if DSS and Dict_ModeDSSPro 2 is selected
							// (else it will be DS2 mode which encrypts always by author, the SRM_SPEECHKIT has also ability to encrypt also with author)
							if (sActualDDictDestFileExtension.ToLower() == ".dss" &&
								GalneNiaExControllers.UserSettController.QuickAccess.Dict_ModeDSSPro)
							{
								// With Dict_ModeDSSPro set, a ".dss" result is encrypted by
								// author; both branches reuse the password obtained while
								// decrypting and return the name of the encrypted file.
								conversionUsedDestDictFileName = GalneNiaExEncryption.EncryptionHelper.encryptDictationByAuthor(conversionUsedDestDictFileName,
																	 GalneNiaExEncryption.EncryptionHelper.enUseTmpPassword.NO, decrRes.Password, PDictController.enEncryptMode.Enc_SpeechExec, threadParam.isDPMDownload);
							}
							else
							{
								conversionUsedDestDictFileName = GalneNiaExEncryption.EncryptionHelper.encryptDictation(conversionUsedDestDictFileName,
																	 GalneNiaExEncryption.EncryptionHelper.enUseTmpPassword.NO,
																	 GalneNiaExEncryption.EncryptionHelper.enCanCancelPwdDialog.NO, decrRes.Password, threadParam.isDPMDownload);
							}

							// move the encrypted copy from the temp directory to the original sub-dir
							// if it was converted to a different directory
							if (directoryToUseInConvertOperation != wfSourceDirectory)
							{
								// The encrypted result is moved from the temp folder into the
								// source folder under the same name, unless it is already there.
								string sDestFileInNewSubdir = Path.Combine(wfSourceDirectory, Path.GetFileName(conversionUsedDestDictFileName));

								if (conversionUsedDestDictFileName.ToLower() != sDestFileInNewSubdir.ToLower())
								{
									GalneNiaExDictCont.moveDictation(conversionUsedDestDictFileName, sDestFileInNewSubdir);
									conversionUsedDestDictFileName = sDestFileInNewSubdir;
								}
							}

							// cleanup
							// delete source dictation in case the source file was encrypted
							// (decrypted during convert)
							if (conversionUsedDestDictFileName.ToLower() != filenameToUseInConvertOperation.ToLower() && conversionUsedDestDictFileName != string.Empty)
							{
								// Deletes the decrypted temporary input once the encrypted result
								// exists under another name.
								if (threadParam.DeleteSourceFiles)
								{
									GalneNiaExDictCont.deleteDictation(filenameToUseInConvertOperation);
								}
							}
						}

						if (isMultipleFileOp && isThreadParamPassed)
						{
							threadParam.ProgressCallback.Increment(1);
						}

						// An empty result means nothing was produced, as with an unsupported
						// format, so nothing is recorded.
						if (conversionUsedDestDictFileName != string.Empty)
						{
							filesInOperation.Add(sSFile, conversionUsedDestDictFileName);
							foCurrOpRes.OperationHappened = true;
						}
					}
					catch (System.Threading.ThreadAbortException)
					{
						// do cleanup
						isAbortingThread = true;
					}
					catch (GalneNiaExExceptions.ExFileExists fexp)
					{
						// An existing-file error is reported but does not stop the batch; the loop
						// goes on with the next file.
						if (threadParam.ErrorCallback != null)
						{
							threadParam.ErrorCallback(fexp);
						}
						else
						{
							GalneNiaExErrors.ErrorHelper.ShowErrorMessage(fexp);
						}
					}
					catch (Exception exp)
					{
						// Any other error is logged with the file name, reported, and stops the
						// batch after this file.
						isAbortingThread = true;
						Trace.LogError(sSFile);
						Trace.LogError(exp);

						if (threadParam.ErrorCallback != null)
						{
							threadParam.ErrorCallback(exp);
						}
						else
						{
							// A write failure on a UNC path gets a dedicated network message;
							// whether the path is UNC is judged from the parsed Uri.
							if (exp is PDictExceptions.ExSPCAPIError 
								&& ((PDictExceptions.ExSPCAPIError)(exp)).SPCAPIErrorCode == (int)PDictController.SPCAPIError.SPC_ERR_WRITE_FILE 
								&& new Uri(sSFile).IsUnc)
							{
								GalneNiaExForms.FormManager.MsgBox(GalneNiaExResources.WLStrings.MESSAGE_ERROR_CANNOT_WRITE_NETWORK_FILE, GalneNiaExResources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							else
							{
								GalneNiaExErrors.ErrorHelper.ShowErrorMessage(exp);
							}
						}
					}

					// do clean up on thread abort
					if (isAbortingThread)
					{
						// Breaking still runs the outer finally, which restores the read-only
						// setting and publishes the results gathered so far.
						break;
					}

					// Restores the setting saved before this file.
					GalneNiaExDictCont.DictFileMan.CanDeleteReadOnlyFiles = canDeleteRO;

					if (isThreadParamPassed && !threadParam.ProgressCallback.IsAborting)
					{
						threadParam.ProgressCallback.Increment(1);
					}

					// The source goes on the delete list only if it differs from the result, still
					// exists and sources are to be deleted; the result is refreshed in either
					// case.
					if (foCurrOpRes.OperationHappened)
					{
						// #14893 FS&DS2Worklist: waveChange: converted Dss sets DirtyGroup in folder but then retains it in unprocessed waveChange
						// the same problem affects DS2Worklist, of course
						// <SE-CP index="1" cp="A14893_FSDS2Worklist_0001">
						if (sSFile.ToLower() != conversionUsedDestDictFileName.ToLower() &&
							PGlobalDirHelper.CommonFastFileExists(sSFile, PGlobalEnums.FileExistsCheckMethod.FileExists) &&
							threadParam.DeleteSourceFiles)
						{
							oldFiles.Add(sSFile);
						}

						newFiles.Add(conversionUsedDestDictFileName);
						// </SE-CP>
					}

					if (isThreadParamPassed && threadParam.ProgressCallback.IsAborting)
					{
						return;
					}
				}
			}
			finally
			{
				// Restores the setting captured before the batch, covering files that left the
				// loop before their own restore.
				GalneNiaExDictCont.DictFileMan.CanDeleteReadOnlyFiles = canDeleteROBeforeBatch;

				lowPriorityConversionAllowed = m_lowPriorityConversionAllowed;
				lock (lowPriorityConversionAllowed)
				{
					--m_numOfHighPriorityConversion;
					// When the last batch ends, waiters in ConvertDictationAsynchronously and
					// ConvertDictationsInThreadPool are released.
					if (m_numOfHighPriorityConversion <= 0)
					{
						m_lowPriorityConversionAllowed.Set();
					}
				}

				// return the list of successfully converted files
				threadParam.FilesInOperation = filesInOperation;

				try
				{
					// Grid updates are suspended while entries are removed and refreshed, and
					// resumed in the inner finally even if this part throws.
					if (GalneNiaExControllers.MainGridController.ActiveGrid != null)
					{
						GalneNiaExControllers.MainGridController.ActiveGrid.BeginUpdate();
					}

					// delete original dictations
					string[] arrOldFilesFullNames = new string[oldFiles.Count];
					oldFiles.CopyTo(arrOldFilesFullNames, 0);
					// Deletes originals replaced by converted files, then drops their folder
					// entries so the view does not keep them.
					DeleteHelper.deleteDictations(arrOldFilesFullNames, false, false);
					GalneNiaExFolderMngF.FolderDSManager.I.deleteDictationEntries(oldFiles);

					GalneNiaExFolderMngF.FolderDSManager.I.refreshDictationEntries(newFiles);

					if(null != GalneNiaExForms.FormManager.I.WLMain)
					{
						GalneNiaExForms.FormManager.I.WLMain.resetStatusBarPanels(false);
					}
				}
				finally
				{
					if (GalneNiaExControllers.MainGridController.ActiveGrid != null)
					{
						GalneNiaExControllers.MainGridController.ActiveGrid.EndUpdate();
					}

					if (isThreadParamPassed)
					{
						// Signals the end of the operation after all cleanup.
						threadParam.BeginEndCallback.End();
					}
				}
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Copies the file to the user's temp path and converts that copy in a modal batch, leaving
		/// the original untouched. FileSpec is set only when both steps yield a result, and
		/// UserCancelled only when the copy is aborted.
		/// </summary>
		internal static ConvertToTempResult convertToTemp(string sFileSpec, PDictShared.WAVEFORMATEX targetAudioFormat)
		{
			NameValueCollection copiedFileSpecs = null;
			ConvertToTempResult ctR = new ConvertToTempResult();
			FileOpThreadParam foCopyThreadParam = Worklist.Helpers.DictCopyHelper.copyDictations(GalneNiaExControllers.UserSettController.QuickAccess.USER_TEMP_PATH, new string[] { sFileSpec } , false, true);

			if (!foCopyThreadParam.UserAborted)
			{
				if (foCopyThreadParam.FilesInOperation != null && foCopyThreadParam.FilesInOperation.Count > 0)
				{
					// Index 0 reads the first value, the result file for the copied path.
					copiedFileSpecs = ConvertHelper.convertDictations(new string[] { foCopyThreadParam.FilesInOperation[0] }, true, false, targetAudioFormat, false);
					if (copiedFileSpecs != null && copiedFileSpecs.Count > 0)
					{
						ctR.FileSpec = copiedFileSpecs[0];
					}
				}
				else
				{
					Trace.LogError("convertToTemp: Copy to temp failed for: " + sFileSpec);
				}
			}
			else
			{
				ctR.UserCancelled = true;
				Trace.LogError("convertToTemp: Copy to temp aborted by user for: " + sFileSpec);
			}

			return ctR;
		}

		/// <summary>
		/// Single-file form; returns the path after any conversion.
		/// </summary>
		internal static string convertDS2ToDSSIfNeeded(string fileSpec, bool showWarning, bool convertEncryptedDS2, bool isDPMDownload)
		{
			return convertDS2ToDSSIfNeeded(new string[] { fileSpec }, showWarning, convertEncryptedDS2, isDPMDownload)[0];
		}

		internal static string convertDS2ToDSSIfNeeded(string fileSpec, bool showWarning, bool convertEncryptedDS2)
		{
			return convertDS2ToDSSIfNeeded(fileSpec, showWarning, convertEncryptedDS2, false);
		}

		/// <summary>
		/// Acts only when Dict_ModeDSS is set, otherwise the paths come back unchanged; with it
		/// set, the input list is rewritten from the conversion results.
		/// </summary>
		internal static string[] convertDS2ToDSSIfNeeded(string[] arrFileSpecs, bool showWarning, bool convertEncryptedDS2, bool isDPMDownload)
		{
			NameValueCollection convertedFileSpecs  = null;
			if (GalneNiaExControllers.UserSettController.QuickAccess.Dict_ModeDSS)
			{
				convertedFileSpecs = ConvertHelper.convertDS2ToDSS(arrFileSpecs, showWarning, convertEncryptedDS2, isDPMDownload);

				// convert back requested selection and its neighbours
				arrFileSpecs = Worklist.DPMAutoDownload.DPMAutoDownloadHelper.I.determineNewNamesAfterConversion(arrFileSpecs,
					convertedFileSpecs);
			}

			return arrFileSpecs;
		}

		internal static string[] convertDS2ToDSSIfNeeded(string[] arrFileSpecs, bool showWarning, bool convertEncryptedDS2)
		{
			return convertDS2ToDSSIfNeeded(arrFileSpecs, showWarning, convertEncryptedDS2, false);
		}

		/// <summary>
		/// Splits the input into ".dss" files to convert (encrypted ones only if allowed) and the
		/// rest, converts the first group in a modal batch, then adds every other file mapped to
		/// itself. It also leaves QUALITYPLAY as the stored target for later default-format calls
		/// and the format dialog.
		/// </summary>
		internal static NameValueCollection convertDSSToDS2(string[] arrFileSpecs, bool showWarning, bool convertEncryptedDSS)
		{
			ArrayList alDSSFilesToConvert = new ArrayList();
			ArrayList alFilesNotToConvert = new ArrayList();
			foreach (string sFilePath in arrFileSpecs)
			{
				if (Path.GetExtension(sFilePath).ToLower() == ".dss")
				{
					if (!convertEncryptedDSS && GalneNiaExDictCont.DictFileMan.IsFileEncrypted(sFilePath))
					{
						alFilesNotToConvert.Add(sFilePath);
					}
					else
					{
						alDSSFilesToConvert.Add(sFilePath);
					}
				}
				else
				{
					alFilesNotToConvert.Add(sFilePath);
				}
			}

			// The overload below reads this field through ConvertTargetWaveFormat, so it must be
			// set before the call.
			m_ConvertTargetWaveFormat = GalneNiaExSupFormats.QUALITYPLAY.WaveFormatEx;
			NameValueCollection convertRes = new NameValueCollection();
			if (alDSSFilesToConvert.Count > 0)
			{
				convertRes = convertDictations((string[])alDSSFilesToConvert.ToArray(typeof(string)), true, showWarning);
			}

			foreach (string notConvertedFile in alFilesNotToConvert)
			{
				convertRes.Add(notConvertedFile, notConvertedFile);
			}

			return convertRes;
		}

		// #6422 Do not convert dss: to dss
		//<SE-CP index="1" cp="A6422_Do_not_convert_dss_to_dss_0001">
		// #10443 Converting ds2 dictation to dss: creates wav separated by commas  (fixed)
		internal static NameValueCollection convertDS2ToDSS(string[] arrFileSpecs, bool showWarning, bool convertEncryptedDS2, bool isDPMDownload)
		{
			// Same split as convertDSSToDS2 for ".ds2" files, targeting STANDARDPLAY and passing
			// the DPM download flag through; STANDARDPLAY stays as the stored target. With nothing
			// to convert the result holds only identity pairs.
			ArrayList alDS2FilesToConvert = new ArrayList();
			ArrayList alFilesNotToConvert = new ArrayList();
			foreach (string sFilePath in arrFileSpecs)
			{
				if (Path.GetExtension(sFilePath).ToLower() == ".ds2")
				{
					if (!convertEncryptedDS2 && GalneNiaExDictCont.DictFileMan.IsFileEncrypted(sFilePath))
					{
						alFilesNotToConvert.Add(sFilePath);
					}
					else
					{
						alDS2FilesToConvert.Add(sFilePath);
					}
				}
				else
				{
					alFilesNotToConvert.Add(sFilePath);
				}
			}

			m_ConvertTargetWaveFormat = GalneNiaExSupFormats.STANDARDPLAY.WaveFormatEx;
			NameValueCollection convertRes = new NameValueCollection();
			if (alDS2FilesToConvert.Count > 0)
			{
				convertRes = convertDictations((string[])alDS2FilesToConvert.ToArray(typeof(string)), true,
					showWarning, ConvertTargetWaveFormat, false, isDPMDownload, true);
			}

			foreach (string notConvertedFile in alFilesNotToConvert)
			{
				convertRes.Add(notConvertedFile, notConvertedFile);
			}

			return convertRes;
		}
		//<SE-CP/>

		internal static NameValueCollection convertDictations(string[] arrFileSpecs, bool bRunInNewThread)
		{
			return convertDictations(arrFileSpecs, bRunInNewThread, true);
		}

		internal static NameValueCollection convertDictations(string[] arrFileSpecs, bool bRunInNewThread, bool bShowWarning)
		{
			// Uses the stored or default target and keeps the Dict_ModeDSS check active.
			return convertDictations(arrFileSpecs, bRunInNewThread, bShowWarning, ConvertTargetWaveFormat, false);
		}

		internal static NameValueCollection convertDictations(string[] arrFileSpecs, bool bRunInNewThread, bool bShowWarning,
			PDictShared.WAVEFORMATEX targetAudioFormat, bool ignoreDssProModeCheckForConversion)
		{
			// Not a DPM download, with cancel enabled.
			return convertDictations(arrFileSpecs, bRunInNewThread, bShowWarning, targetAudioFormat, ignoreDssProModeCheckForConversion, false, true);
		}

		/// <summary>
		/// Runs a modal batch: it may warn once about ".ds2" sources, opens the progress window,
		/// chooses the actual target, starts the worker and shows the window modally. It returns a
		/// copy of the source-to-result map, or null if the worker never set one. With
		/// bRunInNewThread false it only shows a message and returns null.
		/// </summary>
		internal static NameValueCollection convertDictations(string[] arrFileSpecs, bool bRunInNewThread, bool bShowWarning,
			PDictShared.WAVEFORMATEX targetAudioFormat, bool ignoreDssProModeCheckForConversion, bool isDPMDownload,
			bool enableCancel)
		{
			if (bRunInNewThread)
			{
				ConvertFileOpThreadParam threadParam = new ConvertFileOpThreadParam();
				threadParam.isDPMDownload = isDPMDownload;
				threadParam.FileSpecs = arrFileSpecs;

				if(bShowWarning)
				{
					foreach (string sFilePath in arrFileSpecs)
					{
						// Shown at most once, when any ".ds2" source goes to a target with the
						// tested format tag that is not QUALITYPLAY.
						if ((Path.GetExtension(sFilePath).ToLower() == ".ds2") &&
							targetAudioFormat.wFormatTag == ValdeZa.SpeechExec.Common.Audio.Constants.GalneniaWaveFormats.WAVE_FORMAT_GALNENIA_GRUNDIG && 
							!GalneNiaExSupFormats.isQualityPlay(targetAudioFormat)
							)
						{
							GalneNiaExForms.FormManager.MsgBox(GalneNiaExResources.WLStrings.MESSAGE_DS2_TO_DSS_CONVERSION_WARNING,
								ValdeZa.SpeechExec.Worklist.Resources.WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
						}
					}
				}

				using (GalneNiaExForms.FrmProgressWindow frmProgress = new GalneNiaExForms.FrmProgressWindow())
				{
					frmProgress.Text = GalneNiaExResources.WLStrings.PROGRESS_TITLE_CONVERTING;
					frmProgress.CancelButtonEnabled = enableCancel;
					threadParam.CallbackObject = frmProgress;

					// #1346: stop converting back to DS2 if DSSPro flag is set
					if (!ignoreDssProModeCheckForConversion && GalneNiaExControllers.UserSettController.QuickAccess.Dict_ModeDSS &&
						GalneNiaExSupFormats.isQualityPlay(targetAudioFormat))
					{
						// check if the user was trying to convert to DS2 and turn that back to the
						// STANDARDPLAY (targetAudioFormat was evaluated to QUALITYPLAY in DictOpHelper.performDictPlayerOpenOperation)
						threadParam.ActualTargetWaveFormat = GalneNiaExSupFormats.STANDARDPLAY.WaveFormatEx;
					}
					else
					{
						// standard convert
						threadParam.ActualTargetWaveFormat = targetAudioFormat;
					}
					
					// Started before ShowDialog so the worker runs while the window's modal loop
					// keeps the UI responsive; the window was handed to the worker as its callback
					// object.
					createConversionThread().Start(threadParam);

					frmProgress.ShowDialog(WorklistMainClass.I.MainForm);
					bool wasAborted = frmProgress.IsAborting;
				}

				// Read after the dialog returns; the worker's finally is what fills
				// FilesInOperation.
				NameValueCollection resultFileSpecs = null;
				if (threadParam.FilesInOperation != null)
				{
					resultFileSpecs = new NameValueCollection(threadParam.FilesInOperation);
				}

				threadParam = null;

				return resultFileSpecs;
			}
			else
			{
				// will not be called due to the task separation (long task in WL thread only)
				MessageBox.Show("Converting dictations in main thread is not implemented!");
				return null;
			}
		}

		/// <summary>
		/// The thread runs in the background so it does not keep the process alive, at below-normal
		/// priority in a single-threaded apartment. It uses the caller's cultures so resource
		/// strings and formatting match the UI thread.
		/// </summary>
		private static Thread createConversionThread()
		{
			Thread convertThread = new Thread(ConvertDictationsInThreadPool);
			convertThread.IsBackground = true;
			convertThread.Name = "CONVERSION " + DateTime.Now.ToString("yyyyMMdd HH:mm:ss.fffff");
			convertThread.Priority = ThreadPriority.BelowNormal;
			convertThread.SetApartmentState(ApartmentState.STA);
			convertThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			convertThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			return convertThread;
		}

		/// <summary>
		/// Thread entry: rejects anything but ConvertFileOpThreadParam, then waits at the
		/// low-priority gate, which is open only while no batch runs, before starting its own
		/// batch.
		/// </summary>
		private static void ConvertDictationsInThreadPool(Object threadParam)
		{
			ConvertFileOpThreadParam _threadParam = threadParam as ConvertFileOpThreadParam;
			if (!(threadParam is ConvertFileOpThreadParam))
			{
				throw new GalneNiaExExceptions.ExArgument("ConvertDictationsInThreadPool: Thread parameter can not be null!");
			}

			m_lowPriorityConversionAllowed.WaitOne();
			innerConvertDictations(_threadParam);
		}

		/// <summary>
		/// Lets the user pick the default target. The current one is preselected; the DSS choice is
		/// enabled only for authors, and the DS2 choice only for authors with Dict_ModeDSSPro. OK
		/// stores the choice for the default-format convertDictations overloads.
		/// </summary>
		internal static DialogResult showChooseTargetConvertFormatDialog()
		{
			using (ValdeZa.SpeechExec.UICommon.Forms.FrmChooseAudFormatBase frmCO = new ValdeZa.SpeechExec.UICommon.Forms.FrmChooseAudFormatBase())
			{
				frmCO.Text = GalneNiaExResources.WLStrings.FORM_TITLE_CHOOSE_CONVERT_TARGET_FORMAT;
				frmCO.ConversionMode = true;
				frmCO.setSelectedAudioFormat(ConvertTargetWaveFormat);
				frmCO.DSSEnabled = RoleInfo.IsAuthor;
				frmCO.DS2Enabled = RoleInfo.IsAuthor && GalneNiaExControllers.UserSettController.QuickAccess.Dict_ModeDSSPro;

				DialogResult dr = frmCO.ShowDialog(WorklistMainClass.I.MainForm);
				if (dr == DialogResult.OK)
				{
					m_ConvertTargetWaveFormat = frmCO.SelectedWaveFormat;
				}

				return dr;
			}
		}
		#endregion
	}
}
