using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechMagic.Interop.SmIa;

namespace SpeechExec.Recognition.SpeechMagic.Data
{
    /// <summary>
    /// Converts the program's SpeechMagic data to the SDK's structures; the enums share their values.
    /// </summary>
    internal class DataConverter
    {
        public virtual SInputChannel ToSmIaInputChannel(InputChannel inputChannel)
        {
            return new SInputChannel
            {
                bw = (ChannelBandwidth)(int)inputChannel.Bandwidth,
                res = (ChannelResolution)(int)inputChannel.Resolution,
                type = (ChannelType)(int)inputChannel.Type,
            };
        }
    }
}
