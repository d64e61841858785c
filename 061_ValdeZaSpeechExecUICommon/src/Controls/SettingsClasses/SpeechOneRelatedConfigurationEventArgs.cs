/*
 * Tells a handler which SpeechOne-related configuration to carry out; the public parameterless
 * constructor leaves ConfigType at the enum's default zero value, while assembly-internal code
 * sets it explicitly.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{

  public class SpeechOneRelatedConfigurationEventArgs
  {
    protected SpeechOneRelatedConfigurationTypeEnum m_ConfigType;

    public SpeechOneRelatedConfigurationEventArgs()
    {
    }

    internal SpeechOneRelatedConfigurationEventArgs(SpeechOneRelatedConfigurationTypeEnum configType)
      : this()
    {
      m_ConfigType = configType;
    }

    public SpeechOneRelatedConfigurationTypeEnum ConfigType
    {
      get { return m_ConfigType; }
    }
  }
}
