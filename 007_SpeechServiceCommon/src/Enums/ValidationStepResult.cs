/*
 * Outcome of one validation step: succeeded, failed or skipped.
 */
namespace SpeechService.Common.Enums
{
    public enum ValidationStepResult
    {
        Succeeded,
        Failed,
        Skipped
    }
}
