using System;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// How the background opening of a Dragon user profile ended.
    /// </summary>
    public class DragonProfileOpenResult
    {
        public DragonProfileOpenResult(bool succeeded, Exception profileOpenException)
        {
            Succeeded = succeeded;
            ProfileOpenException = profileOpenException;
        }

        public bool Succeeded { get; private set; }

        public Exception ProfileOpenException { get; private set; }
    }
}
