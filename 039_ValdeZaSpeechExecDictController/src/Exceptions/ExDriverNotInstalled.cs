using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController.Exceptions
{
  /// <summary>
  /// ExDriverNotInstalled reports that the representation of the underlaying hardware, such as 
  /// a voice command recorder, is not available on the PC. It does not (yet) know how to get audio data
  /// from this voiece command recorder.
  /// </summary>
  [ComVisible(false)]
  public class ExDriverNotInstalled : ExecBaseException
  {
    public ExDriverNotInstalled()
      : base("DriverNotInstalledException")
    {
      Init();
    }
    public ExDriverNotInstalled(String message)
      : base(message)
    {
      Init();
    }
    public ExDriverNotInstalled(String message, Exception innerException)
      : base(message, innerException)
    {
      Init();
    }

    private void Init()
    {
      // Every constructor calls Init, so each instance carries the driver error code.
      SetErrorCode(_HResults.HROR_ExDriverNotInstalled);
    }
  }
}
