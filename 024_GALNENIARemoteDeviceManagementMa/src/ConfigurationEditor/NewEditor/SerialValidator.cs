/*
 * Checks a device serial string against a per-mode regular expression once, at construction, and
 * exposes the result through IsValid and ErrorMessage; the mode picks both the pattern and, only
 * on failure, the resource message.
 */
using System;
using System.Text.RegularExpressions;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
  /// <summary>
  /// Validate the serial with different regular expressions according to <see cref="Mode"/>.
  /// </summary>
  internal class SerialValidator
  {
    public enum Mode { SpeechAir, PDRAndroid, PDRiOS, DPM }

    public SerialValidator( Mode mode, string serial )
    {
      Trace.LogEnter( nameof( SerialValidator ), nameof( SerialValidator ), null, mode, serial );

      string pattern;

      switch( mode )
      {
        case Mode.SpeechAir:
          // Only one alphanumeric character anywhere is required, so "--a--" passes and "---"
          // fails.
          pattern = "^.*[a-zA-Z0-9].*$"; // at least 1 alphanumeric character
          break;
        case Mode.PDRAndroid:
          // Lowercase hex letters fail, since only 0-9 and uppercase A-F are allowed.
          pattern = "^[0-9A-F]{16}$"; // 16 characters
          break;
        case Mode.PDRiOS:
          // Only the length is checked; any 36 characters pass.
          pattern = "^.{36}$"; // 36 characters
          break;
        case Mode.DPM:
          pattern = "^[0-9]{8}$"; // 8 digits
          break;
        default:
          throw new InvalidOperationException( $"INTERNAL ERROR: invalid mode: {mode}" );
      }

      // A null serial is matched as empty, which fails every pattern.
      IsValid = Regex.Match( serial ?? string.Empty, pattern ).Success;

      if( !IsValid )
      {
        Trace.LogDebug( "Serial validation failed" );

        switch( mode )
        {
          case Mode.SpeechAir:
            ErrorMessage = Res.ERROR_SerialFormat_SpeechAir;
            break;
          case Mode.PDRAndroid:
            ErrorMessage = Res.ERROR_SerialFormat_PDRAndroid;
            break;
          case Mode.PDRiOS:
            ErrorMessage = Res.ERROR_SerialFormat_PDRiOS;
            break;
          case Mode.DPM:
            // DPM uses the generic serial-format message.
            ErrorMessage = Res.ERROR_SerialFormat;
            break;
          default:
            throw new InvalidOperationException( $"INTERNAL ERROR: invalid mode: {mode}" );
        }
      }
    }

    public bool IsValid { get; private set; }
    /// <summary>
    /// Stays null when the serial is valid.
    /// </summary>
    public string ErrorMessage { get; private set; }
  }
}
