namespace GALNENIA.RemoteDeviceManagement.Common {
  public partial class Res {
    
    public static string ConfigurationEditor_SM_PickAndDropTime_240 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.240", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_250 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.250", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_30 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.30", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_40 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.40", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_50 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.50", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_60 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.60", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_70 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.70", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_80 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.80", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_PickAndDropTime_90 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.PickAndDropTime.90", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheel {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheel", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelButton {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelButton", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelOnFKeys {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelOnFKeys", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3000 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3000", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3010 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3010", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3020 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3020", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3200 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3200", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3210 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3210", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3220 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3220", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3300 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3300", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3310 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3310", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3500 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3500", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3510 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3510", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3520 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3520", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3600 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3600", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_3610 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.3610", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5260 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5260", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5262 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5262", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5270 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5270", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5272 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5272", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5274 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5274", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5276 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5276", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5280 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5280", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5282 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5282", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_ScrollWheelVolume_5284 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.ScrollWheelVolume.5284", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_0 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.0", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_12 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.12", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_120 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.120", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_18 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.18", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_180 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.180", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_24 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.24", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_240 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.240", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_3 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.3", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_30 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.30", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_6 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.6", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SleepModeTime_60 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SleepModeTime.60", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchClicks {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchClicks", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_0 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.0", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_1 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.1", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_12 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.12", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_120 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.120", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_2 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.2", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_24 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.24", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_240 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.240", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_6 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.6", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_60 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.60", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_SwitchOffTime_72 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.SwitchOffTime.72", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_Trackball {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.Trackball", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_TrackballSensitivity {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.TrackballSensitivity", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_TrackballSensitivity_0 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.TrackballSensitivity.0", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_TrackballSensitivity_1 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.TrackballSensitivity.1", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_TrackballSensitivity_2 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.TrackballSensitivity.2", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SM_TrackballSensitivity_3 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SM.TrackballSensitivity.3", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_0 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.0", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_1 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.1", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_10 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.10", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_11 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.11", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_12 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.12", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_13 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.13", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_14 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.14", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_15 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.15", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_16 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.16", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_2 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.2", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_3 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.3", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_4 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.4", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_5 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.5", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_6 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.6", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_7 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.7", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_8 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.8", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_speechmike_event_9 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.speechmike_event.9", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_SynchronizeDateTime {
      get {
        return ResourceManager.GetString("ConfigurationEditor.SynchronizeDateTime", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_TotalTimeType {
      get {
        return ResourceManager.GetString("ConfigurationEditor.TotalTimeType", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_TotalTimeType_0 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.TotalTimeType.0", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_TotalTimeType_1 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.TotalTimeType.1", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_USBHighPowerMode {
      get {
        return ResourceManager.GetString("ConfigurationEditor.USBHighPowerMode", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_UserName {
      get {
        return ResourceManager.GetString("ConfigurationEditor.UserName", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_UserStringCount {
      get {
        return ResourceManager.GetString("ConfigurationEditor.UserStringCount", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_UserStringCount_0 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.UserStringCount.0", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_UserStringCount_1 {
      get {
        return ResourceManager.GetString("ConfigurationEditor.UserStringCount.1", resourceCulture);
      }
    }
    
    public static string ConfigurationEditor_VoiceActivation {
      get {
        return ResourceManager.GetString("ConfigurationEditor.VoiceActivation", resourceCulture);
      }
    }
    
    public static string ConfigurationStatus_AutoLFH {
      get {
        return ResourceManager.GetString("ConfigurationStatus.AutoLFH", resourceCulture);
      }
    }
    
    public static string ConfigurationStatus_AutoSerial {
      get {
        return ResourceManager.GetString("ConfigurationStatus.AutoSerial", resourceCulture);
      }
    }
    
    public static string ConfigurationStatus_New {
      get {
        return ResourceManager.GetString("ConfigurationStatus.New", resourceCulture);
      }
    }
    
    public static string ConfigurationStatus_OK {
      get {
        return ResourceManager.GetString("ConfigurationStatus.OK", resourceCulture);
      }
    }
    
    public static string ConnectingToServerX {
      get {
        return ResourceManager.GetString("ConnectingToServerX", resourceCulture);
      }
    }
    
    public static string ConnectionFailedError {
      get {
        return ResourceManager.GetString("ConnectionFailedError", resourceCulture);
      }
    }
    
    public static string DatabaseError {
      get {
        return ResourceManager.GetString("DatabaseError", resourceCulture);
      }
    }
    
    public static string DatabaseOperationFailed {
      get {
        return ResourceManager.GetString("DatabaseOperationFailed", resourceCulture);
      }
    }
    
    public static string DatabaseOperationFinished {
      get {
        return ResourceManager.GetString("DatabaseOperationFinished", resourceCulture);
      }
    }
    
    public static string DeleteConfirmation {
      get {
        return ResourceManager.GetString("DeleteConfirmation", resourceCulture);
      }
    }
    
    public static string DeviceType_DPM3 {
      get {
        return ResourceManager.GetString("DeviceType.DPM3", resourceCulture);
      }
    }
    
    public static string DeviceType_DPM4 {
      get {
        return ResourceManager.GetString("DeviceType.DPM4", resourceCulture);
      }
    }
    
    public static string DeviceType_FootControl_3Pedal {
      get {
        return ResourceManager.GetString("DeviceType.FootControl_3Pedal", resourceCulture);
      }
    }
    
    public static string DeviceType_FootControl_4Pedal {
      get {
        return ResourceManager.GetString("DeviceType.FootControl_4Pedal", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_DPM3 {
      get {
        return ResourceManager.GetString("DeviceType_Name_DPM3", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_DPM4 {
      get {
        return ResourceManager.GetString("DeviceType_Name_DPM4", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_PDRAndroid {
      get {
        return ResourceManager.GetString("DeviceType_Name_PDRAndroid", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_PDRiOS {
      get {
        return ResourceManager.GetString("DeviceType_Name_PDRiOS", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechAir {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechAir", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMike3 {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMike3", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMikeAir {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMikeAir", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMikeII {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMikeII", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMikePremium {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMikePremium", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMikePremiumAir {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMikePremiumAir", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMikePremiumBarcode {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMikePremiumBarcode", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMikePremiumII {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMikePremiumII", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechMikePremiumIIBarcode {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechMikePremiumIIBarcode", resourceCulture);
      }
    }
    
    public static string DeviceType_Name_SpeechOne {
      get {
        return ResourceManager.GetString("DeviceType_Name_SpeechOne", resourceCulture);
      }
    }
    
    public static string DeviceType_SpeechMikeAir {
      get {
        return ResourceManager.GetString("DeviceType_SpeechMikeAir", resourceCulture);
      }
    }
    
    public static string DeviceType_SpeechMikeII {
      get {
        return ResourceManager.GetString("DeviceType.SpeechMikeII", resourceCulture);
      }
    }
    
    public static string DeviceTypeGroup_DPM {
      get {
        return ResourceManager.GetString("DeviceTypeGroup_DPM", resourceCulture);
      }
    }
    
    public static string DeviceTypeGroup_FootControl {
      get {
        return ResourceManager.GetString("DeviceTypeGroup_FootControl", resourceCulture);
      }
    }
    
    public static string DeviceTypeGroup_SmartPhone {
      get {
        return ResourceManager.GetString("DeviceTypeGroup_SmartPhone", resourceCulture);
      }
    }
    
    public static string DeviceTypeGroup_SpeechAir {
      get {
        return ResourceManager.GetString("DeviceTypeGroup_SpeechAir", resourceCulture);
      }
    }
    
    public static string DeviceTypeGroup_SpeechMike {
      get {
        return ResourceManager.GetString("DeviceTypeGroup_SpeechMike", resourceCulture);
      }
    }
    
    public static string DeviceTypeGroup_SpeechOne {
      get {
        return ResourceManager.GetString("DeviceTypeGroup_SpeechOne", resourceCulture);
      }
    }
    
    public static string DPM4WelcomeScreen_InvalidFormat {
      get {
        return ResourceManager.GetString("DPM4WelcomeScreen_InvalidFormat", resourceCulture);
      }
    }
    
    public static string DPMDefaultConfig {
      get {
        return ResourceManager.GetString("DPMDefaultConfig", resourceCulture);
      }
    }
    
    public static string DPMError {
      get {
        return ResourceManager.GetString("DPMError", resourceCulture);
      }
    }
    
    public static string DPMError_80004001 {
      get {
        return ResourceManager.GetString("DPMError.80004001", resourceCulture);
      }
    }
    
    public static string DPMError_80004003 {
      get {
        return ResourceManager.GetString("DPMError.80004003", resourceCulture);
      }
    }
    
    public static string DPMError_80004005 {
      get {
        return ResourceManager.GetString("DPMError.80004005", resourceCulture);
      }
    }
    
    public static string DPMError_800409FE {
      get {
        return ResourceManager.GetString("DPMError.800409FE", resourceCulture);
      }
    }
    
    public static string DPMError_800409FF {
      get {
        return ResourceManager.GetString("DPMError.800409FF", resourceCulture);
      }
    }
    
    public static string DPMError_80040A01 {
      get {
        return ResourceManager.GetString("DPMError.80040A01", resourceCulture);
      }
    }
    
    public static string DPMError_80040A02 {
      get {
        return ResourceManager.GetString("DPMError.80040A02", resourceCulture);
      }
    }
    
    public static string DPMError_80040A03 {
      get {
        return ResourceManager.GetString("DPMError.80040A03", resourceCulture);
      }
    }
    
    public static string DPMError_80040A04 {
      get {
        return ResourceManager.GetString("DPMError.80040A04", resourceCulture);
      }
    }
    
    public static string DPMError_80040A05 {
      get {
        return ResourceManager.GetString("DPMError.80040A05", resourceCulture);
      }
    }
    
    public static string DPMError_80040A06 {
      get {
        return ResourceManager.GetString("DPMError.80040A06", resourceCulture);
      }
    }
    
    public static string DPMError_80040A07 {
      get {
        return ResourceManager.GetString("DPMError.80040A07", resourceCulture);
      }
    }
    
    public static string DPMError_80040A08 {
      get {
        return ResourceManager.GetString("DPMError.80040A08", resourceCulture);
      }
    }
    
    public static string DPMError_80040A09 {
      get {
        return ResourceManager.GetString("DPMError.80040A09", resourceCulture);
      }
    }
    
    public static string DPMError_80040A0A {
      get {
        return ResourceManager.GetString("DPMError.80040A0A", resourceCulture);
      }
    }
    
    public static string DPMError_80040A0B {
      get {
        return ResourceManager.GetString("DPMError.80040A0B", resourceCulture);
      }
    }
    
    public static string DPMError_80040A0C {
      get {
        return ResourceManager.GetString("DPMError.80040A0C", resourceCulture);
      }
    }
    
    public static string DPMError_80040A0D {
      get {
        return ResourceManager.GetString("DPMError.80040A0D", resourceCulture);
      }
    }
    
    public static string DPMError_80040A0E {
      get {
        return ResourceManager.GetString("DPMError.80040A0E", resourceCulture);
      }
    }
    
    public static string DPMError_80040A0F {
      get {
        return ResourceManager.GetString("DPMError.80040A0F", resourceCulture);
      }
    }
    
    public static string DPMError_80040A10 {
      get {
        return ResourceManager.GetString("DPMError.80040A10", resourceCulture);
      }
    }
    
    public static string DPMError_80040A11 {
      get {
        return ResourceManager.GetString("DPMError.80040A11", resourceCulture);
      }
    }
    
    public static string DPMError_80040A12 {
      get {
        return ResourceManager.GetString("DPMError.80040A12", resourceCulture);
      }
    }
    
    public static string DPMError_80040A13 {
      get {
        return ResourceManager.GetString("DPMError.80040A13", resourceCulture);
      }
    }
    
    public static string DPMError_80040A14 {
      get {
        return ResourceManager.GetString("DPMError.80040A14", resourceCulture);
      }
    }
    
    public static string DPMError_80040A15 {
      get {
        return ResourceManager.GetString("DPMError.80040A15", resourceCulture);
      }
    }
    
    public static string DPMError_80040A16 {
      get {
        return ResourceManager.GetString("DPMError.80040A16", resourceCulture);
      }
    }
    
    public static string DPMError_80040A17 {
      get {
        return ResourceManager.GetString("DPMError.80040A17", resourceCulture);
      }
    }
    
    public static string DPMError_8007000E {
      get {
        return ResourceManager.GetString("DPMError.8007000E", resourceCulture);
      }
    }
    
    public static string DPMError_80070057 {
      get {
        return ResourceManager.GetString("DPMError.80070057", resourceCulture);
      }
    }
    
    public static string DPMError_General {
      get {
        return ResourceManager.GetString("DPMError.General", resourceCulture);
      }
    }
    
    public static string Editor_EnterNewValue {
      get {
        return ResourceManager.GetString("Editor_EnterNewValue", resourceCulture);
      }
    }
    
    public static string ERROR_ADUserMultipleGroupsException {
      get {
        return ResourceManager.GetString("ERROR.ADUserMultipleGroupsException", resourceCulture);
      }
    }
    
    public static string ERROR_ADUserMultipleGroupsException_Line {
      get {
        return ResourceManager.GetString("ERROR.ADUserMultipleGroupsException_Line", resourceCulture);
      }
    }
    
    public static string ERROR_ApplicationDelete {
      get {
        return ResourceManager.GetString("ERROR_ApplicationDelete", resourceCulture);
      }
    }
    
    public static string ERROR_ConnectionError {
      get {
        return ResourceManager.GetString("ERROR_ConnectionError", resourceCulture);
      }
    }
    
    public static string ERROR_DBConcurrencyError {
      get {
        return ResourceManager.GetString("ERROR_DBConcurrencyError", resourceCulture);
      }
    }
    
    public static string ERROR_DeleteFirmwareFile {
      get {
        return ResourceManager.GetString("ERROR_DeleteFirmwareFile", resourceCulture);
      }
    }
    
    public static string ERROR_DeleteGroup {
      get {
        return ResourceManager.GetString("ERROR_DeleteGroup", resourceCulture);
      }
    }
    
    public static string ERROR_FirmwareDelete {
      get {
        return ResourceManager.GetString("ERROR_FirmwareDelete", resourceCulture);
      }
    }
    
    public static string ERROR_GroupConfigDelete {
      get {
        return ResourceManager.GetString("ERROR_GroupConfigDelete", resourceCulture);
      }
    }
    
    public static string ERROR_ImageDelete {
      get {
        return ResourceManager.GetString("ERROR_ImageDelete", resourceCulture);
      }
    }
    
    public static string ERROR_IncorrectLogin {
      get {
        return ResourceManager.GetString("ERROR_IncorrectLogin", resourceCulture);
      }
    }
    
    public static string ERROR_IncorrectName {
      get {
        return ResourceManager.GetString("ERROR_IncorrectName", resourceCulture);
      }
    }
    
    public static string ERROR_IncorrectSerial {
      get {
        return ResourceManager.GetString("ERROR_IncorrectSerial", resourceCulture);
      }
    }
    
    public static string ERROR_InvalidADStructureException {
      get {
        return ResourceManager.GetString("ERROR.InvalidADStructureException", resourceCulture);
      }
    }
    
    public static string ERROR_InvalidFirmwareFile {
      get {
        return ResourceManager.GetString("ERROR_InvalidFirmwareFile", resourceCulture);
      }
    }
    
    public static string ERROR_InvalidRefreshInterval {
      get {
        return ResourceManager.GetString("ERROR_InvalidRefreshInterval", resourceCulture);
      }
    }
  }
}
