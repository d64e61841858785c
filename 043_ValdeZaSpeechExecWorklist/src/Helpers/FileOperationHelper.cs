/*
 * Defines the parameter and result objects passed to operations over lists of dictation files,
 * such as file copies, state changes, and conversions that can take a password. ThreadParamBase
 * holds the progress, begin/end and error callbacks. The derived classes add the file list,
 * destination choices, overwrite and delete flags, and dictionaries that collect per-file error
 * messages. FileOperationResult reports what happened to a single file, including a user abort and
 * the last exception. Several flags start as true from their initializers, among them
 * RunInNewThread, ConvertDS2ToDSS, ShowErrorMessages and AbortIfErrorHappened.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs;
using ValdeZa.SpeechExec.Worklist.Resources;
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    class FileOperationResult
    {
        internal System.IO.FileInfo DestinationFileInfo;
        internal bool OperationHappened;
        internal bool UserAborted;
        internal enFileOpDialogResult AlwaysOverwriteExistingDestination = enFileOpDialogResult.NO;
        internal enFileOpDialogResult AlwaysDeleteReadOnlySource = enFileOpDialogResult.NO;
        internal bool ErrorHappened;
        protected Exception m_LastException;

        internal FileOperationResult()
            : this(false)
        {
        }

        /// <summary>
        /// The parameterless constructor passes false, recording that no operation happened.
        /// </summary>
        internal FileOperationResult(bool operationHappened)
        {
            this.OperationHappened = operationHappened;
        }

        internal Exception LastException
        {
            get { return m_LastException; }
            set { m_LastException = value; }
        }

    }
    // Platform independent
    abstract class ThreadParamBase
	{
        private object m_callBackObject;
		private IProgressCallback m_ProgressCallback;
		private IBeginEndCallback m_BeginEndCallback;

        internal  ValdeZa.SpeechExec.Common.EventHandling.TemplatedVoidDelegate<Exception> ErrorCallback
        {
            get;
            set;
        }

		internal object CallbackObject
		{
			// Fills both callback slots by type test. An object implementing only one interface
			// leaves the other slot null, and assigning null clears both. There is no getter.
			set
			{
				m_ProgressCallback = value as IProgressCallback;
				m_BeginEndCallback = value as IBeginEndCallback;
			}
		}

		internal IProgressCallback ProgressCallback
		{
			get { return m_ProgressCallback; }
			// Assigning ProgressCallback directly leaves BeginEndCallback unchanged.
			set { m_ProgressCallback = value; }
		}

		internal IBeginEndCallback BeginEndCallback
		{
			get { return m_BeginEndCallback; }
		}

		internal bool RunInNewThread = true;
	}

    // Platform independent
    abstract class ProgressOpThreadParamBase : ThreadParamBase
    {
        internal string[] FileSpecs;
    }

    // Platform independent
    class ProgressOpThreadParamWithResultFiles : ProgressOpThreadParamBase
    {
        internal NameValueCollection FilesInOperation;
    }

    // Platform independent
    class BlankProgressThreaParam : ThreadParamBase
    {
    }
    // Platform independent
    class FileListOperationThreadParam : ProgressOpThreadParamBase
    {
        public FileListOperationThreadParam()
        {
            // Created up front so error entries can be added without a null check; only this class
            // can replace the dictionary.
            ErrorMessageList = new Dictionary<string, string>();
        }

        internal Dictionary<string, string> ErrorMessageList { get; private set; }
    }

    // Platform independent
    class ChangeDictationStateThreadParam : ProgressOpThreadParamBase
    {
        /// <summary>
        /// NewState starts as UNKNOWN and ResetDictationPosition as true until a caller sets them.
        /// </summary>
        internal ValdeZa.SpeechExec.DictController.enDictationState NewState = ValdeZa.SpeechExec.DictController.enDictationState.UNKNOWN;
        internal bool ResetDictationPosition = true;
    }

    // Platform independent
	class FileOpThreadParam : ProgressOpThreadParamWithResultFiles
	{
        internal FileOpThreadParam()
        {
            ErrorMessageList = new Dictionary<string, string>();
        }

		internal bool UseFileSpecificDestFolders;
		internal string[] FileSpecificDestFolders;

		internal bool UserAborted;
		internal bool DeleteSourceFiles;
		internal bool AutoDismiss;
		internal bool ConvertDS2ToDSS = true;
		internal enCopyDictationsCreateTargetFolders CreateDestinationFolders;
		internal bool ShowErrorMessages = true;
        internal bool ShowOverwriteConfirmation = true;
        internal bool isDPMDownload;

		internal enDictationRefreshMode DictationRefreshMode;
		/// <summary>
		/// Not created here, so it stays null until assigned.
		/// </summary>
		internal Dictionary<string, string> SourceFilesWasNotDelete;
		internal ValdeZa.SpeechExec.DictController.enDictationState NewDictationState = ValdeZa.SpeechExec.DictController.enDictationState.UNKNOWN;
        internal Dictionary<string, string> ErrorMessageList { get; private set; }
        internal bool AbortIfErrorHappened = true;

        internal void OnProgress(string fileName, int progressPercentage)
        {
            if (ProgressCallback != null)
            {
                // For "a.dss" at 42, the label reads "a.dss 42%" and 42 is passed to StepTo.
                // Without a progress callback the update is skipped.
                ProgressCallback.SetProgressLabel(fileName + string.Format(@" {0}%", progressPercentage));
                ProgressCallback.StepTo(progressPercentage);
            }
        }
    }

    class ConvertFileOpThreadParam : FileOpThreadParam
    {
        WAVEFORMATEX m_ActualTargetWaveFormat = WAVEFORMATEX.Empty;

        public ConvertFileOpThreadParam()
        {
            this.DeleteSourceFiles = true; // ConvertSourceFile do both Convert Source to Dest and Delete Source
        }

        internal WAVEFORMATEX ActualTargetWaveFormat
        {
            get
            {
                // An unset format (WAVEFORMATEX.Empty) falls back to GSM 6.10 at 11025 Hz mono.
                // Assigning Empty again restores that fallback.
                if (this.m_ActualTargetWaveFormat == WAVEFORMATEX.Empty)
                {
                    return SupportedAudioFormats.GSM610_11025HzMono.WaveFormatEx;
                }
                return this.m_ActualTargetWaveFormat;
            }
            set
            {
                this.m_ActualTargetWaveFormat = value;
            }
        }
        internal string Password
        {
            get;
            set;
        }
    }

}
