using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
  /// <summary>
  /// Implements the EventArgs class for the EditUserDefaultDictationProperties event.
  /// </summary>
  [ComVisible(false)]
  public class EditUserDefaultDictationPropertiesEventArgs : CancelEventArgs
  {
    /// <summary>A string value that contains the authors profile name.</summary>
    public string AuthorProfileName = "";

    /// <summary>A string value that contains a base64 encoded string with the dictation XML.</summary>
    public string Base64String = "";

    /// <summary>
    /// Leaves AuthorProfileName and Base64String empty and the event not cancelled; a handler is
    /// expected to fill both.
    /// </summary>
    public EditUserDefaultDictationPropertiesEventArgs()
    {
      Trace.LogEnter( "EditUserDefaultDictationPropertiesEventArgs", "EditUserDefaultDictationPropertiesEventArgs" );
    }

    /// <summary>
    /// Sets the initial CancelEventArgs.Cancel state; the profile name and dictation string still
    /// start empty.
    /// </summary>
    public EditUserDefaultDictationPropertiesEventArgs( bool bCancel )
      : base( bCancel )
    {
      Trace.LogEnter( "EditUserDefaultDictationPropertiesEventArgs", "EditUserDefaultDictationPropertiesEventArgs", "{0}", 
        bCancel );
    }
  }
}
