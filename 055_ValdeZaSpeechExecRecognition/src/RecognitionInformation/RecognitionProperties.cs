/*
 * Base for recognizer settings that describe themselves as parallel label and value arrays and
 * travel as a Base64 string. Serialize encodes the object with an XML serializer through
 * Base64Helper, and DeSerialize decodes it back.
 */
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Recognition.RecognitionInformation
{
  [System.Serializable]
  public abstract class RecognitionProperties
  {
    public abstract string[] GetRecognitionPropertiesNames();
    public abstract string[] GetRecognitionPropertiesValues();

    #region Public constructor

    public RecognitionProperties()
    {
      Trace.LogEnter("RecognitionProperties", "RecognitionProperties");
    }

    #endregion

    #region Public functions

    public string Serialize()
    {
      Trace.LogEnter("RecognitionProperties", "Serialize");
      return Base64Helper.ToBase64WithXmlSerializer(this);
    }

    public static RecognitionProperties DeSerialize(string information)
    {
      Trace.LogEnter("RecognitionProperties", "DeSerialize");
      // Always decodes as DragonRecognitionProperties, whatever the string was made from.
      return Base64Helper.FromBase64WithXmlSerializer<DragonRecognitionProperties>(information);
    }

    #endregion

    #region Encapsulated Properties and fields

    public string RecognizerName
    {
      get { return m_recognizerName; }
      set { m_recognizerName = value; }
    }

    public RecognizerType RecognizerType
    {
      get { return m_recognizerType; }
      set { m_recognizerType = value; }
    }

    public bool IsOnlineRecognition
    {
      get { return _isOnlineRecognition; }
      set { _isOnlineRecognition = value; }
    }

    /// <summary>
    /// Protected so subclass constructors can set them directly; the public properties above expose
    /// the same values for serialization.
    /// </summary>
    protected RecognizerType m_recognizerType;
    protected string m_recognizerName;
    protected bool _isOnlineRecognition;

    #endregion
  }
}
