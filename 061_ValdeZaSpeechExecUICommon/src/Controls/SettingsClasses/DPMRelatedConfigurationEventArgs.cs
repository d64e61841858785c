/*
 * Carries the configuration type, an optional advanced settings page and whether a connected
 * device is needed, for the advanced configuration requests. The internal constructors chain from
 * three arguments down to one, each setting its own field after the shorter constructor has run,
 * so only code in this assembly can create one with values. The public parameterless constructor
 * leaves every field at its default. All values are read-only afterwards.
 */
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    // this class provides information for the (Advanced Configuration)*Requested events in DSMLManagerControl
    public class DPMRelatedConfigurationEventArgs
    {
        protected DPMRelatedConfigurationTypeEnum m_configType;
        protected DPMAdvancedSettingsPage         m_advancedSettingsPage;
        /// <summary>
        /// Stays false unless the two- or three-argument constructor sets it.
        /// </summary>
        protected bool m_needConnectedDevice                        = false;
        public DPMRelatedConfigurationEventArgs()
        {
        }
        internal DPMRelatedConfigurationEventArgs(DPMRelatedConfigurationTypeEnum configType) : this()
        {
			Trace.LogEnter("DPMRelatedConfigurationEventArgs", "DPMRelatedConfigurationEventArgs");

			m_configType  = configType;
        }
        internal DPMRelatedConfigurationEventArgs(DPMRelatedConfigurationTypeEnum configType, bool needConnectedDevice) : this(configType)
        {
			Trace.LogEnter("DPMRelatedConfigurationEventArgs", "DPMRelatedConfigurationEventArgs", "{0}", needConnectedDevice);

			m_needConnectedDevice = needConnectedDevice;
        }
        /// <summary>
        /// A settings page can only be passed together with the device flag.
        /// </summary>
        internal DPMRelatedConfigurationEventArgs(DPMRelatedConfigurationTypeEnum configType, bool needConnectedDevice, DPMAdvancedSettingsPage advSettPage) : this(configType, needConnectedDevice)
        {
			Trace.LogEnter("DPMRelatedConfigurationEventArgs", "DPMRelatedConfigurationEventArgs", "{0}", needConnectedDevice);

			m_advancedSettingsPage = advSettPage;
        }

		public DPMRelatedConfigurationTypeEnum ConfigType
		{
			get
			{
				return m_configType;
			}
		}
		public DPMAdvancedSettingsPage AdvancedSettingsPage
		{
			get
			{
				return m_advancedSettingsPage;
			}
		}
		public bool NeedConnectedDevice
		{
			get
			{
				return m_needConnectedDevice;
			}
		}
    }
}
