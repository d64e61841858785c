using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
  /// <summary>
  /// Implements the EventArgs class for the EditRenameByDictation event.
  /// </summary>
  [ComVisible(false)]
  public class EditRenameByDictationPropertiesEventArgs : RequestDictationPropertiesEventArgs
  {
    /// <summary>A boolean value that indicates whether to use a separator when a dictation is 
    /// queried through SR.GetResultFromFile. The default value is true.</summary>
    public bool NeedSeparator = true;

    /// <summary>A string value that indicates the separator. The default value is "".</summary>
    public string Separator = "";

    /// <summary>
    /// Forwards the property ID string unchanged to the base class; NeedSeparator stays true and
    /// Separator stays empty until a handler sets them.
    /// </summary>
    public EditRenameByDictationPropertiesEventArgs( string sDictPropIDs )
      : base( sDictPropIDs )
    {
      Trace.LogEnter( "EditRenameByDictationPropertiesEventArgs", "EditRenameByDictationPropertiesEventArgs", "{0}",
        sDictPropIDs );
    }

    /// <summary>
    /// Lets a caller raise the event already marked cancelled; separator fields keep their
    /// defaults.
    /// </summary>
    public EditRenameByDictationPropertiesEventArgs( bool bCancel )
      : base( bCancel )
    {
      Trace.LogEnter( "EditRenameByDictationPropertiesEventArgs", "EditRenameByDictationPropertiesEventArgs", "{0}",
        bCancel );
    }
  }
}
