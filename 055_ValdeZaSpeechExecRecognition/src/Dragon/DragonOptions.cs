/*
 * Plain settings containers that group Dragon correction options and advanced options under one
 * DragonOptions object. ComputeSpeed is the only property that checks its input.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public class DragonOptions
    {
        public DragonCorrectionOptions DragonCorrectionOptions { get; set; }
        public DragonAdvancedOptions DragonAdvancedOptions { get; set; }
    }

    public class DragonCorrectionOptions
    {
        public bool SelectBringsUpCorrectionMenu { get; set; }
        public bool SelectSearchesBackwards { get; set; }
        public bool CorrectBringsUpSpellDialog { get; set; }
        public bool SpellBringsUpSpellDialog { get; set; }
        public bool AutomaticallyAddWordsToVocabulary { get; set; }
        public bool ShowOnlyChoicesOnCorrection { get; set; }

        public bool AnchorCorrectionMenu { get; set; }
        public bool DoubleClickForCorrection { get; set; }
        public int MaxCorrectionMenuChoices { get; set; }
    }

    public class DragonAdvancedOptions
    {

        /// <summary>
        /// Backing field for ComputeSpeed, which the setter keeps between 0 and 100.
        /// </summary>
        private int _ComputeSpeed;

        public int PauseRequiredBeforeCommandsMs { get; set; }
        public bool EnableMouseMotionCommands { get; set; }
        public int MouseMovementSpeed { get; set; }
        public bool EnableRecognitionModeCommands { get; set; }

        public bool StoreCorrectionsInArchive { get; set; }
        public int CorrectionsArchiveSizeMs { get; set; }
        public bool ConserveDiskSpaceForUserFiles { get; set; }

        public bool NoBackupSpeaker { get; set; }
        public int SavesCountToBackupUser { get; set; }
        public int ComputeSpeed
        {
            get
            {
                return _ComputeSpeed;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: -5 is stored as 0 and 250
                // as 100, and a warning logs both the given value and the stored one. The limits 0
                // and 100 themselves pass through unchanged.
                if (value < 0 || value > 100)
                {
                    _ComputeSpeed = value < 0? 0: 100;
                    Trace.LogError("WARNING: Out of range value for Dragon ComputeSpeed: " + value.ToString() + ", setting fallback value: " + _ComputeSpeed.ToString());
                }
                else
                {
                    _ComputeSpeed = value;
                }
            }
        }
    }
}
