namespace SpeechService.Common.Settings
{
    /// <summary>The SEERoot share the Speech Service reads the SpeechExec configuration from.</summary>
    public class SEERootSettings
    {
        public string SEERootPath { get; set; }
    }
}
