using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Available options for software rendering.
    /// </summary>
    [Guid("BF5C82C6-45C5-4FB9-B250-5AAF4A6B082A")]
    public enum SoftwareRenderingOptions
    {
        /// <summary>
        /// SpeechExec Dictation instance will not change current application settings.
        /// </summary>
        NoForcedChange = 0,

        /// <summary>
        /// SpeechExec Dictation will use process attribute RenderOptions.ProcessRenderMode.
        /// </summary>
        ProcessLevel = 1,

        /// <summary>
        /// SpeechExec Dictation will use window attribute RenderOptions.SWForceOnProperty.
        /// </summary>
        Window = 2
    }
}
