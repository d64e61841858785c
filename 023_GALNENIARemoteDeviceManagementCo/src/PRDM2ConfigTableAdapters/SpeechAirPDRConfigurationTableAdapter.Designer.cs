namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class SpeechAirPDRConfigurationTableAdapter {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(
                    int Original_Id, 
                    string Original_OS_PRDMServerAddress, 
                    global::System.Nullable<int> Original_OS_PRDMServerPollInterval, 
                    global::System.Nullable<bool> Original_WLANEnabled, 
                    global::System.Nullable<bool> Original_UserNetworksEnabled, 
                    global::System.Nullable<bool> Original_BluetoothEnabled, 
                    global::System.Nullable<bool> Original_VPNEnabled, 
                    global::System.Nullable<int> Original_WallpaperImageId, 
                    global::System.Nullable<bool> Original_AutorotateScreenEnabled, 
                    global::System.Nullable<bool> Original_UninstallAppEnabled, 
                    string Original_SmartButtonStartApp, 
                    global::System.Nullable<bool> Original_LocationAccessEnabled, 
                    global::System.Nullable<int> Original_ScreenLockMode, 
                    byte[] Original_ScreenLockPINData, 
                    byte[] Original_ScreenLockPasswordData, 
                    global::System.Nullable<bool> Original_ShowOwnerInfoOnLockscreen, 
                    string Original_OwnerInfo, 
                    global::System.Nullable<bool> Original_VisiblePasswordsEnabled, 
                    global::System.Nullable<bool> Original_UnknownSourcesEnabled, 
                    global::System.Nullable<bool> Original_CameraEnabled, 
                    global::System.Nullable<int> Original_Language, 
                    global::System.Nullable<bool> Original_SpellCheckerEnabled, 
                    global::System.Nullable<bool> Original_AutomaticDateTimeEnabled, 
                    string Original_NTPServerAddress, 
                    global::System.Nullable<int> Original_TimeZone, 
                    global::System.Nullable<bool> Original_Use24HourFormatEnabled, 
                    global::System.Nullable<int> Original_DateFormat, 
                    global::System.Nullable<int> Original_FirmwareId, 
                    global::System.Nullable<bool> Original_DeveloperOptionsEnabled, 
                    string Original_PDR_PRDMServerAddress, 
                    global::System.Nullable<int> Original_PDR_PRDMServerPollInterval, 
                    string Original_DataListURL, 
                    global::System.Nullable<int> Original_DataListRefreshInterval, 
                    global::System.Nullable<int> Original_DataListVisibleColumn1, 
                    global::System.Nullable<int> Original_DataListVisibleColumn2, 
                    global::System.Nullable<int> Original_DataListAuthorColumn, 
                    global::System.Nullable<int> Original_SliderConfiguration, 
                    global::System.Nullable<int> Original_SmartButton, 
                    global::System.Nullable<int> Original_RecordScreenText1, 
                    global::System.Nullable<int> Original_RecordScreenText2, 
                    global::System.Nullable<int> Original_RecordScreenText3, 
                    global::System.Nullable<int> Original_RecordScreenText4, 
                    global::System.Nullable<int> Original_DeleteDictations, 
                    global::System.Nullable<bool> Original_SendAfterEOLEnabled, 
                    global::System.Nullable<bool> Original_VoiceActivationEnabled, 
                    global::System.Nullable<int> Original_EditMode, 
                    global::System.Nullable<int> Original_MicrophoneSensitivity, 
                    global::System.Nullable<int> Original_MicrophoneDirectivityInHand, 
                    global::System.Nullable<int> Original_MicrophoneDirectivityOnDesk, 
                    global::System.Nullable<bool> Original_RecordNotificationBeepEnabled, 
                    global::System.Nullable<int> Original_JumpBackTime, 
                    global::System.Nullable<int> Original_AudioFormat, 
                    string Original_NetworkShare_Path, 
                    string Original_NetworkShare_Username, 
                    string Original_NetworkShare_Password, 
                    global::System.Nullable<int> Original_NetworkShare_SubfolderType, 
                    global::System.Nullable<bool> Original_EmailSendingEnabled, 
                    string Original_MobileServer1URL, 
                    string Original_MobileServer1Username, 
                    string Original_MobileServer1Password, 
                    string Original_MobileServer2URL, 
                    string Original_MobileServer2Username, 
                    string Original_MobileServer2Password, 
                    string Original_MobileServer3URL, 
                    string Original_MobileServer3Username, 
                    string Original_MobileServer3Password, 
                    string Original_MobileServer4URL, 
                    string Original_MobileServer4Username, 
                    string Original_MobileServer4Password, 
                    string Original_MobileServer5URL, 
                    string Original_MobileServer5Username, 
                    string Original_MobileServer5Password, 
                    global::System.Nullable<bool> Original_DictationHubEnabled, 
                    global::System.Nullable<bool> Original_SpeechLiveEnabled, 
                    string Original_Author1, 
                    string Original_Author2, 
                    string Original_Author3, 
                    string Original_Author4, 
                    string Original_Author5, 
                    string Original_Author6, 
                    string Original_Author7, 
                    string Original_Author8, 
                    string Original_Author9, 
                    string Original_Author10, 
                    string Original_Author11, 
                    string Original_Author12, 
                    string Original_Author13, 
                    string Original_Author14, 
                    string Original_Author15, 
                    string Original_Author16, 
                    string Original_Author17, 
                    string Original_Author18, 
                    string Original_Author19, 
                    string Original_Author20, 
                    global::System.Nullable<int> Original_DefaultAuthorIndex, 
                    string Original_Worktype1, 
                    string Original_Worktype2, 
                    string Original_Worktype3, 
                    string Original_Worktype4, 
                    string Original_Worktype5, 
                    string Original_Worktype6, 
                    string Original_Worktype7, 
                    string Original_Worktype8, 
                    string Original_Worktype9, 
                    string Original_Worktype10, 
                    string Original_Worktype11, 
                    string Original_Worktype12, 
                    string Original_Worktype13, 
                    string Original_Worktype14, 
                    string Original_Worktype15, 
                    string Original_Worktype16, 
                    string Original_Worktype17, 
                    string Original_Worktype18, 
                    string Original_Worktype19, 
                    string Original_Worktype20, 
                    global::System.Nullable<int> Original_DefaultWorktypeIndex, 
                    string Original_Category1, 
                    string Original_Category2, 
                    string Original_Category3, 
                    string Original_Category4, 
                    string Original_Category5, 
                    string Original_Category6, 
                    string Original_Category7, 
                    string Original_Category8, 
                    string Original_Category9, 
                    string Original_Category10, 
                    string Original_Category11, 
                    string Original_Category12, 
                    string Original_Category13, 
                    string Original_Category14, 
                    string Original_Category15, 
                    string Original_Category16, 
                    string Original_Category17, 
                    string Original_Category18, 
                    string Original_Category19, 
                    string Original_Category20, 
                    global::System.Nullable<int> Original_DefaultCategoryIndex, 
                    string Original_Delivery1, 
                    string Original_Delivery2, 
                    string Original_Delivery3, 
                    string Original_Delivery4, 
                    string Original_Delivery5, 
                    string Original_Delivery6, 
                    string Original_Delivery7, 
                    string Original_Delivery8, 
                    string Original_Delivery9, 
                    string Original_Delivery10, 
                    string Original_Delivery11, 
                    string Original_Delivery12, 
                    string Original_Delivery13, 
                    string Original_Delivery14, 
                    string Original_Delivery15, 
                    string Original_Delivery16, 
                    string Original_Delivery17, 
                    string Original_Delivery18, 
                    string Original_Delivery19, 
                    string Original_Delivery20, 
                    global::System.Nullable<int> Original_DefaultDeliveryIndex, 
                    global::System.Nullable<bool> Original_MandatoryAuthorEnabled, 
                    global::System.Nullable<bool> Original_MandatoryWorktypeEnabled, 
                    global::System.Nullable<bool> Original_MandatoryCategoryEnabled, 
                    global::System.Nullable<bool> Original_MandatoryBarcodeEnabled, 
                    global::System.Nullable<bool> Original_MandatoryDataListEnabled, 
                    global::System.Nullable<bool> Original_MandatoryDeliveryEnabled, 
                    global::System.Nullable<bool> Original_UseEncryption, 
                    byte[] Original_EncryptionKeyData, 
                    global::System.Nullable<int> Original_AudioQuality, 
                    global::System.Nullable<bool> Original_PushToTalkEnabled, 
                    byte[] Original_ApplicationCodeData, 
                    global::System.Nullable<int> Original_PowerSaving, 
                    global::System.Nullable<bool> Original_DictationMode, 
                    string Original_EMSURL) {
            this.Adapter.DeleteCommand.Parameters[0].Value = ((int)(Original_Id));
            if ((Original_OS_PRDMServerAddress == null)) {
                this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[2].Value = ((string)(Original_OS_PRDMServerAddress));
            }
            if ((Original_OS_PRDMServerPollInterval.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[3].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[4].Value = ((object)(Original_OS_PRDMServerPollInterval.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[3].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((Original_WLANEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[5].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[6].Value = ((object)(Original_WLANEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[5].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((Original_UserNetworksEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[7].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[8].Value = ((object)(Original_UserNetworksEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[7].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((Original_BluetoothEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[9].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[10].Value = ((object)(Original_BluetoothEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[9].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((Original_VPNEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[11].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[12].Value = ((object)(Original_VPNEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[11].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((Original_WallpaperImageId.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[13].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[14].Value = ((object)(Original_WallpaperImageId.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[13].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((Original_AutorotateScreenEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[16].Value = ((object)(Original_AutorotateScreenEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((Original_UninstallAppEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[18].Value = ((object)(Original_UninstallAppEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((Original_SmartButtonStartApp == null)) {
                this.Adapter.DeleteCommand.Parameters[19].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[19].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[20].Value = ((string)(Original_SmartButtonStartApp));
            }
            if ((Original_LocationAccessEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[21].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[22].Value = ((object)(Original_LocationAccessEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[21].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((Original_ScreenLockMode.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[23].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[24].Value = ((object)(Original_ScreenLockMode.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[23].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((Original_ScreenLockPINData == null)) {
                this.Adapter.DeleteCommand.Parameters[25].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[25].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[26].Value = ((byte[])(Original_ScreenLockPINData));
            }
            if ((Original_ScreenLockPasswordData == null)) {
                this.Adapter.DeleteCommand.Parameters[27].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[27].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[28].Value = ((byte[])(Original_ScreenLockPasswordData));
            }
            if ((Original_ShowOwnerInfoOnLockscreen.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[29].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(Original_ShowOwnerInfoOnLockscreen.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[29].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((Original_OwnerInfo == null)) {
                this.Adapter.DeleteCommand.Parameters[31].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[31].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[32].Value = ((string)(Original_OwnerInfo));
            }
            if ((Original_VisiblePasswordsEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[33].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[34].Value = ((object)(Original_VisiblePasswordsEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[33].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((Original_UnknownSourcesEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[35].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[36].Value = ((object)(Original_UnknownSourcesEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[35].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((Original_CameraEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[37].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[38].Value = ((object)(Original_CameraEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[37].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((Original_Language.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[39].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[40].Value = ((object)(Original_Language.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[39].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((Original_SpellCheckerEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[41].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[42].Value = ((object)(Original_SpellCheckerEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[41].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((Original_AutomaticDateTimeEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[43].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[44].Value = ((object)(Original_AutomaticDateTimeEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[43].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((Original_NTPServerAddress == null)) {
                this.Adapter.DeleteCommand.Parameters[45].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[45].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[46].Value = ((string)(Original_NTPServerAddress));
            }
            if ((Original_TimeZone.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[47].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[48].Value = ((object)(Original_TimeZone.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[47].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((Original_Use24HourFormatEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[49].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[50].Value = ((object)(Original_Use24HourFormatEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[49].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((Original_DateFormat.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[51].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[52].Value = ((object)(Original_DateFormat.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[51].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((Original_FirmwareId.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[53].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[54].Value = ((object)(Original_FirmwareId.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[53].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((Original_DeveloperOptionsEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[55].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[56].Value = ((object)(Original_DeveloperOptionsEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[55].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((Original_PDR_PRDMServerAddress == null)) {
                this.Adapter.DeleteCommand.Parameters[57].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[57].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[58].Value = ((string)(Original_PDR_PRDMServerAddress));
            }
            if ((Original_PDR_PRDMServerPollInterval.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[59].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[60].Value = ((object)(Original_PDR_PRDMServerPollInterval.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[59].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((Original_DataListURL == null)) {
                this.Adapter.DeleteCommand.Parameters[61].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[61].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[62].Value = ((string)(Original_DataListURL));
            }
            if ((Original_DataListRefreshInterval.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[63].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[64].Value = ((object)(Original_DataListRefreshInterval.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[63].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((Original_DataListVisibleColumn1.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[65].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[66].Value = ((object)(Original_DataListVisibleColumn1.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[65].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            if ((Original_DataListVisibleColumn2.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[67].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[68].Value = ((object)(Original_DataListVisibleColumn2.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[67].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((Original_DataListAuthorColumn.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[69].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[70].Value = ((object)(Original_DataListAuthorColumn.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[69].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((Original_SliderConfiguration.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[71].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[72].Value = ((object)(Original_SliderConfiguration.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[71].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((Original_SmartButton.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[73].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[74].Value = ((object)(Original_SmartButton.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[73].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((Original_RecordScreenText1.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[75].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[76].Value = ((object)(Original_RecordScreenText1.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[75].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((Original_RecordScreenText2.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[77].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[78].Value = ((object)(Original_RecordScreenText2.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[77].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((Original_RecordScreenText3.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[79].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[80].Value = ((object)(Original_RecordScreenText3.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[79].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((Original_RecordScreenText4.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[81].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[82].Value = ((object)(Original_RecordScreenText4.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[81].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((Original_DeleteDictations.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[83].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[84].Value = ((object)(Original_DeleteDictations.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[83].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((Original_SendAfterEOLEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[85].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[86].Value = ((object)(Original_SendAfterEOLEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[85].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((Original_VoiceActivationEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[87].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[88].Value = ((object)(Original_VoiceActivationEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[87].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((Original_EditMode.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[89].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[90].Value = ((object)(Original_EditMode.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[89].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((Original_MicrophoneSensitivity.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[91].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[92].Value = ((object)(Original_MicrophoneSensitivity.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[91].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((Original_MicrophoneDirectivityInHand.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[93].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[94].Value = ((object)(Original_MicrophoneDirectivityInHand.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[93].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((Original_MicrophoneDirectivityOnDesk.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[95].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[96].Value = ((object)(Original_MicrophoneDirectivityOnDesk.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[95].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((Original_RecordNotificationBeepEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[97].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[98].Value = ((object)(Original_RecordNotificationBeepEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[97].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((Original_JumpBackTime.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[99].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[100].Value = ((object)(Original_JumpBackTime.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[99].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((Original_AudioFormat.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[101].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[102].Value = ((object)(Original_AudioFormat.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[101].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((Original_NetworkShare_Path == null)) {
                this.Adapter.DeleteCommand.Parameters[103].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[103].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[104].Value = ((string)(Original_NetworkShare_Path));
            }
            if ((Original_NetworkShare_Username == null)) {
                this.Adapter.DeleteCommand.Parameters[105].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[105].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[106].Value = ((string)(Original_NetworkShare_Username));
            }
            if ((Original_NetworkShare_Password == null)) {
                this.Adapter.DeleteCommand.Parameters[107].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[107].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[108].Value = ((string)(Original_NetworkShare_Password));
            }
            if ((Original_NetworkShare_SubfolderType.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[109].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[110].Value = ((object)(Original_NetworkShare_SubfolderType.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[109].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((Original_EmailSendingEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[111].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[112].Value = ((object)(Original_EmailSendingEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[111].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((Original_MobileServer1URL == null)) {
                this.Adapter.DeleteCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[114].Value = ((string)(Original_MobileServer1URL));
            }
            if ((Original_MobileServer1Username == null)) {
                this.Adapter.DeleteCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[116].Value = ((string)(Original_MobileServer1Username));
            }
            if ((Original_MobileServer1Password == null)) {
                this.Adapter.DeleteCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[118].Value = ((string)(Original_MobileServer1Password));
            }
            if ((Original_MobileServer2URL == null)) {
                this.Adapter.DeleteCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[120].Value = ((string)(Original_MobileServer2URL));
            }
            if ((Original_MobileServer2Username == null)) {
                this.Adapter.DeleteCommand.Parameters[121].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[121].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[122].Value = ((string)(Original_MobileServer2Username));
            }
            if ((Original_MobileServer2Password == null)) {
                this.Adapter.DeleteCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[124].Value = ((string)(Original_MobileServer2Password));
            }
            if ((Original_MobileServer3URL == null)) {
                this.Adapter.DeleteCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[126].Value = ((string)(Original_MobileServer3URL));
            }
            if ((Original_MobileServer3Username == null)) {
                this.Adapter.DeleteCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[128].Value = ((string)(Original_MobileServer3Username));
            }
            if ((Original_MobileServer3Password == null)) {
                this.Adapter.DeleteCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[130].Value = ((string)(Original_MobileServer3Password));
            }
            if ((Original_MobileServer4URL == null)) {
                this.Adapter.DeleteCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[132].Value = ((string)(Original_MobileServer4URL));
            }
            if ((Original_MobileServer4Username == null)) {
                this.Adapter.DeleteCommand.Parameters[133].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[134].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[133].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[134].Value = ((string)(Original_MobileServer4Username));
            }
            if ((Original_MobileServer4Password == null)) {
                this.Adapter.DeleteCommand.Parameters[135].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[136].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[135].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[136].Value = ((string)(Original_MobileServer4Password));
            }
            if ((Original_MobileServer5URL == null)) {
                this.Adapter.DeleteCommand.Parameters[137].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[137].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[138].Value = ((string)(Original_MobileServer5URL));
            }
            if ((Original_MobileServer5Username == null)) {
                this.Adapter.DeleteCommand.Parameters[139].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[140].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[139].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[140].Value = ((string)(Original_MobileServer5Username));
            }
            if ((Original_MobileServer5Password == null)) {
                this.Adapter.DeleteCommand.Parameters[141].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[141].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[142].Value = ((string)(Original_MobileServer5Password));
            }
            if ((Original_DictationHubEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[143].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[144].Value = ((object)(Original_DictationHubEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[143].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[144].Value = global::System.DBNull.Value;
            }
            if ((Original_SpeechLiveEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[146].Value = ((object)(Original_SpeechLiveEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            if ((Original_Author1 == null)) {
                this.Adapter.DeleteCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[148].Value = ((string)(Original_Author1));
            }
            if ((Original_Author2 == null)) {
                this.Adapter.DeleteCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[150].Value = ((string)(Original_Author2));
            }
            if ((Original_Author3 == null)) {
                this.Adapter.DeleteCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[152].Value = ((string)(Original_Author3));
            }
            if ((Original_Author4 == null)) {
                this.Adapter.DeleteCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[154].Value = ((string)(Original_Author4));
            }
            if ((Original_Author5 == null)) {
                this.Adapter.DeleteCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[156].Value = ((string)(Original_Author5));
            }
            if ((Original_Author6 == null)) {
                this.Adapter.DeleteCommand.Parameters[157].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[157].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[158].Value = ((string)(Original_Author6));
            }
            if ((Original_Author7 == null)) {
                this.Adapter.DeleteCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[160].Value = ((string)(Original_Author7));
            }
            if ((Original_Author8 == null)) {
                this.Adapter.DeleteCommand.Parameters[161].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[161].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[162].Value = ((string)(Original_Author8));
            }
            if ((Original_Author9 == null)) {
                this.Adapter.DeleteCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[164].Value = ((string)(Original_Author9));
            }
            if ((Original_Author10 == null)) {
                this.Adapter.DeleteCommand.Parameters[165].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[166].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[165].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[166].Value = ((string)(Original_Author10));
            }
            if ((Original_Author11 == null)) {
                this.Adapter.DeleteCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[168].Value = ((string)(Original_Author11));
            }
            if ((Original_Author12 == null)) {
                this.Adapter.DeleteCommand.Parameters[169].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[170].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[169].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[170].Value = ((string)(Original_Author12));
            }
            if ((Original_Author13 == null)) {
                this.Adapter.DeleteCommand.Parameters[171].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[172].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[171].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[172].Value = ((string)(Original_Author13));
            }
            if ((Original_Author14 == null)) {
                this.Adapter.DeleteCommand.Parameters[173].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[174].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[173].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[174].Value = ((string)(Original_Author14));
            }
            if ((Original_Author15 == null)) {
                this.Adapter.DeleteCommand.Parameters[175].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[176].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[175].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[176].Value = ((string)(Original_Author15));
            }
            if ((Original_Author16 == null)) {
                this.Adapter.DeleteCommand.Parameters[177].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[178].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[177].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[178].Value = ((string)(Original_Author16));
            }
            if ((Original_Author17 == null)) {
                this.Adapter.DeleteCommand.Parameters[179].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[180].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[179].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[180].Value = ((string)(Original_Author17));
            }
            if ((Original_Author18 == null)) {
                this.Adapter.DeleteCommand.Parameters[181].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[182].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[181].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[182].Value = ((string)(Original_Author18));
            }
            if ((Original_Author19 == null)) {
                this.Adapter.DeleteCommand.Parameters[183].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[184].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[183].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[184].Value = ((string)(Original_Author19));
            }
            if ((Original_Author20 == null)) {
                this.Adapter.DeleteCommand.Parameters[185].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[186].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[185].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[186].Value = ((string)(Original_Author20));
            }
            if ((Original_DefaultAuthorIndex.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[187].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[188].Value = ((object)(Original_DefaultAuthorIndex.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[187].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[188].Value = global::System.DBNull.Value;
            }
            if ((Original_Worktype1 == null)) {
                this.Adapter.DeleteCommand.Parameters[189].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[190].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[189].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[190].Value = ((string)(Original_Worktype1));
            }
            if ((Original_Worktype2 == null)) {
                this.Adapter.DeleteCommand.Parameters[191].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[192].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[191].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[192].Value = ((string)(Original_Worktype2));
            }
            if ((Original_Worktype3 == null)) {
                this.Adapter.DeleteCommand.Parameters[193].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[194].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[193].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[194].Value = ((string)(Original_Worktype3));
            }
            if ((Original_Worktype4 == null)) {
                this.Adapter.DeleteCommand.Parameters[195].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[196].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[195].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[196].Value = ((string)(Original_Worktype4));
            }
            if ((Original_Worktype5 == null)) {
                this.Adapter.DeleteCommand.Parameters[197].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[198].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[197].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[198].Value = ((string)(Original_Worktype5));
            }
            if ((Original_Worktype6 == null)) {
                this.Adapter.DeleteCommand.Parameters[199].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[200].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[199].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[200].Value = ((string)(Original_Worktype6));
            }
            if ((Original_Worktype7 == null)) {
                this.Adapter.DeleteCommand.Parameters[201].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[202].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[201].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[202].Value = ((string)(Original_Worktype7));
            }
            if ((Original_Worktype8 == null)) {
                this.Adapter.DeleteCommand.Parameters[203].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[204].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[203].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[204].Value = ((string)(Original_Worktype8));
            }
            if ((Original_Worktype9 == null)) {
                this.Adapter.DeleteCommand.Parameters[205].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[206].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[205].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[206].Value = ((string)(Original_Worktype9));
            }
            if ((Original_Worktype10 == null)) {
                this.Adapter.DeleteCommand.Parameters[207].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[208].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[207].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[208].Value = ((string)(Original_Worktype10));
            }
            if ((Original_Worktype11 == null)) {
                this.Adapter.DeleteCommand.Parameters[209].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[210].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[209].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[210].Value = ((string)(Original_Worktype11));
            }
            if ((Original_Worktype12 == null)) {
                this.Adapter.DeleteCommand.Parameters[211].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[212].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[211].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[212].Value = ((string)(Original_Worktype12));
            }
            if ((Original_Worktype13 == null)) {
                this.Adapter.DeleteCommand.Parameters[213].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[214].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[213].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[214].Value = ((string)(Original_Worktype13));
            }
            if ((Original_Worktype14 == null)) {
                this.Adapter.DeleteCommand.Parameters[215].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[216].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[215].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[216].Value = ((string)(Original_Worktype14));
            }
            if ((Original_Worktype15 == null)) {
                this.Adapter.DeleteCommand.Parameters[217].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[218].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[217].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[218].Value = ((string)(Original_Worktype15));
            }
            if ((Original_Worktype16 == null)) {
                this.Adapter.DeleteCommand.Parameters[219].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[220].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[219].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[220].Value = ((string)(Original_Worktype16));
            }
            if ((Original_Worktype17 == null)) {
                this.Adapter.DeleteCommand.Parameters[221].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[222].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[221].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[222].Value = ((string)(Original_Worktype17));
            }
            if ((Original_Worktype18 == null)) {
                this.Adapter.DeleteCommand.Parameters[223].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[224].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[223].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[224].Value = ((string)(Original_Worktype18));
            }
            if ((Original_Worktype19 == null)) {
                this.Adapter.DeleteCommand.Parameters[225].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[226].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[225].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[226].Value = ((string)(Original_Worktype19));
            }
            if ((Original_Worktype20 == null)) {
                this.Adapter.DeleteCommand.Parameters[227].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[228].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[227].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[228].Value = ((string)(Original_Worktype20));
            }
            if ((Original_DefaultWorktypeIndex.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[229].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[230].Value = ((object)(Original_DefaultWorktypeIndex.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[229].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[230].Value = global::System.DBNull.Value;
            }
            if ((Original_Category1 == null)) {
                this.Adapter.DeleteCommand.Parameters[231].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[232].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[231].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[232].Value = ((string)(Original_Category1));
            }
            if ((Original_Category2 == null)) {
                this.Adapter.DeleteCommand.Parameters[233].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[234].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[233].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[234].Value = ((string)(Original_Category2));
            }
            if ((Original_Category3 == null)) {
                this.Adapter.DeleteCommand.Parameters[235].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[236].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[235].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[236].Value = ((string)(Original_Category3));
            }
            if ((Original_Category4 == null)) {
                this.Adapter.DeleteCommand.Parameters[237].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[238].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[237].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[238].Value = ((string)(Original_Category4));
            }
            if ((Original_Category5 == null)) {
                this.Adapter.DeleteCommand.Parameters[239].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[240].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[239].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[240].Value = ((string)(Original_Category5));
            }
            if ((Original_Category6 == null)) {
                this.Adapter.DeleteCommand.Parameters[241].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[242].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[241].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[242].Value = ((string)(Original_Category6));
            }
            if ((Original_Category7 == null)) {
                this.Adapter.DeleteCommand.Parameters[243].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[244].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[243].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[244].Value = ((string)(Original_Category7));
            }
            if ((Original_Category8 == null)) {
                this.Adapter.DeleteCommand.Parameters[245].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[246].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[245].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[246].Value = ((string)(Original_Category8));
            }
            if ((Original_Category9 == null)) {
                this.Adapter.DeleteCommand.Parameters[247].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[248].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[247].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[248].Value = ((string)(Original_Category9));
            }
            if ((Original_Category10 == null)) {
                this.Adapter.DeleteCommand.Parameters[249].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[250].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[249].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[250].Value = ((string)(Original_Category10));
            }
            if ((Original_Category11 == null)) {
                this.Adapter.DeleteCommand.Parameters[251].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[252].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[251].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[252].Value = ((string)(Original_Category11));
            }
            if ((Original_Category12 == null)) {
                this.Adapter.DeleteCommand.Parameters[253].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[254].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[253].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[254].Value = ((string)(Original_Category12));
            }
            if ((Original_Category13 == null)) {
                this.Adapter.DeleteCommand.Parameters[255].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[256].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[255].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[256].Value = ((string)(Original_Category13));
            }
            if ((Original_Category14 == null)) {
                this.Adapter.DeleteCommand.Parameters[257].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[258].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[257].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[258].Value = ((string)(Original_Category14));
            }
            if ((Original_Category15 == null)) {
                this.Adapter.DeleteCommand.Parameters[259].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[260].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[259].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[260].Value = ((string)(Original_Category15));
            }
            if ((Original_Category16 == null)) {
                this.Adapter.DeleteCommand.Parameters[261].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[262].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[261].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[262].Value = ((string)(Original_Category16));
            }
            if ((Original_Category17 == null)) {
                this.Adapter.DeleteCommand.Parameters[263].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[264].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[263].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[264].Value = ((string)(Original_Category17));
            }
            if ((Original_Category18 == null)) {
                this.Adapter.DeleteCommand.Parameters[265].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[266].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[265].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[266].Value = ((string)(Original_Category18));
            }
            if ((Original_Category19 == null)) {
                this.Adapter.DeleteCommand.Parameters[267].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[268].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[267].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[268].Value = ((string)(Original_Category19));
            }
            if ((Original_Category20 == null)) {
                this.Adapter.DeleteCommand.Parameters[269].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[270].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[269].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[270].Value = ((string)(Original_Category20));
            }
            if ((Original_DefaultCategoryIndex.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[271].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[272].Value = ((object)(Original_DefaultCategoryIndex.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[271].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[272].Value = global::System.DBNull.Value;
            }
            if ((Original_Delivery1 == null)) {
                this.Adapter.DeleteCommand.Parameters[273].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[274].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[273].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[274].Value = ((string)(Original_Delivery1));
            }
            if ((Original_Delivery2 == null)) {
                this.Adapter.DeleteCommand.Parameters[275].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[276].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[275].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[276].Value = ((string)(Original_Delivery2));
            }
            if ((Original_Delivery3 == null)) {
                this.Adapter.DeleteCommand.Parameters[277].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[278].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[277].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[278].Value = ((string)(Original_Delivery3));
            }
            if ((Original_Delivery4 == null)) {
                this.Adapter.DeleteCommand.Parameters[279].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[280].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[279].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[280].Value = ((string)(Original_Delivery4));
            }
            if ((Original_Delivery5 == null)) {
                this.Adapter.DeleteCommand.Parameters[281].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[282].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[281].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[282].Value = ((string)(Original_Delivery5));
            }
            if ((Original_Delivery6 == null)) {
                this.Adapter.DeleteCommand.Parameters[283].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[284].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[283].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[284].Value = ((string)(Original_Delivery6));
            }
            if ((Original_Delivery7 == null)) {
                this.Adapter.DeleteCommand.Parameters[285].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[286].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[285].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[286].Value = ((string)(Original_Delivery7));
            }
            if ((Original_Delivery8 == null)) {
                this.Adapter.DeleteCommand.Parameters[287].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[288].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[287].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[288].Value = ((string)(Original_Delivery8));
            }
            if ((Original_Delivery9 == null)) {
                this.Adapter.DeleteCommand.Parameters[289].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[290].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[289].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[290].Value = ((string)(Original_Delivery9));
            }
            if ((Original_Delivery10 == null)) {
                this.Adapter.DeleteCommand.Parameters[291].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[292].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[291].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[292].Value = ((string)(Original_Delivery10));
            }
            if ((Original_Delivery11 == null)) {
                this.Adapter.DeleteCommand.Parameters[293].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[294].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[293].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[294].Value = ((string)(Original_Delivery11));
            }
            if ((Original_Delivery12 == null)) {
                this.Adapter.DeleteCommand.Parameters[295].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[296].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[295].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[296].Value = ((string)(Original_Delivery12));
            }
            if ((Original_Delivery13 == null)) {
                this.Adapter.DeleteCommand.Parameters[297].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[298].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[297].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[298].Value = ((string)(Original_Delivery13));
            }
            if ((Original_Delivery14 == null)) {
                this.Adapter.DeleteCommand.Parameters[299].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[300].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[299].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[300].Value = ((string)(Original_Delivery14));
            }
            if ((Original_Delivery15 == null)) {
                this.Adapter.DeleteCommand.Parameters[301].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[302].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[301].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[302].Value = ((string)(Original_Delivery15));
            }
            if ((Original_Delivery16 == null)) {
                this.Adapter.DeleteCommand.Parameters[303].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[304].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[303].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[304].Value = ((string)(Original_Delivery16));
            }
            if ((Original_Delivery17 == null)) {
                this.Adapter.DeleteCommand.Parameters[305].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[306].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[305].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[306].Value = ((string)(Original_Delivery17));
            }
            if ((Original_Delivery18 == null)) {
                this.Adapter.DeleteCommand.Parameters[307].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[308].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[307].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[308].Value = ((string)(Original_Delivery18));
            }
            if ((Original_Delivery19 == null)) {
                this.Adapter.DeleteCommand.Parameters[309].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[310].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[309].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[310].Value = ((string)(Original_Delivery19));
            }
            if ((Original_Delivery20 == null)) {
                this.Adapter.DeleteCommand.Parameters[311].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[312].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[311].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[312].Value = ((string)(Original_Delivery20));
            }
            if ((Original_DefaultDeliveryIndex.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[313].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[314].Value = ((object)(Original_DefaultDeliveryIndex.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[313].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[314].Value = global::System.DBNull.Value;
            }
            if ((Original_MandatoryAuthorEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[315].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[316].Value = ((object)(Original_MandatoryAuthorEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[315].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[316].Value = global::System.DBNull.Value;
            }
            if ((Original_MandatoryWorktypeEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[317].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[318].Value = ((object)(Original_MandatoryWorktypeEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[317].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[318].Value = global::System.DBNull.Value;
            }
            if ((Original_MandatoryCategoryEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[319].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[320].Value = ((object)(Original_MandatoryCategoryEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[319].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[320].Value = global::System.DBNull.Value;
            }
            if ((Original_MandatoryBarcodeEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[321].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[322].Value = ((object)(Original_MandatoryBarcodeEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[321].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[322].Value = global::System.DBNull.Value;
            }
            if ((Original_MandatoryDataListEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[323].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[324].Value = ((object)(Original_MandatoryDataListEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[323].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[324].Value = global::System.DBNull.Value;
            }
            if ((Original_MandatoryDeliveryEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[325].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[326].Value = ((object)(Original_MandatoryDeliveryEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[325].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[326].Value = global::System.DBNull.Value;
            }
            if ((Original_UseEncryption.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[327].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[328].Value = ((object)(Original_UseEncryption.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[327].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[328].Value = global::System.DBNull.Value;
            }
            if ((Original_EncryptionKeyData == null)) {
                this.Adapter.DeleteCommand.Parameters[329].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[330].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[329].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[330].Value = ((byte[])(Original_EncryptionKeyData));
            }
            if ((Original_AudioQuality.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[331].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[332].Value = ((object)(Original_AudioQuality.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[331].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[332].Value = global::System.DBNull.Value;
            }
            if ((Original_PushToTalkEnabled.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[333].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[334].Value = ((object)(Original_PushToTalkEnabled.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[333].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[334].Value = global::System.DBNull.Value;
            }
            if ((Original_ApplicationCodeData == null)) {
                this.Adapter.DeleteCommand.Parameters[335].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[336].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[335].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[336].Value = ((byte[])(Original_ApplicationCodeData));
            }
            if ((Original_PowerSaving.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[337].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[338].Value = ((object)(Original_PowerSaving.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[337].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[338].Value = global::System.DBNull.Value;
            }
            if ((Original_DictationMode.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[339].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[340].Value = ((object)(Original_DictationMode.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[339].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[340].Value = global::System.DBNull.Value;
            }
            if ((Original_EMSURL == null)) {
                this.Adapter.DeleteCommand.Parameters[341].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[342].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[341].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[342].Value = ((string)(Original_EMSURL));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
#pragma warning restore 1591
