using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.EventHandling;

namespace ValdeZa.SpeechExec.Common.Interfaces
{
}
