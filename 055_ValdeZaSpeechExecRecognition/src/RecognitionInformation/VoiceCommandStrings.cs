/*
 * Holds six command strings, one for each bold, underline and italic toggle, as settable
 * properties that stay null until assigned.
 */
namespace ValdeZa.SpeechExec.Recognition.RecognitionInformation
{
    public class VoiceCommandStrings
    {
        public string BoldThat { get; set; }
        public string UnboldThat { get; set; }
        public string UnderlineThat { get; set; }
        public string UnunderlineThat { get; set; }
        public string ItalicizeThat { get; set; }
        public string UnitalicizeThat { get; set; }

    }
}
