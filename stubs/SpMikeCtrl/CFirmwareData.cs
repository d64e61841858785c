// Stand-in for the firmware data object of the SpeechMike COM control (PIA.SpMikeCtrl.CFirmwareData).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PIA.SpMikeCtrl
{
    /// <summary>
    /// A firmware file as the stand-in reads it: the ASCII letters "SPMF", then one byte each for the target device type
    /// (spmFirmwareDeviceType), the major and the minor version, then the image. Any other content is refused with
    /// a COMException, as the control refuses a file that is no firmware.
    /// </summary>
    public class CFirmwareData
    {
        private const int E_INVALIDARG = unchecked((int)0x80070057);

        internal CFirmwareData(byte[] content)
        {
            if (content == null || content.Length < 7 || Encoding.ASCII.GetString(content, 0, 4) != "SPMF")
            {
                throw new COMException("The file is no SpeechMike firmware.", E_INVALIDARG);
            }
            TargetDeviceType = (spmFirmwareDeviceType)content[4];
            FirmwareVersionMajor = content[5];
            FirmwareVersionMinor = content[6];
        }

        public spmFirmwareDeviceType TargetDeviceType { get; private set; }

        public ushort FirmwareVersionMajor { get; private set; }

        public ushort FirmwareVersionMinor { get; private set; }
    }
}
