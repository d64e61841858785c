/*
 * Holds one constant, MAX_WAVEFORMATEX_EXTRA_SIZE, set to 100; the private constructor keeps the
 * class from being instantiated.
 */
using ValdeZa.SpeechExec.Core.Exceptions;
namespace ValdeZa.SpeechExec.Shared
{
    public sealed class WAVEFORMATEXConstants
    {
        public const short MAX_WAVEFORMATEX_EXTRA_SIZE = 100;
        private WAVEFORMATEXConstants()
        {
        }
    }
}
