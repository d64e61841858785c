/*
 * Registers one handler class for six vocal command ids, each with its own availability.
 * ShowCommandLists is not allowed in recorder recording mode and OpenCorrectionWindow is not
 * allowed in the autotext editor, while the other four are allowed in all three modes.
 * GetVocalCommandState picks the attribute whose id matches the command being checked.
 */
using ValdeZa.SpeechExec.Core;

using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Interfaces;

using SpeechMagic.Interop.SmIa;


namespace SpeechExec.Recognition.SpeechMagic.Commands.Vocal
{
    [CommandDescription(VocalCommandId.AlwaysShowCorrectionWindow, CommandAvailability.AutotextEditor |
                                                                   CommandAvailability.RecorderCommandMode |
                                                                   CommandAvailability.RecorderRecordingMode)]
    [CommandDescription(VocalCommandId.ShowCorrectionWindow, CommandAvailability.AutotextEditor |
                                                             CommandAvailability.RecorderCommandMode |
                                                             CommandAvailability.RecorderRecordingMode)]
    [CommandDescription(VocalCommandId.CorrectSelection, CommandAvailability.AutotextEditor |
                                                         CommandAvailability.RecorderCommandMode |
                                                         CommandAvailability.RecorderRecordingMode)]
    [CommandDescription(VocalCommandId.SelectRecognitionAlternatives, CommandAvailability.AutotextEditor |
                                                                      CommandAvailability.RecorderCommandMode |
                                                                      CommandAvailability.RecorderRecordingMode)]
    [CommandDescription(VocalCommandId.ShowCommandLists, CommandAvailability.AutotextEditor |
                                                         CommandAvailability.RecorderCommandMode)]
    [CommandDescription(VocalCommandId.OpenCorrectionWindow, CommandAvailability.RecorderCommandMode |
                                                             CommandAvailability.RecorderRecordingMode)]
    internal class UICommandHandler : ICommandHandler
    {
        // Does nothing with the session. When one of these ids is recognized,
        // CoreSession_OnCommand still raises CommandRecognized and increments the command's
        // weight.
        public void Execute(ISpeechMagicSession session, SSemanticAttribute[] attributes)
        { }
    }
}
