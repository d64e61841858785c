using System.IO;

using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;

using DirectoryInfo = System.IO.DirectoryInfo;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SysSettings : SettingsBase
	{
		public SysSettings() : 
			base(SettingsType.SYSTEM)
		{
			Trace.LogEnter("SysSettings", "SysSettings");
		}

		/// <summary>
		/// File name is also saved into the class
		/// </summary>
		public virtual void initFromFile(
			string sFileSpec, 
			ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum settingsRole)
		{
			Trace.LogEnter("SysSettings", "initFromFile", "{0} {1}", sFileSpec, settingsRole);
			// A missing or unreadable file is not an error here; the object then holds only
			// defaults.
			if(fileAvailableToRead(sFileSpec))
			{
				base.initFromFile(sFileSpec);
			}
			// file name has to be saved into the class regardless of if it exists already or not
			m_sFile = sFileSpec;
			// Runs whether or not the file was read, so a missing file still yields the role's
			// default items.
			addAllDefaultSettingItems((int)settingsRole);
		}

		/// <summary>
		/// File name is also saved into the class; the file is read without checking its existence first
		/// </summary>
		public virtual void initFromFileWithoutFileExistsChecks(
			string sFileSpec, 
			ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum settingsRole)
		{
			Trace.LogEnter("SysSettings", "initFromFileWithoutFileExistsChecks", "{0} {1}", sFileSpec, settingsRole);
			// Unlike the two-parameter initFromFile, a missing file is not skipped here, so any
			// failure comes from the base read.
			base.initFromFileWithoutFileExistsChecks(sFileSpec);
			m_sFile = sFileSpec;
			addAllDefaultSettingItems((int)settingsRole);
		}

		/// <summary>
		/// This method is deprecated. 
		/// It throws an ExInternalError always.
		/// </summary>
		public override void initFromFile(string sFileSpec)
		{
			Trace.LogEnter("SysSettings", "initFromFile", "{0}", sFileSpec);
			// Always throws, so callers must pass a role to get default items filled in.
			throw new ExInternalError("Use 2 parameter version of this method instead!");
		}

		public virtual void saveToFile(string sFileSpec)
		{
			Trace.LogEnter("SysSettings", "saveToFile", "{0}", sFileSpec);
			base.saveToXML(sFileSpec);
		}


		/// <summary>
		/// Fetches the item for the given role, changes its override flag and stores it back under
		/// that role.
		/// </summary>
		public void setItemSysOverride(SettingID settID, int iRoleID, bool bSysOVerride)
		{
			Trace.LogEnter("SysSettings", "setItemSysOverride", "{0}, {1}", iRoleID, bSysOVerride);
			SettingItemBase sib = getItem(settID, iRoleID);
			sib.setSysOverride(bSysOVerride);
			setItem(sib, iRoleID);
		}

	

		protected void addDefaultItems()
		{
			Trace.LogEnter("SysSettings", "addDefaultItems");

		}
	}
}
