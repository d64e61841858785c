/*
 * Shows the SpeechKit volume meter only while recording or handheld recording, treats command mode
 * as the command state, and leaves the state text to the base class.
 */
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.UI.Common.ViewModel;
using ValdeZa.SpeechExec;

namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels
{
    public class SpeechKitVolumeMeterVM : RecognitionVolumeMeterVM
    {
        protected override string GetLocalizedStateText()
        {
            return base.GetLocalizedStateText ();
        }

        protected override bool IsDisplayingVolumeMeter()
        {
            Trace.LogEnter("SpeechKitVolumeMeterVM", "IsDisplayingVolumeMeter");
            // Any other state, such as Paused, Stopped or CommandMode, hides the meter.
            return State == RecognitionState.Recording || State == RecognitionState.HandheldRecording;
        }

        public override bool IsCommandState
        {
            get 
            {
                return State == RecognitionState.CommandMode;
            }
        }        
    }
}
