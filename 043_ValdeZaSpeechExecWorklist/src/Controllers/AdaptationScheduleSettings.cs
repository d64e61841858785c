/*
 * Bundles an enabled flag and a Schedule for each of two adaptation kinds, all set once at
 * construction.
 */
using ValdeZa.SpeechExec.UICommon.Controls.Scheduling;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    public class AdaptationScheduleSettings
    {
        /// <summary>
        /// Stores the arguments as given, without checks, so a schedule may be null even when its
        /// flag is true.
        /// </summary>
        public AdaptationScheduleSettings(bool isVocabularyExtensionSchedulingEnabled, 
            bool isAcousticAdaptationSchedulingEnabled, 
            Schedule vocabularyExtensionSchedule, 
            Schedule acousticAdaptationSchedule)
        {
            this.IsVocabularyExtensionSchedulingEnabled = isVocabularyExtensionSchedulingEnabled;
            this.IsAcousticAdaptationSchedulingEnabled = isAcousticAdaptationSchedulingEnabled;
            this.VocabularyExtensionSchedule = vocabularyExtensionSchedule;
            this.AcousticAdaptationSchedule = acousticAdaptationSchedule;
        }

        /// <summary>
        /// Setters are private, so nothing outside this class can change these values after
        /// construction.
        /// </summary>
        internal bool IsVocabularyExtensionSchedulingEnabled { get; private set; }
        internal bool IsAcousticAdaptationSchedulingEnabled { get; private set; }

        internal Schedule VocabularyExtensionSchedule { get; private set; }
        internal Schedule AcousticAdaptationSchedule { get; private set; }
    }
}
