namespace SpeechService.Common.Enums
{
    /// <summary>The Speech Service's own HTTP status: the request was processed, but a problem occurred (its body is a SpeechServiceErrorResponse).</summary>
    public enum CustomHttpStatusCode
    {
        RequestProcessedButProblemOccurred = 466
    }
}
