using ValdeZa.SpeechExec.Recognition.Dragon;
using System;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
  /// <summary>
  /// Class to store AdaptationInformation like Filename,AdaptationType
  /// </summary>
  public sealed class AdaptationInformation
  {
    #region constructor
    /// <summary>
    /// Class constructor
    /// </summary>
    public AdaptationInformation()
    {
      // This constructor sets nothing: FilePath stays null, AdaptationMode takes the enum's
      // default value and DictDragonProfile stays null.
      Trace.LogEnter();
    }

    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="filePath">The path of the file to adapt</param>
    /// <param name="adaptationMode">The mode of adaptation</param>
    public AdaptationInformation(string filePath, AdaptationMode adaptationMode)
      : this(filePath, adaptationMode, null)
    {
      Trace.LogEnter("{0}", filePath);
    }

    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="filePath">The path of the file to adapt</param>
    /// <param name="adaptationMode">The mode of adaptation</param>
    /// <param name="dragonProfile">The Dragon profile to use</param>
    public AdaptationInformation(string filePath, AdaptationMode adaptationMode, DragonProfile dragonProfile)
    {
      Trace.LogEnter("{0}", filePath);

      // set fields
      FilePath          = filePath;
      AdaptationMode    = adaptationMode;
      // May be null when no profile was given; this is the only property settable after
      // construction.
      DictDragonProfile = dragonProfile;
    }
    #endregion
    // properties
    #region AdaptationInformation Properties
    /// <summary>
    /// Gets the File name without path
    /// </summary>
    public string FileName
    {
      get
      {
        if (! String.IsNullOrEmpty(FilePath))
        {
          // Reached only for a non-empty path, so GetFileName never sees null; it still throws on
          // a path holding invalid characters, and a path ending in a separator yields "".
          return System.IO.Path.GetFileName(FilePath);
        }
        else
        {
          // Null and empty paths both give "", never null, so callers can show or compare the name
          // without a null check.
          return "";
        }
      }
    }

    /// <summary>
    /// Gets the adaptation mode
    /// </summary>
    public AdaptationMode AdaptationMode { get; private set; }

    /// <summary>
    /// Gets the file path
    /// </summary>
    public string FilePath { get; private set; }
    
    /// <summary>
    /// Gets or sets the Dragon profile
    /// </summary>
    public DragonProfile DictDragonProfile { get; set; }
    #endregion
  }
}
