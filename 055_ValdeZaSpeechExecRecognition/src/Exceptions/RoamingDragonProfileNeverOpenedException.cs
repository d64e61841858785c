using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming;

namespace ValdeZa.SpeechExec.Recognition.Exceptions
{
    /// <summary>
    /// A roaming Dragon profile that was never opened on this computer, so it has no local cache to work from.
    /// </summary>
    public sealed class RoamingDragonProfileNeverOpenedException : DragonRoamingException
    {
        public RoamingDragonProfileNeverOpenedException(string message, string localizedMessage) : base(message, localizedMessage) { }
    }
}
