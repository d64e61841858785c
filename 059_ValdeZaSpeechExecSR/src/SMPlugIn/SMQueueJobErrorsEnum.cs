/*
 * Queue job result codes, hidden from COM; unchecked lets the high-bit hex constant fit in an int.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.SR.SMPlugIn
{
[ComVisible(false)]
public enum SMQueueJobErrorsEnum
{
    SM_OK = 0,
    SMAPI_ERR_JOB_IN_USE = unchecked((int)0x80042806),
}
}
