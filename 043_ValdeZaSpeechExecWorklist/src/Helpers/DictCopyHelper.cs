/*
 * Copies or moves dictation files and reports the result in a FileOpThreadParam. Most of the
 * copyDictations overloads only fill in defaults and pass the call on until it reaches one of two
 * core overloads. The single-folder core asks the user about encrypted files bound for a connected
 * DPM drive and warns about DS2 uploads. It then builds a per-file destination array and wraps the
 * copy in DPM transfer and success symbols. The per-file core fills the thread parameter and
 * either runs a FileCopyPerformer on the calling thread or queues it on the thread pool behind a
 * modal progress window. Adaptation copies follow the same threaded pattern with
 * AdaptationFileCopyPerformer.
 */
using System;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	/// <summary>
	/// Helper class for copying dictations. WL strings are used in this class.
	/// </summary>
	internal sealed class DictCopyHelper
	{
		#region events & delegates

		/// <summary>
		/// See dictation's OperationProgress event.
		/// </summary>
		/// <param name="e"></param>
		private delegate void CopyProgressDelegate(CopyProgressEventArgs e);

		#endregion

		#region inner classes

	    /// <summary>
		/// See dictation's OperationProgressEventArgs class.
		/// </summary>
		private class CopyProgressEventArgs : PercentProgressEventArgsBase
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="iProgressPercentage"></param>
			internal CopyProgressEventArgs(int iProgressPercentage) : base(iProgressPercentage)
			{
			}
		}

		#endregion

		#region constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		private DictCopyHelper()
		{
		}

		#endregion

		#region internal methods

		/// <summary>
		/// For backward compatibility. 
		/// Old WL code expects that if DPM connected than DPM logo will be shown.
		/// </summary>
		/// <param name="sDestFolder"></param>
		/// <param name="arrFileSpecs"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
		/// <returns></returns>
		internal static FileOpThreadParam copyDictations(string	sDestFolder, 
														  string[] arrFileSpecs, 
														  bool		bDeleteSourceFiles,  
														  bool		bRunInNewThread,
														  string	sProgressDialogText)
		{
			// Passes (enDictationState)(-1) as the new state, the same value used by every
			// overload here that takes no state argument.
			return 
				copyDictations(sDestFolder, arrFileSpecs, bDeleteSourceFiles, bRunInNewThread, sProgressDialogText, 
								(enDictationState)(-1));
		}

		/// <summary>
		/// For backward compatibility. 
		/// Old WL code expects that if DPM connected than DPM logo will be shown.
		/// </summary>
		/// <param name="sDestFolder"></param>
		/// <param name="arrFileSpecs"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
		/// <returns></returns>
		internal static FileOpThreadParam copyDictations(string	sDestFolder, 
														 string[] arrFileSpecs, 
														 bool		bDeleteSourceFiles,  
														 bool		bRunInNewThread,
														 string	sProgressDialogText,
														 enDictationState eNewDictState)
		{
			// Fills in the defaults for this path: DPM icons shown, no auto-dismiss, and the list
			// refreshed one dictation at a time.
			return 
				copyDictations(sDestFolder, arrFileSpecs, bDeleteSourceFiles, bRunInNewThread, sProgressDialogText,
					true, false, eNewDictState, enDictationRefreshMode.REFRESH_ONE_BY_ONE);
		}
        
        /// <summary>
		/// For backward compatibility. 
		/// Old WL code expects that if DPM connected than DPM logo will be shown.
		/// </summary>
		/// <param name="sDestFolder"></param>
		/// <param name="arrFileSpecs"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
        /// <param name="bShowDPMIcons">false - prevents to show dpm icons</param>
		/// <returns></returns>
		internal static FileOpThreadParam copyDictations(string	sDestFolder, 
			string[] arrFileSpecs, 
			bool		bDeleteSourceFiles,  
			bool		bRunInNewThread,
			string	sProgressDialogText,
            bool bShowDPMIcons, 
            bool bAutoDismiss,
            enDictationState eNewDictState,
            enDictationRefreshMode enDictRefreshMode)
        {
            // Passes abortIfErrorHappened as true.
            return copyDictations(sDestFolder, arrFileSpecs, bDeleteSourceFiles, bRunInNewThread, 
                sProgressDialogText, bShowDPMIcons, bAutoDismiss, eNewDictState, 
                enDictRefreshMode, true);
        }

        /// <summary>
		/// For backward compatibility. 
		/// Old WL code expects that if DPM connected than DPM logo will be shown.
		/// </summary>
		/// <param name="sDestFolder"></param>
		/// <param name="arrFileSpecs"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
		/// <param name="bShowDPMIcons">false - prevents to show dpm icons</param>
		/// <returns></returns>
		internal static FileOpThreadParam copyDictations(string	sDestFolder, 
                                                        string[] arrFileSpecs, 
                                                        bool bDeleteSourceFiles,  
                                                        bool bRunInNewThread,
                                                        string sProgressDialogText,
                                                        bool bShowDPMIcons, 
                                                        bool bAutoDismiss,
                                                        enDictationState eNewDictState,
                                                        enDictationRefreshMode enDictRefreshMode,
                                                        bool abortIfErrorHappened)
		{
            // encryptedDPMFileExists becomes true only when the user answers No to the
            // encrypted-files prompt, and that switches the copy to the filtered, non-encrypted
            // list.
            bool encryptedDPMFileExists = false;
            bool dpmFileExists = false;
            StringCollection notEncryptedFileSpecsCollection = new StringCollection();
            
            // The encryption prompt and the DS2 check run only for an author or the OSS
            // application type, with a DPM connected and a destination path that starts with the
            // DPM drive letter. Any other case just scans the files for DPM origin.
            if ((RoleInfo.IsAuthor || (WorklistMainClass.AppType == WorklistAppType.OSS)) &&
                DPMController.I.IsConnected && sDestFolder.StartsWith(DPMController.I.DriveLetter))
            {
                bool dpm_ds2_support_exists = false;
                // True for a DPM4 or one of the three listed device types in pro mode. It is used
                // only to suppress the DS2 warning below.
                bool bCopyOnlyDssSdsForPROModeDpm = 
                (DPMController.I.IsDpm4Connected ||
                    DPMController.I.UIDeviceType == enDpmDeviceType.DPM9000 ||
                    DPMController.I.UIDeviceType == enDpmDeviceType.DPM9000L ||
                    DPMController.I.UIDeviceType == enDpmDeviceType.DPM9010SL) &&
                    DPMController.I.DPM.ProMode;

                // Makes sure the encryption prompt appears at most once, so the first answer
                // applies to every encrypted file in the list.
                bool possibleChangeDictationProperty = false;
                foreach (string fullName in arrFileSpecs)
                {
                    // Once any source is a DPM file the flag stays true; the OR keeps later
                    // non-DPM files from clearing it.
                    dpmFileExists = dpmFileExists || DictContWrapper.isDPMFile(fullName);
                    bool ds2_now_processed = System.IO.Path.GetExtension(fullName).ToLower() == ".ds2";

                    if (ds2_now_processed)
                    {
                        dpm_ds2_support_exists = true;
                    }
                    
                    // Every file's properties are read here. Non-encrypted files are collected
                    // whether or not the prompt has been answered yet, so the filtered list stays
                    // complete.
                    if (!DictContWrapper.getDictationPropertyObject(fullName).Encrypted)
                    {
                        notEncryptedFileSpecsCollection.Add(fullName);
                    }
                    else if (!possibleChangeDictationProperty)
                    {
                        possibleChangeDictationProperty = true;
                        
                        // if file targets for an encryption-not-supporting device user gets a special message
                        DialogResult dr = FormManager.MsgBox(WLStrings.MESSAGE_CONFIRM_COPY_ENCRYPTED_FILES_TP_DPM,
                                                                WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                                                MessageBoxButtons.YesNoCancel,
                                                                MessageBoxIcon.Question);
                        // Yes leaves the flag false, so all files are copied, encrypted ones
                        // included. No drops the encrypted files: for three files where only the
                        // second is encrypted, the copy gets files one and three.
                        if (dr == DialogResult.No)
                        {
                            encryptedDPMFileExists = true;
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            // Cancel returns at once with UserAborted set. Nothing is copied and
                            // no DPM symbol is shown.
                            return new FileOpThreadParam() { UserAborted = true };
                        }
                    }
                }

                // The warning is informational only, with an OK button. The copy goes on with the
                // DS2 files still in the list.
                if(dpm_ds2_support_exists && !bCopyOnlyDssSdsForPROModeDpm)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_DPM_UPLOAD_DS2_FILES_TO_NOT_SUPPORTED_DEVICE,
                                            WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Warning);
                }
            }
			else 
			{
				// Outside the DPM upload case nothing is filtered; only the DPM-origin flag is
				// computed for the symbol logic below.
				foreach(string fullName in arrFileSpecs)
				{
					dpmFileExists = dpmFileExists || DictContWrapper.isDPMFile(fullName);
				}
			}

			// Sized to the non-encrypted count only when the user chose No; otherwise it mirrors
			// the full input array.
			string[] arrFilteredFileSpecs = new string[encryptedDPMFileExists ? notEncryptedFileSpecsCollection.Count : arrFileSpecs.Length];

			if(encryptedDPMFileExists)
				notEncryptedFileSpecsCollection.CopyTo(arrFilteredFileSpecs, 0);
			else
                arrFileSpecs.CopyTo(arrFilteredFileSpecs, 0);

            // The core overload expects one destination per file, matched by index, so the single
            // folder is repeated for each entry.
            string[] arrDestFolders = new string[arrFilteredFileSpecs.Length];
            for (int i = 0; i < arrFilteredFileSpecs.Length; i++)
            {
                arrDestFolders[i] = sDestFolder;
            }

            // Symbols are shown only when icons are requested, at least one file remains, a DPM is
            // connected, and either a source came from the DPM or the destination is on its drive.
            if (bShowDPMIcons && arrFilteredFileSpecs.Length != 0 && DPMController.I.IsConnected)
            {
                if (dpmFileExists || sDestFolder.StartsWith(DPMController.I.DriveLetter))
                {
                    // Shown before the copy starts. In the threaded path the next call does not
                    // return until the progress dialog closes.
                    DPMController.showTransferSymbolSafe();
                }
            }

			// Passes the filtered list and the per-file folders to the core overload that builds
			// the thread parameter.
			FileOpThreadParam retval = copyDictations(arrFilteredFileSpecs, arrDestFolders, bDeleteSourceFiles, 
                bRunInNewThread, sProgressDialogText, 
                bAutoDismiss, eNewDictState, enDictRefreshMode);

            if (bShowDPMIcons && arrFilteredFileSpecs.Length != 0 && DPMController.I.IsConnected)
            {
                if (dpmFileExists || sDestFolder.StartsWith(DPMController.I.DriveLetter))
                {
                    // Shown after the copy call has returned, under the same conditions as the
                    // transfer symbol.
                    DPMController.showSuccessSymbolDelayedSafe();
                }
            }

			// Returns the object produced by the core copy. The Cancel branch above is the only
			// path that returns a fresh object instead.
			return retval;
		}
		
		/// <summary>
		/// For backward compatibility.
		/// </summary>
		/// <param name="arrFileSpecs"></param>
		/// <param name="arrDestFolders"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
		internal static FileOpThreadParam copyDictations(string[] arrFileSpecs, string[] arrDestFolders, 
			bool bDeleteSourceFiles, enCopyDictationsCreateTargetFolders createDestinationFolders, bool bRunInNewThread, string sProgressDialogText)
		{
            // Defaults for callers that choose folder creation: no auto-dismiss, state (-1),
            // one-by-one refresh, error messages shown.
            return copyDictations(arrFileSpecs, arrDestFolders, bDeleteSourceFiles, createDestinationFolders, bRunInNewThread, sProgressDialogText, false,
                (enDictationState)(-1), enDictationRefreshMode.REFRESH_ONE_BY_ONE, true);
		}

		/// <summary>
		/// For backward compatibility.
		/// </summary>
		/// <param name="arrFileSpecs"></param>
		/// <param name="arrDestFolders"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
		internal static FileOpThreadParam copyDictations(string[] arrFileSpecs, string[] arrDestFolders, 
															  bool		bDeleteSourceFiles,     
															  bool		bRunInNewThread,
															  string	sProgressDialogText)
		{
			// Passes bAutoDismiss as false.
			return copyDictations(arrFileSpecs, arrDestFolders, bDeleteSourceFiles, bRunInNewThread, sProgressDialogText, false);
		}

		/// <summary>
		/// For backward compatibility.
		/// </summary>
		/// <param name="arrFileSpecs"></param>
		/// <param name="arrDestFolders"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
		internal static FileOpThreadParam copyDictations(string[] arrFileSpecs, string[] arrDestFolders, 
															  bool		bDeleteSourceFiles,     
															  bool		bRunInNewThread,
															  string	sProgressDialogText,
															  bool		bAutoDismiss)
		{
			// Adds state (-1) and one-by-one refresh.
			return copyDictations(arrFileSpecs, arrDestFolders, bDeleteSourceFiles, bRunInNewThread, sProgressDialogText, 
                bAutoDismiss, (enDictationState)(-1), enDictationRefreshMode.REFRESH_ONE_BY_ONE);
		}

		/// <summary>
		/// For backward compatibility.
		/// </summary>
		/// <param name="arrFileSpecs"></param>
		/// <param name="arrDestFolders"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <param name="sProgressDialogText"></param>
		internal static FileOpThreadParam copyDictations(string[] arrFileSpecs, string[] arrDestFolders, 
			bool bDeleteSourceFiles, bool bRunInNewThread, string sProgressDialogText,
            bool bAutoDismiss, enDictationState eNewDictState, enDictationRefreshMode enDictRefreshMode)
		{
            // Passes enCopyDictationsCreateTargetFolders.NO and turns error messages on.
            return copyDictations(arrFileSpecs, arrDestFolders, bDeleteSourceFiles, enCopyDictationsCreateTargetFolders.NO, bRunInNewThread, sProgressDialogText, 
                bAutoDismiss, eNewDictState, enDictRefreshMode, true);
		}

        internal static FileOpThreadParam copyDictations(string[] arrFileSpecs, string[] arrDestFolders,
            bool bDeleteSourceFiles, enCopyDictationsCreateTargetFolders createDestinationFolders, bool bRunInNewThread, string sProgressDialogText,
            bool bAutoDismiss, enDictationState eNewDictState, enDictationRefreshMode enDictRefreshMode, bool bShowErrorMessage)
        {
            // Passes abortIfErrorHappened as true before reaching the core.
            return copyDictations(arrFileSpecs, arrDestFolders, bDeleteSourceFiles, createDestinationFolders, bRunInNewThread, sProgressDialogText,
                bAutoDismiss, eNewDictState, enDictRefreshMode, bShowErrorMessage, true);
        }

        internal static FileOpThreadParam copyDictations(string[] arrFileSpecs, string[] arrDestFolders,
			bool bDeleteSourceFiles, enCopyDictationsCreateTargetFolders createDestinationFolders, bool bRunInNewThread, string sProgressDialogText,
			bool bAutoDismiss, enDictationState eNewDictState, enDictationRefreshMode enDictRefreshMode, bool bShowErrorMessage, bool abortIfErrorHappened)
		{
			// Core overload. arrDestFolders must be index-aligned with arrFileSpecs, because
			// UseFileSpecificDestFolders is always set here.
			FileOpThreadParam threadParam = new FileOpThreadParam();
			threadParam.RunInNewThread = bRunInNewThread;
			threadParam.FileSpecs = arrFileSpecs;
			threadParam.DeleteSourceFiles = bDeleteSourceFiles;
			threadParam.UseFileSpecificDestFolders = true;
			threadParam.FileSpecificDestFolders = arrDestFolders;
			threadParam.NewDictationState = eNewDictState;
			threadParam.DictationRefreshMode = enDictRefreshMode;
            threadParam.ShowErrorMessages = bShowErrorMessage;
			threadParam.AutoDismiss = bAutoDismiss;
            threadParam.CreateDestinationFolders = createDestinationFolders;
            threadParam.AbortIfErrorHappened = abortIfErrorHappened;

			// Threaded path. The progress form becomes the parameter's CallbackObject, and the
			// worker is queued before ShowDialog, which blocks this thread until the form closes.
			// The returned threadParam is the same object the worker received.
			if (bRunInNewThread)
			{
				using (FrmProgressWindow frmProgressWindow = new FrmProgressWindow())
				{
					// Cancel is enabled here, unlike the adaptation copy, which disables it.
					frmProgressWindow.CancelButtonEnabled = true;
					frmProgressWindow.Text = sProgressDialogText;	// show window name == progress label text
					threadParam.CallbackObject = frmProgressWindow;

					ThreadPool.QueueUserWorkItem(doCopyDictationsInThread, threadParam);
					frmProgressWindow.ShowDialog(WorklistMainClass.I.MainForm);
				}
			}
			else
			{
				// Synchronous path. The copy runs on the calling thread with no progress window,
				// and CallbackObject is never set.
				FileCopyPerformer fileCopyPerformer = new FileCopyPerformer(arrFileSpecs, threadParam);
				fileCopyPerformer.innerCopyDictations();
				// Takes the performer's ThreadParam as the result.
				threadParam = fileCopyPerformer.ThreadParam;
			}

			return threadParam;
		}

		internal static FileOpThreadParam copyDictations(string	sDestFolder, 
															  string[] arrFileSpecs, 
															  bool		bDeleteSourceFiles,     
															  bool		bRunInNewThread)
		{
			// Picks the progress title from bDeleteSourceFiles: the moving title for a move, the
			// copying title otherwise.
			return copyDictations(sDestFolder, arrFileSpecs, bDeleteSourceFiles, bRunInNewThread, 
				bDeleteSourceFiles ? WLStrings.PROGRESS_TITLE_MOVING : WLStrings.PROGRESS_TITLE_COPYING,
                (enDictationState)(-1));
		}

		internal static FileOpThreadParam copyDictations(string	sDestFolder, 
															  string[] arrFileSpecs, 
															  bool		bDeleteSourceFiles,     
															  bool		bRunInNewThread,
                                                                enDictationState eNewDictState)
		{
			// Same title choice as above, but passes the caller's requested dictation state
			// through.
			return copyDictations(sDestFolder, arrFileSpecs, bDeleteSourceFiles, bRunInNewThread, 
				bDeleteSourceFiles ? WLStrings.PROGRESS_TITLE_MOVING : WLStrings.PROGRESS_TITLE_COPYING,
				eNewDictState);
		}

		#endregion

		#region private methods

		/// <summary>
		/// It performs dictation copy in a new thread.
		/// </summary>
		/// <param name="threadParam">see CopyDictationThreadParams</param>
		private static void doCopyDictationsInThread(object threadParam)
		{
			// Thread-pool entry for the ordinary copy. Anything other than a FileOpThreadParam
			// makes the cast yield null, and it throws ExArgument instead of copying.
			FileOpThreadParam copyThreadParam = threadParam as FileOpThreadParam;
			if (copyThreadParam == null)
				throw new ExArgument("Thread parameter can not be null!");

			// The copy runs on the pool thread while the UI thread sits in ShowDialog. The worker
			// shares only the parameter object with the caller.
			FileCopyPerformer fileCopyPerformer = new FileCopyPerformer(copyThreadParam.FileSpecs, copyThreadParam);
			fileCopyPerformer.innerCopyDictations();
			copyThreadParam = fileCopyPerformer.ThreadParam;
		}


        /// <summary>
        /// It performs dictation copy for adaptation in a new thread.
        /// </summary>
        /// <param name="threadParam">see CopyDictationThreadParams</param>
        private static void doCopyDictationsInThreadForAdaptation(object threadParam)
        {
            // Same guard as the ordinary worker, for the adaptation copy.
            FileOpThreadParam copyThreadParam = threadParam as FileOpThreadParam;
            if (copyThreadParam == null)
                throw new ExArgument("Thread parameter can not be null!");

            // Uses the adaptation performer, which picks its own target folder instead of the
            // parameter's destination folders.
            AdaptationFileCopyPerformer fileCopyPerformer = new AdaptationFileCopyPerformer(copyThreadParam.FileSpecs, copyThreadParam);
            fileCopyPerformer.CopyDictationForAdaptation();
            copyThreadParam = fileCopyPerformer.ThreadParam;
        }    

		#endregion

		#region Drag&Drop refactoring methods

		/// <summary>
		/// Copies dictations dragged from external source.
		/// </summary>
		/// <param name="sDestFolder"></param>
		/// <param name="arrFileSpecs"></param>
		/// <param name="bDeleteSourceFiles"></param>
		/// <param name="bRunInNewThread"></param>
		/// <returns></returns>
        internal static FileOpThreadParam CopyDictationsFromOutside(string sDestFolder, string[] arrFileSpecs,
                                                                      bool bDeleteSourceFiles, bool bRunInNewThread)
		{
 			// Returns null rather than a FileOpThreadParam when the folder is null or empty or
 			// there are no files, so callers must handle null.
 			if(string.IsNullOrEmpty(sDestFolder) || arrFileSpecs == null || arrFileSpecs.Length == 0) // ignore all parameters
			return null;

			// DE9535 - enforce RTF status even for transcriptionist if the flag is switched on
			enDictationState enforcedNewState = (RoleInfo.IsTranscriptionist && UserSettController.QuickAccess != null && 
				UserSettController.QuickAccess.WL_DragDropDictOutsideEnforceStateChange) ? enDictationState.TRANSCRIPTION_PENDING : (enDictationState)(-1);

            // For a transcriptionist with the drag-drop enforcement setting on, files get
            // TRANSCRIPTION_PENDING; otherwise (-1) is passed. The list is refreshed once after
            // all files are copied rather than one at a time.
            return DictCopyHelper.copyDictations(sDestFolder, arrFileSpecs, bDeleteSourceFiles, bRunInNewThread,
 				bDeleteSourceFiles ? WLStrings.PROGRESS_TITLE_MOVING : WLStrings.PROGRESS_TITLE_COPYING,
				true, false, enforcedNewState, enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);
		}
		
		#endregion

        /// <summary>
        /// Copies dictation for active user adaptation
        /// </summary>
        /// <param name="fileSpec">Source dictation file location</param>
        /// <returns>thread parameter object</returns>
        internal static FileOpThreadParam copyDictationsForAdaptation(string fileSpec)
        {
            // Builds the parameter for a single file with no per-file folders and no source
            // deletion. ShowErrorMessages, AutoDismiss and the abort flag are left at whatever the
            // type defaults to.
            FileOpThreadParam threadParam = new FileOpThreadParam();
            threadParam.RunInNewThread = true;
            threadParam.FileSpecs = new string[] { fileSpec };
            threadParam.DeleteSourceFiles = false;
            threadParam.UseFileSpecificDestFolders = false;
            threadParam.FileSpecificDestFolders = null;
            threadParam.NewDictationState = (enDictationState)(-1);
            threadParam.DictationRefreshMode = enDictationRefreshMode.REFRESH_ONE_BY_ONE;

            using (FrmProgressWindow frmProgressWindow = new FrmProgressWindow())
            {
                // Cancel is disabled, so the window stays up until the worker finishes.
                frmProgressWindow.CancelButtonEnabled = false;
                frmProgressWindow.Text = WLStrings.TITLE_COPY_FOR_ADAPTATION; // show window name == progress label text
                threadParam.CallbackObject = frmProgressWindow;

                // The adaptation worker is always queued on the pool; this helper has no
                // synchronous path.
                ThreadPool.QueueUserWorkItem(doCopyDictationsInThreadForAdaptation, threadParam);
                frmProgressWindow.ShowDialog(WorklistMainClass.I.MainForm);
            }

            // Returns the same object the worker used, once the modal dialog has closed.
            return threadParam;
        }        
    }
}
