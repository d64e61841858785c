/*
 * Callback signature passing a firmware version string and a Windows Forms parent Form.
 */
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DPM
{
    public delegate void FirmwareWarningEvent(string strFirmwareVersion, Form parentForm);
}
