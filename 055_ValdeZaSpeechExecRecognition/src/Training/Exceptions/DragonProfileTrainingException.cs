/*
 * Reports a failed profile training step, keeping the failed step and whether the profile must be
 * restored from its backup.
 */
using System;
using ValdeZa.SpeechExec.Common.Logging;

namespace ValdeZa.SpeechExec.Recognition.Training.Exceptions
{
    public class DragonProfileTrainingException : RecognitionBaseException
    {
        /// <summary>
        /// This overload records that no profile restore is needed.
        /// </summary>
        public DragonProfileTrainingException(TrainingStepID stepId, string message, string localizedMessage, Exception innerException)
            : this(stepId, message, localizedMessage, false, innerException)
        {
        }

        /// <summary>
        /// The message, localized message and inner exception go to the base class. The step and
        /// restore flag are read-only afterwards.
        /// </summary>
        public DragonProfileTrainingException(TrainingStepID stepId, string message, string localizedMessage, bool isProfileRestoreNeeded, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            IsProfileRestoreNeeded = isProfileRestoreNeeded;
            StepId = stepId;
        }

        public TrainingStepID StepId { get; private set; }
        public bool IsProfileRestoreNeeded { get; private set; }
    }
}
