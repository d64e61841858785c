/*
 * Holds the settings of one recognition setup of the Dragon recognizer type: whether it is online,
 * the user name, topic, dictation source id and roaming directory path. The constructor with
 * arguments fixes the recognizer type and name. The two Get methods turn this data into parallel
 * arrays of display labels and values. The parameterless constructor and the public read/write
 * properties let the XML-based deserialization in RecognitionProperties rebuild the object.
 */
using System.Collections.Generic;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.RecognitionInformation
{
  [System.Serializable]
  public class DragonRecognitionProperties : RecognitionProperties
  {
    #region Public constructor

    /// <summary>
    /// Needed by XmlSerializer, which requires a parameterless constructor; every field keeps its
    /// default until the properties are set.
    /// </summary>
    public DragonRecognitionProperties()
    {
      Trace.LogEnter("DragonRecognitionProperties", "DragonRecognitionProperties");
    }

    public DragonRecognitionProperties(bool isOnlineRecognition, string userName, string topic, int sourceId, string roamingDirectoryPath)
    {
      Trace.LogEnter("DragonRecognitionProperties", "DragonRecognitionProperties", "{0}, {1}, {2}, {3}, {4}", isOnlineRecognition, userName, topic, sourceId, roamingDirectoryPath);

      m_recognizerType = RecognizerType.Dragon;
      m_recognizerName = "Dragon NaturallySpeaking";
      _isOnlineRecognition = isOnlineRecognition;
      _userName = userName;
      _topic = topic;
      _sourceId = sourceId;
      _roamingDirectoryPath = roamingDirectoryPath;
    }

    #endregion

    #region override IDictation Properties

    /// <summary>
    /// The order here must match GetRecognitionPropertiesValues, since entry i of each array
    /// belongs together; both hold six entries.
    /// </summary>
    public override string[] GetRecognitionPropertiesNames()
    {
      Trace.LogEnter("DragonRecognitionProperties", "GetRecognitionPropertiesNames");

      var result = new List<string>
      {
        Strings.RECOGNITION_RECOGNIZER_TYPE,
        Strings.RECOGNITION_ONLINE,
        Strings.RECOGNITION_DRAGON_ROAMING_PATH,
        Strings.RECOGNITION_DRAGON_SPEAKAR,
        Strings.RECOGNITION_DRAGON_TOPIC,
        Strings.RECOGNITION_DRAGON_SOURCE
      };
      return result.ToArray();
    }

    public override string[] GetRecognitionPropertiesValues()
    {
      Trace.LogEnter("DragonRecognitionProperties", "GetRecognitionPropertiesValues");

      // The source id is shown as a name from DragonHelper, and the online flag as localized yes
      // or no text.
      var result = new List<string>
      {
        RecognizerName,
        _isOnlineRecognition ? CommonStrings.BOOL_YES : CommonStrings.BOOL_NO,
        _roamingDirectoryPath,
        _userName,
        _topic,
        DragonHelper.GetDictationSourceName(_sourceId, "")
      };
      return result.ToArray();
    }

    #endregion

    #region Encapsulated Properties and fields

    public string UserName
    {
      get { return _userName; }
      set { _userName = value; }
    }

    public string Topic
    {
      get { return _topic; }
      set { _topic = value; }
    }

    public int DictationSource
    {
      get { return _sourceId; }
      set { _sourceId = value; }
    }

    public string RoamingDirectoryPath
    {
      get { return _roamingDirectoryPath; }
      set { _roamingDirectoryPath = value; }
    }

    private string _userName;
    private string _topic;
    private int _sourceId;
    private string _roamingDirectoryPath;

    #endregion
  }
}
