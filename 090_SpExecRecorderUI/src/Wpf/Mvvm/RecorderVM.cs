namespace SpExec.Recorder.UI.Wpf.Mvvm
{
    /// <summary>The recorder window's data: its audio and its layout.</summary>
    public class RecorderVM
    {
        public RecorderVM(AudioManagerVM audioManagerVM, LayoutVM layoutVM)
        {
            AudioManagerVM = audioManagerVM;
            LayoutVM = layoutVM;
        }

        public AudioManagerVM AudioManagerVM { get; }

        public LayoutVM LayoutVM { get; }
    }
}
