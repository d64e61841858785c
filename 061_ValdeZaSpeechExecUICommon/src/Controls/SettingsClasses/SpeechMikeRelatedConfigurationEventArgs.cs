/*
 * Tells a handler which SpeechMike-related configuration to carry out; the public parameterless
 * constructor leaves ConfigType at the enum's default zero value, while assembly-internal code
 * sets it explicitly.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{

  public class SpeechMikeRelatedConfigurationEventArgs
  {
    protected SpeechMikeRelatedConfigurationTypeEnum m_ConfigType;

    public SpeechMikeRelatedConfigurationEventArgs()
    {
    }

    internal SpeechMikeRelatedConfigurationEventArgs(SpeechMikeRelatedConfigurationTypeEnum configType)
      : this()
    {
      m_ConfigType = configType;
    }

    public SpeechMikeRelatedConfigurationTypeEnum ConfigType
    {
      get { return m_ConfigType; }
    }
  }
}
