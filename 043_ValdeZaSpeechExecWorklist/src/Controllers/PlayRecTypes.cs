/*
 * Data carriers for one playback or recording session. PlayRecStartingInfo holds what is set up
 * before a session starts, and PlayRecResult holds what is known after it stops. Both inherit from
 * PlayRecInfoBase the recording flag, the window-visibility flag and one protected position field,
 * which StartingFilePosition and FilePositionWhenStopped each expose. PlayRecCancelEventArgs pairs
 * a cancel flag with a dictation object. EMISPatientCheckData holds two ID and name pairs, one
 * stored and one current.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Workflow;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DPM;
using ValdeZa.SpeechExec.Common.Interfaces;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal class PlayRecResult : PlayRecInfoBase
    {
        /// <summary>
        /// The field is internal as well as wrapped by PasswordCanceled, so both routes read and
        /// write the same flag.
        /// </summary>
        internal bool m_bPasswordCanceled = false;
        protected int m_iFileLength;

        public bool DataExchangeFileCreated { get; set; }
        public string DSSPassword { get; set; }
        internal bool PasswordCanceled
        {
            get
            {
                return this.m_bPasswordCanceled;
            }
            set
            {
                this.m_bPasswordCanceled = value;
            }
        }
        internal int FileLength
        {
            get
            {
                return this.m_iFileLength;
            }
            set
            {
                // Negative lengths are clamped to zero, so setting -5 stores 0; zero and positive
                // values are stored unchanged.
                this.m_iFileLength = Math.Max(0, value);
            }
        }
        internal int FilePositionWhenStopped
        {
            get
            {
                return this.m_iFilePosition;
            }
            set
            {
                // Clamped the same way as FileLength, and written into the base-class position
                // field.
                this.m_iFilePosition = Math.Max(0, value);
            }
        }
    }

    internal class PlayRecStartingInfo : PlayRecInfoBase
    {
        internal bool UseStartingFilePosition = false;
        internal System.Windows.Controls.UserControl SequencedRecorderControl = null;
        internal bool CreateSequencesAutomatically = false;
        internal BarcodeScanArgs BarcodeScanArgs = null;
        internal bool CreateDataExchangeFileAtStart = false;
        internal WorkflowManager.UIWorkflowStep WorkflowStep;

        internal IDictationProperty DictationProperty { get; set; }

        internal enNewDictRecordingState NewDictationRecordingState = enNewDictRecordingState.STOP;
        internal string DictationFileSpec = "";
        internal int StartingFilePosition
        {
            get
            {
                return this.m_iFilePosition;
            }
            set
            {
                // Unlike FilePositionWhenStopped, this setter does not clamp, so a negative value
                // is stored as given.
                this.m_iFilePosition = value;
            }
        }
        private string m_sSpecialInstructionFileSpec = "";
        internal string SpecialInstructionFileSpec
        {
            get
            {
                return this.m_sSpecialInstructionFileSpec;
            }
            set
            {
                this.m_sSpecialInstructionFileSpec = value;
            }
        }
        internal string DSSPassword = "";

        internal string OriginalDictationFileSpec = "";
    }

    internal class PlayRecInfoBase
    {
        internal bool Recording = false;
        internal bool WLWindowVisibleBeforeRecStart = true;
        /// <summary>
        /// Backing store for StartingFilePosition and FilePositionWhenStopped; it is protected so
        /// only the derived classes expose it, each under its own name.
        /// </summary>
        protected int m_iFilePosition;
    }

    internal class PlayRecCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// The base constructor sets the initial Cancel value, and handlers can still change it
        /// later.
        /// </summary>
        internal PlayRecCancelEventArgs(SpeechExecDictation playerRecorder, bool bCancel)
            : base(bCancel)
        {
            Trace.LogEnter("PlayRecCancelEventArgs", "PlayRecCancelEventArgs", "{0}", bCancel);
            m_dict = playerRecorder;
        }
        private SpeechExecDictation m_dict;
        internal SpeechExecDictation PlayerRecorder
        {
            get
            {
                return this.m_dict;
            }
        }
    }

    internal class EMISPatientCheckData
    {
        public int StoredEMISPatientID { get; set; }
        public string StoredEMISPatientName { get; set; }
        public int CurrentEMISPatientID { get; set; }
        public string CurrentEMISPatientName { get; set; }

    }
}
