namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Whether Dragon user profiles are kept in a folder of the administrator's choice instead of the engine's default.
    /// </summary>
    public class DragonCustomProfileFolderOptions
    {
        public bool UseCustomDragonProfileFolderPath { get; set; }

        public string CustomDragonProfileFolderPath { get; set; }
    }
}
