namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    ///   The available languages to be set to SpeechAir device.
    /// </summary>
    public enum Language
    {
        /// <summary>Simple Chinese (zh-CN)</summary>
        zh_CN,
        /// <summary>Traditional Chinese (zh-TW).</summary>
        zh_TW,
        /// <summary>German (de-DE)</summary>
        de_DE,
        /// <summary>German (Liechtenstein) (de-LI)</summary>
        de_LI,
        /// <summary>German (Austria) (de-AT)</summary>
        de_AT,
        /// <summary>German (Switzerland) (de-CH)</summary>
        de_CH,
        /// <summary>English (Australia) (en-AU)</summary>
        en_AU,
        /// <summary>English (Canada) (en-CA)</summary>
        en_CA,
        /// <summary>English (New Zealand) (en-NZ)</summary>
        en_NZ,
        /// <summary>English (UK) (en-GB)</summary>
        en_GB,
        /// <summary>English (US) (en-US)</summary>
        en_US,
        /// <summary>Spanish (Spain - International Sort) (es-ES)</summary>
        es_ES,
        /// <summary>Spanish (United States) (es-US)</summary>
        es_US,
        /// <summary>French (Belgium) (fr-BE)</summary>
        fr_BE,
        /// <summary>French (Canada) (fr_CA)</summary>
        fr_CA,
        /// <summary>French (France) (fr-FR)</summary>
        fr_FR,
        /// <summary>French (Switzerland) (fr-CH)</summary>
        fr_CH,
        /// <summary>Dutch (Belgium) (nl-BE)</summary>
        nl_BE,
        /// <summary>Dutch (Netherlands) (nl_NL)</summary>
        nl_NL,
    }
}
