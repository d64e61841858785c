namespace ValdeZa.SpeechExec.Worklist.Forms
{
    using System;

    /// <summary>
    /// External open form types that can be opened from worklist. Those are bit flaggable.
    /// Internal ones will be continiouos.
    /// </summary>
    [Flags]
    internal enum OpenFormTypes
    {
        /// <summary>
        /// Each form has its own bit so several can be combined; a new member needs the next unused
        /// power of two, 0x0400.
        /// </summary>
        None = 0x0000,
        WorklistMain = 0x0001,
        OnlineRecorder = 0x0002,
        GeneralSettings = 0x0004,
        TrainUser = 0x0008,
        Adaptation = 0x0010,
        OpenUser = 0x0020,
        DpmSourceTrainingInfo = 0x0040,
        FlexNetLicenseWindow = 0x0080,
        AdaptationProgress = 0x0100,
        AddUnknownWords = 0x0200
    }
}
