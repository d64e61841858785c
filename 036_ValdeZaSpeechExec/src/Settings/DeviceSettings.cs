using System;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Shared.Exceptions;
using System.IO;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Settings
{
  internal class DeviceSettings : AudioSettings
  {
    private bool m_bAutoOpenSave;
    private string m_strSettingsFile;

    public DeviceSettings()
    {
      // The directory is created up front so that a later Save does not fail on a missing folder.
      Trace.LogEnter("DeviceSettings", "DeviceSettings");
      m_bAutoOpenSave = false;

      // file name: ExecDeviceSettings.xml.
      string sLocalAppDataPath = DirectoryHelper.getLocalUserSpeechExecDirectory(true);
      DirectoryHelper.createDirectory(sLocalAppDataPath);
      // The path is joined by plain concatenation, so the directory string must end with a
      // separator.
      m_strSettingsFile = sLocalAppDataPath + _DefaultSettings.EXEC_DEFAULT_SETTINGS_FILE;
      // Init defaults for SDK
      setSettingDefaultsForSDK();
    }

    /// <summary>
    /// Set the default settings for SDK
    /// </summary>
    private void setSettingDefaultsForSDK()
    {
      // Defaults are applied after the file name is set but before any file is read, so values
      // loaded by Open override them.
      Trace.LogC("", "setSettingDefaultsForSDK");
      try
      {
        // Make record on foot switch default enabled for SDK
        setSettingDefaultValueForSDK(SettingIDs.Audio_EnableRecordStandby, "true");
      }
      catch (Exception ex)
      {
        Trace.LogErrorC(ex, "setSettingDefaultsForSDK");
      }
    }

    /// <summary>
    /// Set the default value. This is transient.
    /// </summary>
    /// <param name="settingID"></param>
    /// <param name="settingValueString"></param>
    private void setSettingDefaultValueForSDK(SettingID settingID, string settingValueString)
    {
      // Per the comment above, the default is transient: it is set in memory and is written out
      // only when the settings are saved.
      Trace.LogC(string.Format("Setting ID: {0} settingValueString: {1}", settingID, settingValueString), "setSettingDefaultValueForSDK");
      // only for AudioSettings. most efficient way, very simple.
      setItemValue(settingID.ID, settingValueString, 1000000);
    }

    public string File
    {
      get { return m_strSettingsFile; }
      set { m_strSettingsFile = value; }
    }

    public bool AutoOpenSave
    {
      get { return m_bAutoOpenSave; }
      set { m_bAutoOpenSave = value; }
    }

    public void Open()
    {
      Trace.LogEnter("DeviceSettings", "Open");

      // An empty name is rejected before any file access takes place.
      if (m_strSettingsFile.Length == 0)
        throw new ExArgument("Invalid filename - file empty");

      try
      {
        initFromFile(m_strSettingsFile);
      }
      catch (System.Exception e)
      {
        // Any read failure is wrapped as an invalid-file error that carries the path.
        throw new ExInvalidFile("failed to open audio settings file - invalid or corrupt: ",
          m_strSettingsFile, e);
      }
    }

    public void Save()
    {
      Trace.LogEnter("DeviceSettings", "Save");
      if (m_strSettingsFile.Length == 0)
        throw new ExArgument("Invalid filename - file empty");

      // The read-only check runs only when the file exists; a missing file is created by
      // saveToFile.
      if (DirectoryHelper.CommonFastFileExists(m_strSettingsFile, FileExistsCheckMethod.GetAttributes)) // TPS01228597 - When trying to write file ReadOnly
          if (DirectoryHelper.isFileReadOnly(m_strSettingsFile))
              throw new ExFileReadOnly("File Readonly: " + m_strSettingsFile);

      // writes complete file (Device settings + General Audio + all devices)
      try
      {
        saveToFile(m_strSettingsFile);
      }
      catch
      {
        Trace.LogError("failed to save " + m_strSettingsFile);
        // The failure is logged and rethrown unchanged, so callers still see the original
        // exception.
        throw;
      }
    }

    // abstract in base class UserSettingsBase
    public override void AutoSave()
    {
      // Saves only when auto open/save is enabled and a file name is set, so it never throws the
      // empty-name error.
      if (m_bAutoOpenSave && m_strSettingsFile.Length > 0)
        Save();
    }
  }
}
