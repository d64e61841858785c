using System.Collections.Generic;
using SpeechService.Common.Enums;

namespace SpeechService.Common.Settings.Validation
{
    /// <summary>The outcome of each step of a settings test.</summary>
    public class ValidationResult
    {
        public Dictionary<ValidationStep, ValidationStepResult> Steps { get; set; } = new Dictionary<ValidationStep, ValidationStepResult>();
    }
}
