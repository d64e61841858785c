/*
 * Contract for one SpeechMagic action: an implementation reports its FunctionalityType and carries
 * out the action in Execute, given SpeechMagicArgs.
 */
namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality
{
    using global::SpeechExec.Recognition.Common.Enums.SpeechMagic;
    using global::SpeechExec.Recognition.Common.Functionality.SpeechMagic;

    public interface ISpeechMagicFunctionality
    {
        FunctionalityType FunctionalityType { get; }

        void Execute(SpeechMagicArgs args);
    }
}
