/*
 * Wraps a hotkeyable function enum value as an ExecId: the base id gets its integer value, and the
 * typed enum is kept so callers can read it back through FuncID.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.EventHandling;

namespace ValdeZa.SpeechExec.Common.IDs
{
    /// <summary>
    /// Implements execution id for hotkeyable functions
    /// </summary>
    public class HotkeyableFunctionID:ExecId
    {
        private enHotkeyableFunctionIDs m_functionID;

        public HotkeyableFunctionID(enHotkeyableFunctionIDs functionID):
            base((int)functionID)
        {
            m_functionID = functionID;
        }

        public enHotkeyableFunctionIDs FuncID
        {
            get { return m_functionID; }
        }
    }
}
