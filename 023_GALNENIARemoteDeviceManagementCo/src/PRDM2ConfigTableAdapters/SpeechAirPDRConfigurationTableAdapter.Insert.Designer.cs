namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class SpeechAirPDRConfigurationTableAdapter {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(
            int Id, 
            string OS_PRDMServerAddress, 
            global::System.Nullable<int> OS_PRDMServerPollInterval, 
            global::System.Nullable<bool> WLANEnabled, 
            global::System.Nullable<bool> UserNetworksEnabled, 
            global::System.Nullable<bool> BluetoothEnabled, 
            global::System.Nullable<bool> VPNEnabled, 
            global::System.Nullable<int> WallpaperImageId, 
            global::System.Nullable<bool> AutorotateScreenEnabled, 
            global::System.Nullable<bool> UninstallAppEnabled, 
            string SmartButtonStartApp, 
            global::System.Nullable<bool> LocationAccessEnabled, 
            global::System.Nullable<int> ScreenLockMode, 
            byte[] ScreenLockPINData, 
            byte[] ScreenLockPasswordData, 
            global::System.Nullable<bool> ShowOwnerInfoOnLockscreen, 
            string OwnerInfo, 
            global::System.Nullable<bool> VisiblePasswordsEnabled, 
            global::System.Nullable<bool> UnknownSourcesEnabled, 
            global::System.Nullable<bool> CameraEnabled, 
            global::System.Nullable<int> Language, 
            global::System.Nullable<bool> SpellCheckerEnabled, 
            global::System.Nullable<bool> AutomaticDateTimeEnabled, 
            string NTPServerAddress, 
            global::System.Nullable<int> TimeZone, 
            global::System.Nullable<bool> Use24HourFormatEnabled, 
            global::System.Nullable<int> DateFormat, 
            global::System.Nullable<int> FirmwareId, 
            global::System.Nullable<bool> DeveloperOptionsEnabled, 
            string PDR_PRDMServerAddress, 
            global::System.Nullable<int> PDR_PRDMServerPollInterval, 
            string DataListURL, 
            global::System.Nullable<int> DataListRefreshInterval, 
            global::System.Nullable<int> DataListVisibleColumn1, 
            global::System.Nullable<int> DataListVisibleColumn2, 
            global::System.Nullable<int> DataListAuthorColumn, 
            global::System.Nullable<int> SliderConfiguration, 
            global::System.Nullable<int> SmartButton, 
            global::System.Nullable<int> RecordScreenText1, 
            global::System.Nullable<int> RecordScreenText2, 
            global::System.Nullable<int> RecordScreenText3, 
            global::System.Nullable<int> RecordScreenText4, 
            global::System.Nullable<int> DeleteDictations, 
            global::System.Nullable<bool> SendAfterEOLEnabled, 
            global::System.Nullable<bool> VoiceActivationEnabled, 
            global::System.Nullable<int> EditMode, 
            global::System.Nullable<int> MicrophoneSensitivity, 
            global::System.Nullable<int> MicrophoneDirectivityInHand, 
            global::System.Nullable<int> MicrophoneDirectivityOnDesk, 
            global::System.Nullable<bool> RecordNotificationBeepEnabled, 
            global::System.Nullable<int> JumpBackTime, 
            global::System.Nullable<int> AudioFormat, 
            string NetworkShare_Path, 
            string NetworkShare_Username, 
            string NetworkShare_Password, 
            global::System.Nullable<int> NetworkShare_SubfolderType, 
            global::System.Nullable<bool> EmailSendingEnabled, 
            string MobileServer1URL, 
            string MobileServer1Username, 
            string MobileServer1Password, 
            string MobileServer2URL, 
            string MobileServer2Username, 
            string MobileServer2Password, 
            string MobileServer3URL, 
            string MobileServer3Username, 
            string MobileServer3Password, 
            string MobileServer4URL, 
            string MobileServer4Username, 
            string MobileServer4Password, 
            string MobileServer5URL, 
            string MobileServer5Username, 
            string MobileServer5Password, 
            global::System.Nullable<bool> DictationHubEnabled, 
            global::System.Nullable<bool> SpeechLiveEnabled, 
            string Author1, 
            string Author2, 
            string Author3, 
            string Author4, 
            string Author5, 
            string Author6, 
            string Author7, 
            string Author8, 
            string Author9, 
            string Author10, 
            string Author11, 
            string Author12, 
            string Author13, 
            string Author14, 
            string Author15, 
            string Author16, 
            string Author17, 
            string Author18, 
            string Author19, 
            string Author20, 
            global::System.Nullable<int> DefaultAuthorIndex, 
            string Worktype1, 
            string Worktype2, 
            string Worktype3, 
            string Worktype4, 
            string Worktype5, 
            string Worktype6, 
            string Worktype7, 
            string Worktype8, 
            string Worktype9, 
            string Worktype10, 
            string Worktype11, 
            string Worktype12, 
            string Worktype13, 
            string Worktype14, 
            string Worktype15, 
            string Worktype16, 
            string Worktype17, 
            string Worktype18, 
            string Worktype19, 
            string Worktype20, 
            global::System.Nullable<int> DefaultWorktypeIndex, 
            string Category1, 
            string Category2, 
            string Category3, 
            string Category4, 
            string Category5, 
            string Category6, 
            string Category7, 
            string Category8, 
            string Category9, 
            string Category10, 
            string Category11, 
            string Category12, 
            string Category13, 
            string Category14, 
            string Category15, 
            string Category16, 
            string Category17, 
            string Category18, 
            string Category19, 
            string Category20, 
            global::System.Nullable<int> DefaultCategoryIndex, 
            string Delivery1, 
            string Delivery2, 
            string Delivery3, 
            string Delivery4, 
            string Delivery5, 
            string Delivery6, 
            string Delivery7, 
            string Delivery8, 
            string Delivery9, 
            string Delivery10, 
            string Delivery11, 
            string Delivery12, 
            string Delivery13, 
            string Delivery14, 
            string Delivery15, 
            string Delivery16, 
            string Delivery17, 
            string Delivery18, 
            string Delivery19, 
            string Delivery20, 
            global::System.Nullable<int> DefaultDeliveryIndex, 
            global::System.Nullable<bool> MandatoryAuthorEnabled, 
            global::System.Nullable<bool> MandatoryWorktypeEnabled, 
            global::System.Nullable<bool> MandatoryCategoryEnabled, 
            global::System.Nullable<bool> MandatoryBarcodeEnabled, 
            global::System.Nullable<bool> MandatoryDataListEnabled, 
            global::System.Nullable<bool> MandatoryDeliveryEnabled, 
            global::System.Nullable<bool> UseEncryption, 
            byte[] EncryptionKeyData, 
            global::System.Nullable<int> AudioQuality, 
            global::System.Nullable<bool> PushToTalkEnabled, 
            byte[] ApplicationCodeData, 
            global::System.Nullable<int> PowerSaving, 
            global::System.Nullable<bool> DictationMode, 
            string EMSURL) {
            this.Adapter.InsertCommand.Parameters[0].Value = ((int)(Id));
            if ((OS_PRDMServerAddress == null)) {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(OS_PRDMServerAddress));
            }
            if ((OS_PRDMServerPollInterval.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((int)(OS_PRDMServerPollInterval.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((WLANEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((bool)(WLANEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((UserNetworksEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((bool)(UserNetworksEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((BluetoothEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((bool)(BluetoothEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((VPNEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((bool)(VPNEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((WallpaperImageId.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((int)(WallpaperImageId.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((AutorotateScreenEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((bool)(AutorotateScreenEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((UninstallAppEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((bool)(UninstallAppEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((SmartButtonStartApp == null)) {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = ((string)(SmartButtonStartApp));
            }
            if ((LocationAccessEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((bool)(LocationAccessEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((ScreenLockMode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((int)(ScreenLockMode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((ScreenLockPINData == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((byte[])(ScreenLockPINData));
            }
            if ((ScreenLockPasswordData == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((byte[])(ScreenLockPasswordData));
            }
            if ((ShowOwnerInfoOnLockscreen.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((bool)(ShowOwnerInfoOnLockscreen.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((OwnerInfo == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(OwnerInfo));
            }
            if ((VisiblePasswordsEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((bool)(VisiblePasswordsEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((UnknownSourcesEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((bool)(UnknownSourcesEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((CameraEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((bool)(CameraEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((Language.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((int)(Language.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((SpellCheckerEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((bool)(SpellCheckerEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((AutomaticDateTimeEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((bool)(AutomaticDateTimeEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((NTPServerAddress == null)) {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = ((string)(NTPServerAddress));
            }
            if ((TimeZone.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((int)(TimeZone.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((Use24HourFormatEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((bool)(Use24HourFormatEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((DateFormat.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((int)(DateFormat.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((FirmwareId.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((int)(FirmwareId.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((DeveloperOptionsEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((bool)(DeveloperOptionsEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((PDR_PRDMServerAddress == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(PDR_PRDMServerAddress));
            }
            if ((PDR_PRDMServerPollInterval.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((int)(PDR_PRDMServerPollInterval.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((DataListURL == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(DataListURL));
            }
            if ((DataListRefreshInterval.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((int)(DataListRefreshInterval.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((DataListVisibleColumn1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((int)(DataListVisibleColumn1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((DataListVisibleColumn2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((int)(DataListVisibleColumn2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((DataListAuthorColumn.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((int)(DataListAuthorColumn.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((SliderConfiguration.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((int)(SliderConfiguration.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((SmartButton.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((int)(SmartButton.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((RecordScreenText1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((int)(RecordScreenText1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((RecordScreenText2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((int)(RecordScreenText2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((RecordScreenText3.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((int)(RecordScreenText3.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((RecordScreenText4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((int)(RecordScreenText4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((DeleteDictations.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((int)(DeleteDictations.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((SendAfterEOLEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((bool)(SendAfterEOLEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((VoiceActivationEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((bool)(VoiceActivationEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((EditMode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((int)(EditMode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((MicrophoneSensitivity.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((int)(MicrophoneSensitivity.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((MicrophoneDirectivityInHand.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((int)(MicrophoneDirectivityInHand.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((MicrophoneDirectivityOnDesk.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((int)(MicrophoneDirectivityOnDesk.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((RecordNotificationBeepEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((bool)(RecordNotificationBeepEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((JumpBackTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((int)(JumpBackTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((AudioFormat.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((int)(AudioFormat.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((NetworkShare_Path == null)) {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = ((string)(NetworkShare_Path));
            }
            if ((NetworkShare_Username == null)) {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = ((string)(NetworkShare_Username));
            }
            if ((NetworkShare_Password == null)) {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = ((string)(NetworkShare_Password));
            }
            if ((NetworkShare_SubfolderType.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((int)(NetworkShare_SubfolderType.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((EmailSendingEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((bool)(EmailSendingEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((MobileServer1URL == null)) {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = ((string)(MobileServer1URL));
            }
            if ((MobileServer1Username == null)) {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = ((string)(MobileServer1Username));
            }
            if ((MobileServer1Password == null)) {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = ((string)(MobileServer1Password));
            }
            if ((MobileServer2URL == null)) {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = ((string)(MobileServer2URL));
            }
            if ((MobileServer2Username == null)) {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = ((string)(MobileServer2Username));
            }
            if ((MobileServer2Password == null)) {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = ((string)(MobileServer2Password));
            }
            if ((MobileServer3URL == null)) {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = ((string)(MobileServer3URL));
            }
            if ((MobileServer3Username == null)) {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = ((string)(MobileServer3Username));
            }
            if ((MobileServer3Password == null)) {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = ((string)(MobileServer3Password));
            }
            if ((MobileServer4URL == null)) {
                this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = ((string)(MobileServer4URL));
            }
            if ((MobileServer4Username == null)) {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = ((string)(MobileServer4Username));
            }
            if ((MobileServer4Password == null)) {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = ((string)(MobileServer4Password));
            }
            if ((MobileServer5URL == null)) {
                this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = ((string)(MobileServer5URL));
            }
            if ((MobileServer5Username == null)) {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = ((string)(MobileServer5Username));
            }
            if ((MobileServer5Password == null)) {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = ((string)(MobileServer5Password));
            }
            if ((DictationHubEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[72].Value = ((bool)(DictationHubEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((SpeechLiveEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[73].Value = ((bool)(SpeechLiveEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((Author1 == null)) {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = ((string)(Author1));
            }
            if ((Author2 == null)) {
                this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = ((string)(Author2));
            }
            if ((Author3 == null)) {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = ((string)(Author3));
            }
            if ((Author4 == null)) {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = ((string)(Author4));
            }
            if ((Author5 == null)) {
                this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = ((string)(Author5));
            }
            if ((Author6 == null)) {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = ((string)(Author6));
            }
            if ((Author7 == null)) {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = ((string)(Author7));
            }
            if ((Author8 == null)) {
                this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = ((string)(Author8));
            }
            if ((Author9 == null)) {
                this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = ((string)(Author9));
            }
            if ((Author10 == null)) {
                this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = ((string)(Author10));
            }
            if ((Author11 == null)) {
                this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = ((string)(Author11));
            }
            if ((Author12 == null)) {
                this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = ((string)(Author12));
            }
            if ((Author13 == null)) {
                this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = ((string)(Author13));
            }
            if ((Author14 == null)) {
                this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = ((string)(Author14));
            }
            if ((Author15 == null)) {
                this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = ((string)(Author15));
            }
            if ((Author16 == null)) {
                this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = ((string)(Author16));
            }
            if ((Author17 == null)) {
                this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = ((string)(Author17));
            }
            if ((Author18 == null)) {
                this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = ((string)(Author18));
            }
            if ((Author19 == null)) {
                this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[92].Value = ((string)(Author19));
            }
            if ((Author20 == null)) {
                this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = ((string)(Author20));
            }
            if ((DefaultAuthorIndex.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((int)(DefaultAuthorIndex.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((Worktype1 == null)) {
                this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = ((string)(Worktype1));
            }
            if ((Worktype2 == null)) {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = ((string)(Worktype2));
            }
            if ((Worktype3 == null)) {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = ((string)(Worktype3));
            }
            if ((Worktype4 == null)) {
                this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[98].Value = ((string)(Worktype4));
            }
            if ((Worktype5 == null)) {
                this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = ((string)(Worktype5));
            }
            if ((Worktype6 == null)) {
                this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = ((string)(Worktype6));
            }
            if ((Worktype7 == null)) {
                this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = ((string)(Worktype7));
            }
            if ((Worktype8 == null)) {
                this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = ((string)(Worktype8));
            }
            if ((Worktype9 == null)) {
                this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = ((string)(Worktype9));
            }
            if ((Worktype10 == null)) {
                this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[104].Value = ((string)(Worktype10));
            }
            if ((Worktype11 == null)) {
                this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[105].Value = ((string)(Worktype11));
            }
            if ((Worktype12 == null)) {
                this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[106].Value = ((string)(Worktype12));
            }
            if ((Worktype13 == null)) {
                this.Adapter.InsertCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[107].Value = ((string)(Worktype13));
            }
            if ((Worktype14 == null)) {
                this.Adapter.InsertCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[108].Value = ((string)(Worktype14));
            }
            if ((Worktype15 == null)) {
                this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[109].Value = ((string)(Worktype15));
            }
            if ((Worktype16 == null)) {
                this.Adapter.InsertCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[110].Value = ((string)(Worktype16));
            }
            if ((Worktype17 == null)) {
                this.Adapter.InsertCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[111].Value = ((string)(Worktype17));
            }
            if ((Worktype18 == null)) {
                this.Adapter.InsertCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[112].Value = ((string)(Worktype18));
            }
            if ((Worktype19 == null)) {
                this.Adapter.InsertCommand.Parameters[113].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[113].Value = ((string)(Worktype19));
            }
            if ((Worktype20 == null)) {
                this.Adapter.InsertCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[114].Value = ((string)(Worktype20));
            }
            if ((DefaultWorktypeIndex.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[115].Value = ((int)(DefaultWorktypeIndex.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[115].Value = global::System.DBNull.Value;
            }
            if ((Category1 == null)) {
                this.Adapter.InsertCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[116].Value = ((string)(Category1));
            }
            if ((Category2 == null)) {
                this.Adapter.InsertCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[117].Value = ((string)(Category2));
            }
            if ((Category3 == null)) {
                this.Adapter.InsertCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[118].Value = ((string)(Category3));
            }
            if ((Category4 == null)) {
                this.Adapter.InsertCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[119].Value = ((string)(Category4));
            }
            if ((Category5 == null)) {
                this.Adapter.InsertCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[120].Value = ((string)(Category5));
            }
            if ((Category6 == null)) {
                this.Adapter.InsertCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[121].Value = ((string)(Category6));
            }
            if ((Category7 == null)) {
                this.Adapter.InsertCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[122].Value = ((string)(Category7));
            }
            if ((Category8 == null)) {
                this.Adapter.InsertCommand.Parameters[123].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[123].Value = ((string)(Category8));
            }
            if ((Category9 == null)) {
                this.Adapter.InsertCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[124].Value = ((string)(Category9));
            }
            if ((Category10 == null)) {
                this.Adapter.InsertCommand.Parameters[125].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[125].Value = ((string)(Category10));
            }
            if ((Category11 == null)) {
                this.Adapter.InsertCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[126].Value = ((string)(Category11));
            }
            if ((Category12 == null)) {
                this.Adapter.InsertCommand.Parameters[127].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[127].Value = ((string)(Category12));
            }
            if ((Category13 == null)) {
                this.Adapter.InsertCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[128].Value = ((string)(Category13));
            }
            if ((Category14 == null)) {
                this.Adapter.InsertCommand.Parameters[129].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[129].Value = ((string)(Category14));
            }
            if ((Category15 == null)) {
                this.Adapter.InsertCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[130].Value = ((string)(Category15));
            }
            if ((Category16 == null)) {
                this.Adapter.InsertCommand.Parameters[131].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[131].Value = ((string)(Category16));
            }
            if ((Category17 == null)) {
                this.Adapter.InsertCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[132].Value = ((string)(Category17));
            }
            if ((Category18 == null)) {
                this.Adapter.InsertCommand.Parameters[133].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[133].Value = ((string)(Category18));
            }
            if ((Category19 == null)) {
                this.Adapter.InsertCommand.Parameters[134].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[134].Value = ((string)(Category19));
            }
            if ((Category20 == null)) {
                this.Adapter.InsertCommand.Parameters[135].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[135].Value = ((string)(Category20));
            }
            if ((DefaultCategoryIndex.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[136].Value = ((int)(DefaultCategoryIndex.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[136].Value = global::System.DBNull.Value;
            }
            if ((Delivery1 == null)) {
                this.Adapter.InsertCommand.Parameters[137].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[137].Value = ((string)(Delivery1));
            }
            if ((Delivery2 == null)) {
                this.Adapter.InsertCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[138].Value = ((string)(Delivery2));
            }
            if ((Delivery3 == null)) {
                this.Adapter.InsertCommand.Parameters[139].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[139].Value = ((string)(Delivery3));
            }
            if ((Delivery4 == null)) {
                this.Adapter.InsertCommand.Parameters[140].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[140].Value = ((string)(Delivery4));
            }
            if ((Delivery5 == null)) {
                this.Adapter.InsertCommand.Parameters[141].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[141].Value = ((string)(Delivery5));
            }
            if ((Delivery6 == null)) {
                this.Adapter.InsertCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[142].Value = ((string)(Delivery6));
            }
            if ((Delivery7 == null)) {
                this.Adapter.InsertCommand.Parameters[143].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[143].Value = ((string)(Delivery7));
            }
            if ((Delivery8 == null)) {
                this.Adapter.InsertCommand.Parameters[144].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[144].Value = ((string)(Delivery8));
            }
            if ((Delivery9 == null)) {
                this.Adapter.InsertCommand.Parameters[145].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[145].Value = ((string)(Delivery9));
            }
            if ((Delivery10 == null)) {
                this.Adapter.InsertCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[146].Value = ((string)(Delivery10));
            }
            if ((Delivery11 == null)) {
                this.Adapter.InsertCommand.Parameters[147].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[147].Value = ((string)(Delivery11));
            }
            if ((Delivery12 == null)) {
                this.Adapter.InsertCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[148].Value = ((string)(Delivery12));
            }
            if ((Delivery13 == null)) {
                this.Adapter.InsertCommand.Parameters[149].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[149].Value = ((string)(Delivery13));
            }
            if ((Delivery14 == null)) {
                this.Adapter.InsertCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[150].Value = ((string)(Delivery14));
            }
            if ((Delivery15 == null)) {
                this.Adapter.InsertCommand.Parameters[151].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[151].Value = ((string)(Delivery15));
            }
            if ((Delivery16 == null)) {
                this.Adapter.InsertCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[152].Value = ((string)(Delivery16));
            }
            if ((Delivery17 == null)) {
                this.Adapter.InsertCommand.Parameters[153].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[153].Value = ((string)(Delivery17));
            }
            if ((Delivery18 == null)) {
                this.Adapter.InsertCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[154].Value = ((string)(Delivery18));
            }
            if ((Delivery19 == null)) {
                this.Adapter.InsertCommand.Parameters[155].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[155].Value = ((string)(Delivery19));
            }
            if ((Delivery20 == null)) {
                this.Adapter.InsertCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[156].Value = ((string)(Delivery20));
            }
            if ((DefaultDeliveryIndex.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[157].Value = ((int)(DefaultDeliveryIndex.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[157].Value = global::System.DBNull.Value;
            }
            if ((MandatoryAuthorEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[158].Value = ((bool)(MandatoryAuthorEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            if ((MandatoryWorktypeEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[159].Value = ((bool)(MandatoryWorktypeEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[159].Value = global::System.DBNull.Value;
            }
            if ((MandatoryCategoryEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[160].Value = ((bool)(MandatoryCategoryEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            if ((MandatoryBarcodeEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[161].Value = ((bool)(MandatoryBarcodeEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[161].Value = global::System.DBNull.Value;
            }
            if ((MandatoryDataListEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[162].Value = ((bool)(MandatoryDataListEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            if ((MandatoryDeliveryEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[163].Value = ((bool)(MandatoryDeliveryEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[163].Value = global::System.DBNull.Value;
            }
            if ((UseEncryption.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[164].Value = ((bool)(UseEncryption.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            if ((EncryptionKeyData == null)) {
                this.Adapter.InsertCommand.Parameters[165].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[165].Value = ((byte[])(EncryptionKeyData));
            }
            if ((AudioQuality.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[166].Value = ((int)(AudioQuality.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[166].Value = global::System.DBNull.Value;
            }
            if ((PushToTalkEnabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[167].Value = ((bool)(PushToTalkEnabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[167].Value = global::System.DBNull.Value;
            }
            if ((ApplicationCodeData == null)) {
                this.Adapter.InsertCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[168].Value = ((byte[])(ApplicationCodeData));
            }
            if ((PowerSaving.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[169].Value = ((int)(PowerSaving.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[169].Value = global::System.DBNull.Value;
            }
            if ((DictationMode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[170].Value = ((bool)(DictationMode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[170].Value = global::System.DBNull.Value;
            }
            if ((EMSURL == null)) {
                this.Adapter.InsertCommand.Parameters[171].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[171].Value = ((string)(EMSURL));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
