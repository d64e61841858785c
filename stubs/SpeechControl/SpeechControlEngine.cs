// Stand-in for the SpeechControl speech command engine: one engine per process that holds the speech recognizer
// references while it runs; Shutdown releases them. No speech is recognized.
namespace ValdeZa.SpeechExec.SpeechControl
{
    public sealed class SpeechControlEngine
    {
        private static readonly SpeechControlEngine _instance = new SpeechControlEngine();

        private SpeechControlEngine()
        {
            IsRunning = true;
        }

        public static SpeechControlEngine Instance
        {
            get { return _instance; }
        }

        public bool IsRunning { get; private set; }

        public void Shutdown()
        {
            IsRunning = false;
        }
    }
}
