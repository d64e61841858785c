/*
 * Tells a handler which SpeechAir-related configuration to carry out; the public parameterless
 * constructor leaves ConfigType at the enum's default zero value, while assembly-internal code
 * sets it explicitly.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
  public class SpeechAirRelatedConfigurationEventArgs
  {
    protected SpeechAirRelatedConfigurationTypeEnum m_ConfigType;

    public SpeechAirRelatedConfigurationEventArgs()
    {
    }

    internal SpeechAirRelatedConfigurationEventArgs(SpeechAirRelatedConfigurationTypeEnum configType) : this()
    {
      m_ConfigType = configType;
    }

    public SpeechAirRelatedConfigurationTypeEnum ConfigType
    {
      get { return m_ConfigType; }
    }
  }
}
