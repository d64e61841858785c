using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Common.Enums;


namespace ValdeZa.SpeechExec.Enterprise.EMCommon.Configuration
{
	/// <remarks>All settings are stored in Speech server database table settings.
	/// The 4-tuple of setting type, system component, instance and setting name (keyString) should be unique.
	/// 
	/// The immutable constants are implemented in this class as part of the SettingID class.
	/// The default string values of string settings are defined here.
	/// 
	/// for additional info or Development guidelines, refer to EM_ConfigurationBase.doc</remarks>
	public class EntManSettings : SettingsBase
	{

		#region Methods

		/// <summary>
		/// Settings of this instance are read at customer level.
		/// </summary>
		public EntManSettings()
			: base(SettingsType.ENTERPRISE_MANAGER)
		{
			Trace.LogEnter("EntManSettings", "EntManSettings");
		}
		/// <summary>
		/// The item holding a string setting value.
		/// </summary>
		/// <param name="settID"></param>
		/// <returns>The item might be Nothing for unknown settings or settings with settingtype, component or instance different from those for this instance's role.</returns>
		internal StringSettingItem getStringItem(SettingID settID)
		{
			Trace.LogEnter("EntManSettings", "getStringItem");
			Trace.Log("Configuration.EntManSettings.getStringItem");
			return getItem(settID, ConfigurationManager.CONFIG_ROLE) as StringSettingItem;
		}

		#endregion
	}

	internal class StringSettingItemEM : StringSettingItem
	{
		/// <summary>
		/// The three flags passed to the base are always false for this item type.
		/// </summary>
		internal StringSettingItemEM(SettingID id, string sValueAsString)
			: base(id, sValueAsString, false, false, false)
		{
			Trace.LogEnter("StringSettingItemEM", "StringSettingItemEM", "{0}", sValueAsString);
		}
	}
}
