namespace GALNENIA.SpeechAir.SDK
{
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of Zentevik Dictation Recorder (PDR) (Zentevik applications only)
    ///
    /// <threadsafety static="true" instance="true"/>
    /// </summary>
    public interface IZentevikDictationRecorderConfiguration
    {
        #region "Data list"

        /// <summary>
        ///   Gets the URL of the datalist webserver.
        /// </summary>
        ISimpleSetting<string> DataListURL { get; }

        /// <summary>
        ///   Gets the interval time for the updateing the datalist.
        /// </summary>
        ISimpleSetting<TimeInterval> DataListRefreshInterval { get; }

        /// <summary>
        ///   Gets the first custom column in the Datalist.
        /// </summary>
        ISimpleSetting<int> DataListVisibleColumn1 { get; }

        /// <summary>
        ///   Gets the Gets the second custom column in the Datalist.
        /// </summary>
        ISimpleSetting<int> DataListVisibleColumn2 { get; }

        /// <summary>
        ///   Gets the author column index in the Datalist.
        /// </summary>
        ISimpleSetting<int> DataListAuthorColumn { get; }

        #endregion

        #region "Appearance"

        /// <summary>
        ///   Gets how the slider configures.
        /// </summary>
        ISimpleSetting<SliderConfiguration> SliderConfiguration { get; }

        /// <summary>
        ///   Gets what the smart button is configured for.
        /// </summary>
        ISimpleSetting<SmartButton> SmartButton { get; }

        /// <summary>
        ///   Gets what are the text configurations for the record screen lines.
        /// </summary>
        IList<ISimpleSetting<RecordScreenText>> RecordScreenTexts { get; }

        /// <summary>
        ///   Gets what happens to the dictations after the timeout have passed.
        /// </summary>
        ISimpleSetting<DeleteDictations> DeleteDictations { get; }

        /// <summary>
        ///   Gets when true then device sends the dictations automatically after you have ended
        ///   dictating.
        /// </summary>
        ISimpleSetting<bool> SendAfterEOLEnabled { get; }

        #endregion

        #region "Sound"

        /// <summary>
        ///   Gets when true then the voice activation detection is turned on.
        /// </summary>
        ISimpleSetting<bool> VoiceActivationEnabled { get; }

        /// <summary>
        ///   Gets what happens when new dictation is started after an existing dictation is interrupted.
        /// </summary>
        ISimpleSetting<EditMode> EditMode { get; }

        /// <summary>
        ///   Gets the sensitivity of the microphone.
        /// </summary>
        ISimpleSetting<MicrophoneSensitivity> MicrophoneSensitivity { get; }

        /// <summary>
        ///   Gets how the microphone is configured when recording is started by hand.
        /// </summary>
        ISimpleSetting<MicrophoneDirectivity> MicrophoneDirectivityInHand { get; }

        /// <summary>
        ///   Gets how the microphone is configured when recording is started with the device on the desk.
        /// </summary>
        ISimpleSetting<MicrophoneDirectivity> MicrophoneDirectivityOnDesk { get; }

        /// <summary>
        ///   Gets when true then a beep sound is played when recording is started.
        /// </summary>
        ISimpleSetting<bool> RecordNotificationBeepEnabled { get; }

        /// <summary>
        ///   Gets the seconds for the jump back time in fast forward.
        /// </summary>
        ISimpleSetting<int> JumpBackTime { get; }

        /// <summary>
        ///   Gets what is the audio codec and format to use for recording
        /// </summary>
        ISimpleSetting<AudioFormat> AudioFormat { get; }

        #endregion

        #region "Network Share"

        /// <summary>
        /// Gets the Network Share servers list
        /// </summary>
        ICompositeSetting<INetworkShare> NetworkShare { get;  }

        #endregion

        #region "Email"

        /// <summary>
        ///   Gets when true then you can send dictations with email.
        /// </summary>
        ISimpleSetting<bool> EmailSendingEnabled { get; }

        #endregion

        #region "Mobile Server"

        /// <summary>
        /// Gets the Mobile Server list.
        /// </summary>
        IList<ICompositeSetting<IMobileServer>> MobileServers { get;  }

        #endregion

        #region "Zentevik Dictation Hub"

        /// <summary>
        ///   Gets when true then you can browse and recording news from the server.
        /// </summary>
        ISimpleSetting<bool> DictationHubEnabled { get; }

        #endregion

        #region "Speech Live"

        /// <summary>
        ///   Gets when true then the Speech Live recording is possible.
        /// </summary>
        ISimpleSetting<bool> SpeechLiveEnabled { get; }

        #endregion

        #region "PDR"

        /// <summary>
        ///   Gets a list of author names. Each Author indexed object contains a list of authors, e.g.
        ///   author 1, author 2...and so on.
        /// </summary>
        ICompositeSetting<IList<string>> Authors { get; }

        /// <summary>
        ///   Gets the index of the author that the device will use when you
        ///   start recording without having configured your author code yourself.
        /// </summary>>
        ISimpleSetting<uint> DefaultAuthorIndex { get; } 

        /// <summary>
        ///   Gets a list of worktype names. Each Worktype indexed object contains a list of regular Worktypes, e.g.
        ///   worktype 1, worktype 2...and so on.
        /// </summary>
        ICompositeSetting<IList<string>> Worktypes { get; }
        
        /// <summary>
        ///   Gets the index of the worktype that the device will use when you
        ///   start recording without having configured your worktype yourself.
        /// </summary>>
        ISimpleSetting<uint> DefaultWorktypeIndex { get; }

        /// <summary>
        ///   Gets a list of category names. Each Category indexed object contains a list of regular Categories, e.g.
        ///   category 1, category 2...and so on.
        /// </summary>
        ICompositeSetting<IList<string>> Categories { get; }

        /// <summary>
        ///   Gets the index of the category that the device will use when you
        ///   start recording without having configured your category yourself.
        /// </summary>
        ISimpleSetting<uint> DefaultCategoryIndex { get; }

        /// <summary>
        ///   Gets a list of deliveries names. Each Delivery indexed object contains a list of regular Deliveries, e.g.
        ///   delivery 1, delivery 2...and so on.
        /// </summary>
        ICompositeSetting<IList<string>> Deliveries { get; }

        /// <summary>
        ///   Gets the index of the delivery that the device will use when you
        ///   start recording without having configured your delivery yourself.
        /// </summary>>
        ISimpleSetting<uint> DefaultDeliveryIndex { get; }

        /// <summary>
        ///   Gets when true then Author information is mandatory when recording.
        /// </summary>
        ISimpleSetting<bool> MandatoryAuthorEnabled { get; }

        /// <summary>
        ///   Gets when true then Worktype information is mandatory when recording.
        /// </summary>
        ISimpleSetting<bool> MandatoryWorktypeEnabled { get; }

        /// <summary>
        ///   Gets when true then Category information is mandatory when recording.
        /// </summary>
        ISimpleSetting<bool> MandatoryCategoryEnabled { get; }

        /// <summary>
        ///   Gets when true then Barcode information is mandatory when recording.
        /// </summary>
        ISimpleSetting<bool> MandatoryBarcodeEnabled { get; }

        /// <summary>
        ///   Gets when true then the datalist information is mandatory when recording.
        /// </summary>
        ISimpleSetting<bool> MandatoryDataListEnabled { get; }

        /// <summary>
        ///   Gets when true then Delivery information is mandatory when recording.
        /// </summary>
        ISimpleSetting<bool> MandatoryDeliveryEnabled { get; }

        /// <summary>
        ///   Gets when true then the encryption of the dictation is done with the encryption key prior to sending.
        /// </summary>
        ISimpleSetting<bool> UseEncryption { get; }

        /// <summary>
        ///  Gets the encryption key that is used for encrypting dictation for sending.
        /// </summary>
        ISimpleSetting<string> EncryptionKey { get; }

        #endregion
    }
}
