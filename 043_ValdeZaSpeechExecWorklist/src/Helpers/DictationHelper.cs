/*
 * Chooses the detach option for a dictation state. When transcription is finished, the option
 * keeps that state, carries a warning that names the pending state, and passes true. Every other
 * state is wrapped alone.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Dictation;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.Dictation;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;
using SpeechExec.Recognition.Common;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    public static class DictationHelper
    {
        public static DocumentDetachOption GetDictationStateOptionForDocumentDetach(enDictationState state)
        {
            if (state == enDictationState.TRANSCRIPTION_FINISHED ||
                state == enDictationState.TRANSCRIPTION_FINISHED)
            {
                var message = string.Format(WLStrings.MESSAGE_WARNING_DETACH_CHANGES_DICT_STATE,
                    UICommon.Resources.UICommonStrings.DICT_STATE_TRANSCRIPTION_PENDING.Replace("&", ""));
                return new DocumentDetachOption(enDictationState.TRANSCRIPTION_FINISHED, message, true);
            }

            return new DocumentDetachOption(state);
        }
    }
}
