using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController.Exceptions
{
  /// <summary>
  /// ExConversionNotSupported reports that no codec(a.k.a. converter) is available to convert from source data format to target data format.
  /// </summary>
  [ComVisible(false)]
  public class ExConversionNotSupported : ExecBaseException
  {
    public ExConversionNotSupported()
      : base("DriverNotInstalledException")
    {
      Init();
    }
    public ExConversionNotSupported(String message)
      : base(message)
    {
      Init();
    }
    public ExConversionNotSupported(String message, Exception innerException)
      : base(message, innerException)
    {
      Init();
    }

    private void Init()
    {
      // Every constructor calls Init, so each instance carries the conversion error code.
      SetErrorCode(_HResults.HROR_ExConversionNotSupported);
    }
  }
}
