namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SpeechMikeControlDeviceEvent
    {
        /// <summary>
        /// Pressed and released values come in pairs; 5 and 24 to 41 are unused.
        /// </summary>
        NoEvent                  =  0,
        //
        //  StopPressed generally means that any audio operation shall be stopped rigorously
        //
        CmdError                 =   1,
        StopPressed              =   2,
        StopReleased             =  3,
        //
        //  PlayPressed generally means that file playback shall be started
        //
        PlayPressed              =  4,
        /// <summary>
        /// No PlayReleased is defined; value 5 is skipped.
        /// </summary>
        RecordPressed            =  6,
        RecordReleased           =  7,
        InsertPressed            =  8,
        InsertReleased           =  9,
        EOLPressed               = 10,
        EOLReleased              = 11,
        FastRewindPressed        =  12,
        FastRewindReleased       =  13,
        FastForwardPressed       =  14,
        FastForwardReleased    =  15,

        //
        //  PriorityStart generally means : issue a command named "PRIORITY"
        //
        PriorityPressed          =  16,
        PriorityReleased         =  17,
        //
        //  CommandStart generally means : 
        //  switching to command mode, enables command recognition
        //
        CommandPressed           =  18,
        CommandReleased          =  19,
        PlayStopTogglePressed    =  20,
        PlayStopToggleReleased   =  21,
        TriggerPressed            = 22,
        TriggerReleased           = 23,

        // New Events for SpeechMikeConfigurationEvent
        InstructionPressed          = 42,
        InstructionReleased         = 43,
        Function1Pressed            = 44,
        Function1Released           = 45,
        Function2Pressed            = 46,
        Function2Released           = 47,
        Function3Pressed            = 48,
        Function3Released           = 49,
        Function4Pressed            = 50,
        Function4Released           = 51,
    }
}
