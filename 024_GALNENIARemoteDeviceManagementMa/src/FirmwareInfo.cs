/*
 * Reads firmware image files and extracts the target device type, a version string and the raw
 * bytes through a shared abstract base. The DPM reader recognises a format by header bytes and
 * fixed offsets, trying DPM4 first and DPM3 second. The SpeechMike reader hands the whole file to
 * a COM control that parses it. Both constructors throw InvalidFirmwareFileException when the file
 * isn't recognised, so a caller gets either a filled object or an exception.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using PIA.SpMikeCtrl;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  /// <summary>
  /// Thrown by both readers for a file they cannot interpret, and it carries no message.
  /// </summary>
  public class InvalidFirmwareFileException : Exception
  { }

  public abstract class FirmwareInfo
  {
    public string Version { get; protected set; }
    public int TargetDeviceType { get; protected set; }
    public byte[] Firmware { get; protected set; }

    protected FirmwareInfo()
    { }
  }

  public class DPMFirmwareInfo : FirmwareInfo
  {
    private const int DPM3TypeConstant = 0x30;

    private const int DPM3DeviceTypeInfoPosition = 0x1fe;
    private const int DPM3VersionInfoPosition = 0x1bf234;
    /// <summary>
    /// The DPM3 test needs the file to reach past the four version bytes at their offset.
    /// </summary>
    private const int DPM3MinFileLength = DPM3VersionInfoPosition + 4;

    private const int DPM4VersionInfoPosition = 28;
    private const int DPM4MinFileLength = DPM4VersionInfoPosition + 4;

    public DPMFirmwareInfo(string fileName)
    {
      Trace.LogEnter("DPMFirmwareInfo", "ctor", null, new object[] {fileName});

      bool isOK = false;

      using (var reader = new BinaryReader(File.OpenRead(fileName)))
      {
        // Test for DPM4

        if (reader.BaseStream.Length >= DPM4MinFileLength)
        {
          // Bytes at offsets 2 and 3 of the first four mark the DPM4 format.
          var headerBytes = reader.ReadBytes(4);

          if (headerBytes[2] == 0x09 && headerBytes[3] == 0xaa)
          {
            TargetDeviceType = 100;
            
            reader.BaseStream.Seek(DPM4VersionInfoPosition, SeekOrigin.Begin);

            var dpmVersionBytes    = reader.ReadBytes(4);
            var dpmVersionAsString = Encoding.ASCII.GetString(dpmVersionBytes);

            if (dpmVersionAsString.Length != 4)
            {
              Trace.LogError("DPM4 versionString.Length != 4");
              throw new InvalidFirmwareFileException();
            }

            // The four ASCII characters split into two two-digit numbers, so "0512" gives major 5
            // and minor 12. Non-digit text makes Convert.ToInt32 throw a FormatException, which is
            // not wrapped.
            Version =                                  Globals.FormatDPMFirmwareVersion(DeviceType.DPM400,  new Version(Convert.ToInt32(dpmVersionAsString.Substring(0, 2)), Convert.ToInt32(dpmVersionAsString.Substring(2, 2))), true);

            isOK = true;
          }
        }

        // Test for DPM3

        if (!isOK && reader.BaseStream.Length >= DPM3MinFileLength)
        {
          // Rewinds first, so the header is read from offset 0 whether or not the DPM4 test ran.
          reader.BaseStream.Seek(0, SeekOrigin.Begin);
          var headerBytes = reader.ReadBytes(4);

          if (headerBytes[2] == 0x00 && headerBytes[3] == 0x00)
          {
            reader.BaseStream.Seek(DPM3DeviceTypeInfoPosition, SeekOrigin.Begin);

            // Besides the zero header bytes, DPM3 requires the single type byte at its fixed
            // offset to match DPM3TypeConstant.
            if (reader.ReadByte() == DPM3TypeConstant)
            {
              TargetDeviceType = 1;
              
              reader.BaseStream.Seek(DPM3VersionInfoPosition, SeekOrigin.Begin);

              var dpmVersionBytes = reader.ReadBytes(4);

              // Bytes 0, 1 and 3 become major, minor and build, and byte 2 is skipped, so {2, 10,
              // 0, 7} gives version 2.10.7 before formatting.
              Version =                                  Globals.FormatDPMFirmwareVersion(DeviceType.DPM300, new Version((int)dpmVersionBytes[0], (int)dpmVersionBytes[1], (int)dpmVersionBytes[3]), true);

              isOK = true;
            }
          }
        }
        
        if (!isOK)
        {
          throw new InvalidFirmwareFileException();
        }

        // Rewinds after the format checks, so Firmware holds the whole file from its first byte.
        reader.BaseStream.Seek(0, SeekOrigin.Begin);

        Firmware = reader.ReadBytes((int)reader.BaseStream.Length);
      }
    }
  }

  public class SpeechMikeFirmwareInfo : FirmwareInfo
  {
    /// <summary>
    /// One COM control created in the static constructor is shared by every instance.
    /// </summary>
    private static readonly SpeechMikeControl SpeechMikeControl;

    static SpeechMikeFirmwareInfo()
    {
      Trace.LogEnter("SpeechMikeFirmwareInfo", "static SpeechMikeFirmwareInfo");

      SpeechMikeControl = new SpeechMikeControlClass();
    }

    public SpeechMikeFirmwareInfo(string fileName)
    {
      Trace.LogEnter("SpeechMikeFirmwareInfo", "SpeechMikeFirmwareInfo", null, new object[] { fileName });

      using (var reader = new BinaryReader(File.OpenRead(fileName)))
      {
        Firmware = reader.ReadBytes((int)reader.BaseStream.Length);
      }

      try
      {
        // A COMException from parsing is logged and turned into InvalidFirmwareFileException
        // below.
        var dataDictionary = SpeechMikeControl.CreateFirmwareData(Firmware);

        TargetDeviceType = (int)dataDictionary.TargetDeviceType;

        switch (dataDictionary.TargetDeviceType)
        {
          case spmFirmwareDeviceType.spmFirmwareDeviceType3:
            // Type 3 files carry three version pairs joined by semicolons. Minors are zero-padded
            // to two digits, so major 1 and minor 5 read as 1.05.
            Version = string.Format("{0}.{1:D2} ; {2}.{3:D2} ; {4}.{5:D2}",
                dataDictionary.FirmwareVersionMajor, dataDictionary.FirmwareVersionMinor,
                dataDictionary.FirmwareVersionMajorSpeechOne, dataDictionary.FirmwareVersionMinorSpeechOne,
                dataDictionary.FirmwareVersionMajorSpeechMikePremiumAir, dataDictionary.FirmwareVersionMinorSpeechMikePremiumAir);
            break;
          case spmFirmwareDeviceType.spmFirmwareDeviceType4:
            Version = string.Format("{0}.{1:D2} / {2}.{3:D2}",
                dataDictionary.FirmwareVersionMajor, dataDictionary.FirmwareVersionMinor,
                dataDictionary.FirmwareVersionMajorRevision1SpeechMikePremium, dataDictionary.FirmwareVersionMinorRevision1SpeechMikePremium);
            break;
          default:
            Version = string.Format("{0}.{1:D2}", dataDictionary.FirmwareVersionMajor, dataDictionary.FirmwareVersionMinor);
            break;
        }

        Trace.LogInfo("SpeechMikeFirmwareInfo.SpeechMikeFirmwareInfo: Version={0}, TargetDeviceType={1}", Version, TargetDeviceType);
      }
      catch (COMException coe)
      {
        Trace.LogException(coe, "SpeechMikeFirmwareInfo.SpeechMikeFirmwareInfo/SpeechMikeControl.CreateFirmwareData");
        throw new InvalidFirmwareFileException();
      }
    }
  }
}
