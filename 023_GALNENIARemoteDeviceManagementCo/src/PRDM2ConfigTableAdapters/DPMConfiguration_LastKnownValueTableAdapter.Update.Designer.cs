namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class DPMConfiguration_LastKnownValueTableAdapter {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(int Id, string FirmwareVersion, global::System.Nullable<bool> ProtectDevice, global::System.Nullable<int> BarcodeScanButton, global::System.Nullable<int> BarcodeMode, global::System.Nullable<int> FourPosSwitch, global::System.Nullable<int> FunctionKey, global::System.Nullable<bool> EOLButtonEnabled, global::System.Nullable<bool> DeleteFilesAfterDownload, string Keyword1String, global::System.Nullable<int> DownloadFilter, string KeywordInputOptions, string Keyword4Content20, string Keyword4Content19, string Keyword4Content18, string Keyword4Content17, string Keyword4Content16, string Keyword4Content15, string Keyword4Content14, string Keyword4Content13, string Keyword4Content12, string Keyword4Content11, string Keyword4Content10, string Keyword4Content9, string Keyword4Content8, string Keyword4Content7, string Keyword4Content6, string Keyword4Content5, string Keyword4Content4, string Keyword4Content3, string Keyword4Content2, string Keyword4Content1, string Keyword4Usage, string Keyword3Content20, string Keyword3Content19, string Keyword3Content18, string Keyword3Content17, string Keyword3Content16, string Keyword3Content15, string Keyword3Content14, string Keyword3Content13, string Keyword3Content12, string Keyword3Content11, string Keyword3Content10, string Keyword3Content9, string Keyword3Content8, string Keyword3Content7, string Keyword3Content6, string Keyword3Content5, string Keyword3Content4, string Keyword3Content3, string Keyword3Content2, string Keyword3Content1, string Keyword3Usage, string Keyword2Content20, string Keyword2Content19, string Keyword2Content18, string Keyword2Content17, string Keyword2Content16, string Keyword2Content15, string Keyword2Content14, string Keyword2Content13, string Keyword2Content12, string Keyword2Content11, string Keyword2Content10, string Keyword2Content9, string Keyword2Content8, string Keyword2Content7, string Keyword2Content6, string Keyword2Content5, string Keyword2Content4, string Keyword2Content3, string Keyword2Content2, string Keyword2Content1, string Keyword2Usage, string Keyword1Content20, string Keyword1Content19, string Keyword1Content18, string Keyword1Content17, string Keyword1Content16, string Keyword1Content15, string Keyword1Content14, string Keyword1Content13, string Keyword1Content12, string Keyword1Content11, string Keyword1Content10, string Keyword1Content9, string Keyword1Content8, string Keyword1Content7, string Keyword1Content6, string Keyword1Content5, string Keyword1Content4, string Keyword1Content3, string Keyword1Content2, string Keyword1Content1, string Keyword1Usage, global::System.Nullable<int> RequiredInputType, global::System.Nullable<int> UserStringCount, global::System.Nullable<int> DateTimeFormat, global::System.Nullable<int> Appearance, global::System.Nullable<bool> RecordNotify, global::System.Nullable<bool> OneFile, global::System.Nullable<bool> VoiceActivation, global::System.Nullable<bool> NoiseReduction, global::System.Nullable<bool> DeviceBeep, global::System.Nullable<bool> DLSButtonEnabled, string FileNamePrefixString, global::System.Nullable<int> FileNamePrefixType, global::System.Nullable<int> MicrophoneSensitivity, global::System.Nullable<bool> PCMEnabled, global::System.Nullable<int> RecordingMode, global::System.Nullable<bool> ProMode, global::System.Nullable<bool> AppendMode, global::System.Nullable<int> LockTime, global::System.Nullable<bool> EnableUSBAudio, global::System.Nullable<bool> USBHighPowerMode, global::System.Nullable<int> LowerArea, global::System.Nullable<bool> CueReviewSound, global::System.Nullable<bool> SynchronizeDateTime, global::System.Nullable<int> SliderJumpBackTime, global::System.Nullable<bool> MassStorageWriteProtection, global::System.Nullable<bool> ObligatoryKeywordSelection, int Original_Id, string Original_FirmwareVersion, global::System.Nullable<bool> Original_ProtectDevice, global::System.Nullable<int> Original_BarcodeScanButton, global::System.Nullable<int> Original_BarcodeMode, global::System.Nullable<int> Original_FourPosSwitch, global::System.Nullable<int> Original_FunctionKey, global::System.Nullable<bool> Original_EOLButtonEnabled, global::System.Nullable<bool> Original_DeleteFilesAfterDownload, string Original_Keyword1String, global::System.Nullable<int> Original_DownloadFilter, string Original_KeywordInputOptions, string Original_Keyword4Content20, string Original_Keyword4Content19, string Original_Keyword4Content18, string Original_Keyword4Content17, string Original_Keyword4Content16, string Original_Keyword4Content15, string Original_Keyword4Content14, string Original_Keyword4Content13, string Original_Keyword4Content12, string Original_Keyword4Content11, string Original_Keyword4Content10, string Original_Keyword4Content9, string Original_Keyword4Content8, string Original_Keyword4Content7, string Original_Keyword4Content6, string Original_Keyword4Content5, string Original_Keyword4Content4, string Original_Keyword4Content3, string Original_Keyword4Content2, string Original_Keyword4Content1, string Original_Keyword4Usage, string Original_Keyword3Content20, string Original_Keyword3Content19, string Original_Keyword3Content18, string Original_Keyword3Content17, string Original_Keyword3Content16, string Original_Keyword3Content15, string Original_Keyword3Content14, string Original_Keyword3Content13, string Original_Keyword3Content12, string Original_Keyword3Content11, string Original_Keyword3Content10, string Original_Keyword3Content9, string Original_Keyword3Content8, string Original_Keyword3Content7, string Original_Keyword3Content6, string Original_Keyword3Content5, string Original_Keyword3Content4, string Original_Keyword3Content3, string Original_Keyword3Content2, string Original_Keyword3Content1, string Original_Keyword3Usage, string Original_Keyword2Content20, string Original_Keyword2Content19, string Original_Keyword2Content18, string Original_Keyword2Content17, string Original_Keyword2Content16, string Original_Keyword2Content15, string Original_Keyword2Content14, string Original_Keyword2Content13, string Original_Keyword2Content12, string Original_Keyword2Content11, string Original_Keyword2Content10, string Original_Keyword2Content9, string Original_Keyword2Content8, string Original_Keyword2Content7, string Original_Keyword2Content6, string Original_Keyword2Content5, string Original_Keyword2Content4, string Original_Keyword2Content3, string Original_Keyword2Content2, string Original_Keyword2Content1, string Original_Keyword2Usage, string Original_Keyword1Content20, string Original_Keyword1Content19, string Original_Keyword1Content18, string Original_Keyword1Content17, string Original_Keyword1Content16, string Original_Keyword1Content15, string Original_Keyword1Content14, string Original_Keyword1Content13, string Original_Keyword1Content12, string Original_Keyword1Content11, string Original_Keyword1Content10, string Original_Keyword1Content9, string Original_Keyword1Content8, string Original_Keyword1Content7, string Original_Keyword1Content6, string Original_Keyword1Content5, string Original_Keyword1Content4, string Original_Keyword1Content3, string Original_Keyword1Content2, string Original_Keyword1Content1, string Original_Keyword1Usage, global::System.Nullable<int> Original_RequiredInputType, global::System.Nullable<int> Original_UserStringCount, global::System.Nullable<int> Original_DateTimeFormat, global::System.Nullable<int> Original_Appearance, global::System.Nullable<bool> Original_RecordNotify, global::System.Nullable<bool> Original_OneFile, global::System.Nullable<bool> Original_VoiceActivation, global::System.Nullable<bool> Original_NoiseReduction, global::System.Nullable<bool> Original_DeviceBeep, global::System.Nullable<bool> Original_DLSButtonEnabled, string Original_FileNamePrefixString, global::System.Nullable<int> Original_FileNamePrefixType, global::System.Nullable<int> Original_MicrophoneSensitivity, global::System.Nullable<bool> Original_PCMEnabled, global::System.Nullable<int> Original_RecordingMode, global::System.Nullable<bool> Original_ProMode, global::System.Nullable<bool> Original_AppendMode, global::System.Nullable<int> Original_LockTime, global::System.Nullable<bool> Original_EnableUSBAudio, global::System.Nullable<bool> Original_USBHighPowerMode, global::System.Nullable<int> Original_LowerArea, global::System.Nullable<bool> Original_CueReviewSound, global::System.Nullable<bool> Original_SynchronizeDateTime, global::System.Nullable<int> Original_SliderJumpBackTime, global::System.Nullable<bool> Original_MassStorageWriteProtection, global::System.Nullable<bool> Original_ObligatoryKeywordSelection) {
            this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(Id));
            if ((FirmwareVersion == null)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(FirmwareVersion));
            }
            if ((ProtectDevice.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((bool)(ProtectDevice.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((BarcodeScanButton.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((int)(BarcodeScanButton.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((BarcodeMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((int)(BarcodeMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((FourPosSwitch.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((int)(FourPosSwitch.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((FunctionKey.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((int)(FunctionKey.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((EOLButtonEnabled.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((bool)(EOLButtonEnabled.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((DeleteFilesAfterDownload.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((bool)(DeleteFilesAfterDownload.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((Keyword1String == null)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((string)(Keyword1String));
            }
            if ((DownloadFilter.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((int)(DownloadFilter.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((KeywordInputOptions == null)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(KeywordInputOptions));
            }
            if ((Keyword4Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((string)(Keyword4Content20));
            }
            if ((Keyword4Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((string)(Keyword4Content19));
            }
            if ((Keyword4Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((string)(Keyword4Content18));
            }
            if ((Keyword4Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((string)(Keyword4Content17));
            }
            if ((Keyword4Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((string)(Keyword4Content16));
            }
            if ((Keyword4Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(Keyword4Content15));
            }
            if ((Keyword4Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((string)(Keyword4Content14));
            }
            if ((Keyword4Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((string)(Keyword4Content13));
            }
            if ((Keyword4Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((string)(Keyword4Content12));
            }
            if ((Keyword4Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((string)(Keyword4Content11));
            }
            if ((Keyword4Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((string)(Keyword4Content10));
            }
            if ((Keyword4Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((string)(Keyword4Content9));
            }
            if ((Keyword4Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((string)(Keyword4Content8));
            }
            if ((Keyword4Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(Keyword4Content7));
            }
            if ((Keyword4Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(Keyword4Content6));
            }
            if ((Keyword4Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(Keyword4Content5));
            }
            if ((Keyword4Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((string)(Keyword4Content4));
            }
            if ((Keyword4Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((string)(Keyword4Content3));
            }
            if ((Keyword4Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((string)(Keyword4Content2));
            }
            if ((Keyword4Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((string)(Keyword4Content1));
            }
            if ((Keyword4Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((string)(Keyword4Usage));
            }
            if ((Keyword3Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((string)(Keyword3Content20));
            }
            if ((Keyword3Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((string)(Keyword3Content19));
            }
            if ((Keyword3Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((string)(Keyword3Content18));
            }
            if ((Keyword3Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((string)(Keyword3Content17));
            }
            if ((Keyword3Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((string)(Keyword3Content16));
            }
            if ((Keyword3Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(Keyword3Content15));
            }
            if ((Keyword3Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((string)(Keyword3Content14));
            }
            if ((Keyword3Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((string)(Keyword3Content13));
            }
            if ((Keyword3Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((string)(Keyword3Content12));
            }
            if ((Keyword3Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((string)(Keyword3Content11));
            }
            if ((Keyword3Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((string)(Keyword3Content10));
            }
            if ((Keyword3Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(Keyword3Content9));
            }
            if ((Keyword3Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((string)(Keyword3Content8));
            }
            if ((Keyword3Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((string)(Keyword3Content7));
            }
            if ((Keyword3Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((string)(Keyword3Content6));
            }
            if ((Keyword3Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((string)(Keyword3Content5));
            }
            if ((Keyword3Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((string)(Keyword3Content4));
            }
            if ((Keyword3Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((string)(Keyword3Content3));
            }
            if ((Keyword3Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((string)(Keyword3Content2));
            }
            if ((Keyword3Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((string)(Keyword3Content1));
            }
            if ((Keyword3Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((string)(Keyword3Usage));
            }
            if ((Keyword2Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((string)(Keyword2Content20));
            }
            if ((Keyword2Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((string)(Keyword2Content19));
            }
            if ((Keyword2Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((string)(Keyword2Content18));
            }
            if ((Keyword2Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((string)(Keyword2Content17));
            }
            if ((Keyword2Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((string)(Keyword2Content16));
            }
            if ((Keyword2Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((string)(Keyword2Content15));
            }
            if ((Keyword2Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((string)(Keyword2Content14));
            }
            if ((Keyword2Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((string)(Keyword2Content13));
            }
            if ((Keyword2Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((string)(Keyword2Content12));
            }
            if ((Keyword2Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((string)(Keyword2Content11));
            }
            if ((Keyword2Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((string)(Keyword2Content10));
            }
            if ((Keyword2Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((string)(Keyword2Content9));
            }
            if ((Keyword2Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((string)(Keyword2Content8));
            }
            if ((Keyword2Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((string)(Keyword2Content7));
            }
            if ((Keyword2Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((string)(Keyword2Content6));
            }
            if ((Keyword2Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((string)(Keyword2Content5));
            }
            if ((Keyword2Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((string)(Keyword2Content4));
            }
            if ((Keyword2Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((string)(Keyword2Content3));
            }
            if ((Keyword2Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((string)(Keyword2Content2));
            }
            if ((Keyword2Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((string)(Keyword2Content1));
            }
            if ((Keyword2Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((string)(Keyword2Usage));
            }
            if ((Keyword1Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((string)(Keyword1Content20));
            }
            if ((Keyword1Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((string)(Keyword1Content19));
            }
            if ((Keyword1Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((string)(Keyword1Content18));
            }
            if ((Keyword1Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((string)(Keyword1Content17));
            }
            if ((Keyword1Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((string)(Keyword1Content16));
            }
            if ((Keyword1Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((string)(Keyword1Content15));
            }
            if ((Keyword1Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((string)(Keyword1Content14));
            }
            if ((Keyword1Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((string)(Keyword1Content13));
            }
            if ((Keyword1Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((string)(Keyword1Content12));
            }
            if ((Keyword1Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((string)(Keyword1Content11));
            }
            if ((Keyword1Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((string)(Keyword1Content10));
            }
            if ((Keyword1Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((string)(Keyword1Content9));
            }
            if ((Keyword1Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((string)(Keyword1Content8));
            }
            if ((Keyword1Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((string)(Keyword1Content7));
            }
            if ((Keyword1Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((string)(Keyword1Content6));
            }
            if ((Keyword1Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((string)(Keyword1Content5));
            }
            if ((Keyword1Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((string)(Keyword1Content4));
            }
            if ((Keyword1Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[92].Value = ((string)(Keyword1Content3));
            }
            if ((Keyword1Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((string)(Keyword1Content2));
            }
            if ((Keyword1Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((string)(Keyword1Content1));
            }
            if ((Keyword1Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((string)(Keyword1Usage));
            }
            if ((RequiredInputType.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((int)(RequiredInputType.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((UserStringCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((int)(UserStringCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((DateTimeFormat.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[98].Value = ((int)(DateTimeFormat.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((Appearance.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((int)(Appearance.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((RecordNotify.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[100].Value = ((bool)(RecordNotify.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((OneFile.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((bool)(OneFile.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((VoiceActivation.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((bool)(VoiceActivation.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((NoiseReduction.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((bool)(NoiseReduction.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            if ((DeviceBeep.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((bool)(DeviceBeep.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((DLSButtonEnabled.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((bool)(DLSButtonEnabled.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            if ((FileNamePrefixString == null)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((string)(FileNamePrefixString));
            }
            if ((FileNamePrefixType.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((int)(FileNamePrefixType.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            if ((MicrophoneSensitivity.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((int)(MicrophoneSensitivity.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((PCMEnabled.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((bool)(PCMEnabled.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            if ((RecordingMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[110].Value = ((int)(RecordingMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((ProMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((bool)(ProMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            if ((AppendMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[112].Value = ((bool)(AppendMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((LockTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((int)(LockTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[113].Value = global::System.DBNull.Value;
            }
            if ((EnableUSBAudio.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[114].Value = ((bool)(EnableUSBAudio.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((USBHighPowerMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((bool)(USBHighPowerMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = global::System.DBNull.Value;
            }
            if ((LowerArea.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((int)(LowerArea.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            if ((CueReviewSound.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((bool)(CueReviewSound.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            if ((SynchronizeDateTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((bool)(SynchronizeDateTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((SliderJumpBackTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((int)(SliderJumpBackTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            if ((MassStorageWriteProtection.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((bool)(MassStorageWriteProtection.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((ObligatoryKeywordSelection.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((bool)(ObligatoryKeywordSelection.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[122].Value = ((int)(Original_Id));
            if ((Original_FirmwareVersion == null)) {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[124].Value = ((string)(Original_FirmwareVersion));
            }
            if ((Original_ProtectDevice.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[126].Value = ((bool)(Original_ProtectDevice.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            if ((Original_BarcodeScanButton.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[128].Value = ((int)(Original_BarcodeScanButton.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            if ((Original_BarcodeMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[130].Value = ((int)(Original_BarcodeMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            if ((Original_FourPosSwitch.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[132].Value = ((int)(Original_FourPosSwitch.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionKey.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[134].Value = ((int)(Original_FunctionKey.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[134].Value = global::System.DBNull.Value;
            }
            if ((Original_EOLButtonEnabled.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[136].Value = ((bool)(Original_EOLButtonEnabled.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[136].Value = global::System.DBNull.Value;
            }
            if ((Original_DeleteFilesAfterDownload.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[138].Value = ((bool)(Original_DeleteFilesAfterDownload.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            if ((Original_Keyword1String == null)) {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[140].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[140].Value = ((string)(Original_Keyword1String));
            }
            if ((Original_DownloadFilter.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[142].Value = ((int)(Original_DownloadFilter.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            if ((Original_KeywordInputOptions == null)) {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[144].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[144].Value = ((string)(Original_KeywordInputOptions));
            }
            if ((Original_Keyword4Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[146].Value = ((string)(Original_Keyword4Content20));
            }
            if ((Original_Keyword4Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[148].Value = ((string)(Original_Keyword4Content19));
            }
            if ((Original_Keyword4Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[150].Value = ((string)(Original_Keyword4Content18));
            }
            if ((Original_Keyword4Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[152].Value = ((string)(Original_Keyword4Content17));
            }
            if ((Original_Keyword4Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[154].Value = ((string)(Original_Keyword4Content16));
            }
            if ((Original_Keyword4Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[156].Value = ((string)(Original_Keyword4Content15));
            }
            if ((Original_Keyword4Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[158].Value = ((string)(Original_Keyword4Content14));
            }
            if ((Original_Keyword4Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[160].Value = ((string)(Original_Keyword4Content13));
            }
            if ((Original_Keyword4Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[162].Value = ((string)(Original_Keyword4Content12));
            }
            if ((Original_Keyword4Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[164].Value = ((string)(Original_Keyword4Content11));
            }
            if ((Original_Keyword4Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[166].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[166].Value = ((string)(Original_Keyword4Content10));
            }
            if ((Original_Keyword4Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[168].Value = ((string)(Original_Keyword4Content9));
            }
            if ((Original_Keyword4Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[170].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[170].Value = ((string)(Original_Keyword4Content8));
            }
            if ((Original_Keyword4Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[172].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[172].Value = ((string)(Original_Keyword4Content7));
            }
            if ((Original_Keyword4Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[174].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[174].Value = ((string)(Original_Keyword4Content6));
            }
            if ((Original_Keyword4Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[176].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[176].Value = ((string)(Original_Keyword4Content5));
            }
            if ((Original_Keyword4Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[178].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[178].Value = ((string)(Original_Keyword4Content4));
            }
            if ((Original_Keyword4Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[180].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[180].Value = ((string)(Original_Keyword4Content3));
            }
            if ((Original_Keyword4Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[182].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[182].Value = ((string)(Original_Keyword4Content2));
            }
            if ((Original_Keyword4Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[184].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[184].Value = ((string)(Original_Keyword4Content1));
            }
            if ((Original_Keyword4Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[186].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[186].Value = ((string)(Original_Keyword4Usage));
            }
            if ((Original_Keyword3Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[188].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[188].Value = ((string)(Original_Keyword3Content20));
            }
            if ((Original_Keyword3Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[190].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[190].Value = ((string)(Original_Keyword3Content19));
            }
            if ((Original_Keyword3Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[192].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[192].Value = ((string)(Original_Keyword3Content18));
            }
            if ((Original_Keyword3Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[194].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[194].Value = ((string)(Original_Keyword3Content17));
            }
            if ((Original_Keyword3Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[196].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[196].Value = ((string)(Original_Keyword3Content16));
            }
            if ((Original_Keyword3Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[198].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[198].Value = ((string)(Original_Keyword3Content15));
            }
            if ((Original_Keyword3Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[200].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[200].Value = ((string)(Original_Keyword3Content14));
            }
            if ((Original_Keyword3Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[202].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[202].Value = ((string)(Original_Keyword3Content13));
            }
            if ((Original_Keyword3Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[204].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[204].Value = ((string)(Original_Keyword3Content12));
            }
            if ((Original_Keyword3Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[206].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[206].Value = ((string)(Original_Keyword3Content11));
            }
            if ((Original_Keyword3Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[208].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[208].Value = ((string)(Original_Keyword3Content10));
            }
            if ((Original_Keyword3Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[210].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[210].Value = ((string)(Original_Keyword3Content9));
            }
            if ((Original_Keyword3Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[212].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[212].Value = ((string)(Original_Keyword3Content8));
            }
            if ((Original_Keyword3Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[214].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[214].Value = ((string)(Original_Keyword3Content7));
            }
            if ((Original_Keyword3Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[216].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[216].Value = ((string)(Original_Keyword3Content6));
            }
            if ((Original_Keyword3Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[218].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[218].Value = ((string)(Original_Keyword3Content5));
            }
            if ((Original_Keyword3Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[220].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[220].Value = ((string)(Original_Keyword3Content4));
            }
            if ((Original_Keyword3Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[222].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[222].Value = ((string)(Original_Keyword3Content3));
            }
            if ((Original_Keyword3Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[224].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[224].Value = ((string)(Original_Keyword3Content2));
            }
            if ((Original_Keyword3Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[226].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[226].Value = ((string)(Original_Keyword3Content1));
            }
            if ((Original_Keyword3Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[228].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[228].Value = ((string)(Original_Keyword3Usage));
            }
            if ((Original_Keyword2Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[230].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[230].Value = ((string)(Original_Keyword2Content20));
            }
            if ((Original_Keyword2Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[232].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[232].Value = ((string)(Original_Keyword2Content19));
            }
            if ((Original_Keyword2Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[234].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[234].Value = ((string)(Original_Keyword2Content18));
            }
            if ((Original_Keyword2Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[236].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[236].Value = ((string)(Original_Keyword2Content17));
            }
            if ((Original_Keyword2Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[238].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[238].Value = ((string)(Original_Keyword2Content16));
            }
            if ((Original_Keyword2Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[240].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[240].Value = ((string)(Original_Keyword2Content15));
            }
            if ((Original_Keyword2Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[242].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[242].Value = ((string)(Original_Keyword2Content14));
            }
            if ((Original_Keyword2Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[244].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[244].Value = ((string)(Original_Keyword2Content13));
            }
            if ((Original_Keyword2Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[246].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[246].Value = ((string)(Original_Keyword2Content12));
            }
            if ((Original_Keyword2Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[248].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[248].Value = ((string)(Original_Keyword2Content11));
            }
            if ((Original_Keyword2Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[250].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[250].Value = ((string)(Original_Keyword2Content10));
            }
            if ((Original_Keyword2Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[252].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[252].Value = ((string)(Original_Keyword2Content9));
            }
            if ((Original_Keyword2Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[254].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[254].Value = ((string)(Original_Keyword2Content8));
            }
            if ((Original_Keyword2Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[256].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[256].Value = ((string)(Original_Keyword2Content7));
            }
            if ((Original_Keyword2Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[258].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[258].Value = ((string)(Original_Keyword2Content6));
            }
            if ((Original_Keyword2Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[259].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[260].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[259].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[260].Value = ((string)(Original_Keyword2Content5));
            }
            if ((Original_Keyword2Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[262].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[262].Value = ((string)(Original_Keyword2Content4));
            }
            if ((Original_Keyword2Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[264].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[264].Value = ((string)(Original_Keyword2Content3));
            }
            if ((Original_Keyword2Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[266].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[266].Value = ((string)(Original_Keyword2Content2));
            }
            if ((Original_Keyword2Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[268].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[268].Value = ((string)(Original_Keyword2Content1));
            }
            if ((Original_Keyword2Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[270].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[270].Value = ((string)(Original_Keyword2Usage));
            }
            if ((Original_Keyword1Content20 == null)) {
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[272].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[272].Value = ((string)(Original_Keyword1Content20));
            }
            if ((Original_Keyword1Content19 == null)) {
                this.Adapter.UpdateCommand.Parameters[273].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[274].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[273].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[274].Value = ((string)(Original_Keyword1Content19));
            }
            if ((Original_Keyword1Content18 == null)) {
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[276].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[276].Value = ((string)(Original_Keyword1Content18));
            }
            if ((Original_Keyword1Content17 == null)) {
                this.Adapter.UpdateCommand.Parameters[277].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[278].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[277].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[278].Value = ((string)(Original_Keyword1Content17));
            }
            if ((Original_Keyword1Content16 == null)) {
                this.Adapter.UpdateCommand.Parameters[279].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[280].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[279].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[280].Value = ((string)(Original_Keyword1Content16));
            }
            if ((Original_Keyword1Content15 == null)) {
                this.Adapter.UpdateCommand.Parameters[281].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[282].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[281].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[282].Value = ((string)(Original_Keyword1Content15));
            }
            if ((Original_Keyword1Content14 == null)) {
                this.Adapter.UpdateCommand.Parameters[283].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[284].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[283].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[284].Value = ((string)(Original_Keyword1Content14));
            }
            if ((Original_Keyword1Content13 == null)) {
                this.Adapter.UpdateCommand.Parameters[285].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[286].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[285].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[286].Value = ((string)(Original_Keyword1Content13));
            }
            if ((Original_Keyword1Content12 == null)) {
                this.Adapter.UpdateCommand.Parameters[287].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[288].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[287].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[288].Value = ((string)(Original_Keyword1Content12));
            }
            if ((Original_Keyword1Content11 == null)) {
                this.Adapter.UpdateCommand.Parameters[289].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[290].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[289].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[290].Value = ((string)(Original_Keyword1Content11));
            }
            if ((Original_Keyword1Content10 == null)) {
                this.Adapter.UpdateCommand.Parameters[291].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[292].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[291].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[292].Value = ((string)(Original_Keyword1Content10));
            }
            if ((Original_Keyword1Content9 == null)) {
                this.Adapter.UpdateCommand.Parameters[293].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[294].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[293].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[294].Value = ((string)(Original_Keyword1Content9));
            }
            if ((Original_Keyword1Content8 == null)) {
                this.Adapter.UpdateCommand.Parameters[295].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[296].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[295].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[296].Value = ((string)(Original_Keyword1Content8));
            }
            if ((Original_Keyword1Content7 == null)) {
                this.Adapter.UpdateCommand.Parameters[297].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[298].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[297].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[298].Value = ((string)(Original_Keyword1Content7));
            }
            if ((Original_Keyword1Content6 == null)) {
                this.Adapter.UpdateCommand.Parameters[299].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[300].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[299].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[300].Value = ((string)(Original_Keyword1Content6));
            }
            if ((Original_Keyword1Content5 == null)) {
                this.Adapter.UpdateCommand.Parameters[301].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[302].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[301].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[302].Value = ((string)(Original_Keyword1Content5));
            }
            if ((Original_Keyword1Content4 == null)) {
                this.Adapter.UpdateCommand.Parameters[303].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[304].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[303].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[304].Value = ((string)(Original_Keyword1Content4));
            }
            if ((Original_Keyword1Content3 == null)) {
                this.Adapter.UpdateCommand.Parameters[305].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[306].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[305].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[306].Value = ((string)(Original_Keyword1Content3));
            }
            if ((Original_Keyword1Content2 == null)) {
                this.Adapter.UpdateCommand.Parameters[307].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[308].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[307].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[308].Value = ((string)(Original_Keyword1Content2));
            }
            if ((Original_Keyword1Content1 == null)) {
                this.Adapter.UpdateCommand.Parameters[309].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[310].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[309].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[310].Value = ((string)(Original_Keyword1Content1));
            }
            if ((Original_Keyword1Usage == null)) {
                this.Adapter.UpdateCommand.Parameters[311].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[312].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[311].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[312].Value = ((string)(Original_Keyword1Usage));
            }
            if ((Original_RequiredInputType.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[313].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[314].Value = ((int)(Original_RequiredInputType.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[313].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[314].Value = global::System.DBNull.Value;
            }
            if ((Original_UserStringCount.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[315].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[316].Value = ((int)(Original_UserStringCount.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[315].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[316].Value = global::System.DBNull.Value;
            }
            if ((Original_DateTimeFormat.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[317].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[318].Value = ((int)(Original_DateTimeFormat.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[317].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[318].Value = global::System.DBNull.Value;
            }
            if ((Original_Appearance.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[319].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[320].Value = ((int)(Original_Appearance.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[319].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[320].Value = global::System.DBNull.Value;
            }
            if ((Original_RecordNotify.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[321].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[322].Value = ((bool)(Original_RecordNotify.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[321].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[322].Value = global::System.DBNull.Value;
            }
            if ((Original_OneFile.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[323].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[324].Value = ((bool)(Original_OneFile.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[323].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[324].Value = global::System.DBNull.Value;
            }
            if ((Original_VoiceActivation.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[325].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[326].Value = ((bool)(Original_VoiceActivation.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[325].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[326].Value = global::System.DBNull.Value;
            }
            if ((Original_NoiseReduction.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[327].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[328].Value = ((bool)(Original_NoiseReduction.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[327].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[328].Value = global::System.DBNull.Value;
            }
            if ((Original_DeviceBeep.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[329].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[330].Value = ((bool)(Original_DeviceBeep.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[329].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[330].Value = global::System.DBNull.Value;
            }
            if ((Original_DLSButtonEnabled.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[331].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[332].Value = ((bool)(Original_DLSButtonEnabled.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[331].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[332].Value = global::System.DBNull.Value;
            }
            if ((Original_FileNamePrefixString == null)) {
                this.Adapter.UpdateCommand.Parameters[333].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[334].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[333].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[334].Value = ((string)(Original_FileNamePrefixString));
            }
            if ((Original_FileNamePrefixType.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[335].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[336].Value = ((int)(Original_FileNamePrefixType.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[335].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[336].Value = global::System.DBNull.Value;
            }
            if ((Original_MicrophoneSensitivity.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[337].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[338].Value = ((int)(Original_MicrophoneSensitivity.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[337].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[338].Value = global::System.DBNull.Value;
            }
            if ((Original_PCMEnabled.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[339].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[340].Value = ((bool)(Original_PCMEnabled.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[339].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[340].Value = global::System.DBNull.Value;
            }
            if ((Original_RecordingMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[341].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[342].Value = ((int)(Original_RecordingMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[341].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[342].Value = global::System.DBNull.Value;
            }
            if ((Original_ProMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[343].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[344].Value = ((bool)(Original_ProMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[343].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[344].Value = global::System.DBNull.Value;
            }
            if ((Original_AppendMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[345].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[346].Value = ((bool)(Original_AppendMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[345].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[346].Value = global::System.DBNull.Value;
            }
            if ((Original_LockTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[347].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[348].Value = ((int)(Original_LockTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[347].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[348].Value = global::System.DBNull.Value;
            }
            if ((Original_EnableUSBAudio.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[349].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[350].Value = ((bool)(Original_EnableUSBAudio.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[349].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[350].Value = global::System.DBNull.Value;
            }
            if ((Original_USBHighPowerMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[351].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[352].Value = ((bool)(Original_USBHighPowerMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[351].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[352].Value = global::System.DBNull.Value;
            }
            if ((Original_LowerArea.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[353].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[354].Value = ((int)(Original_LowerArea.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[353].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[354].Value = global::System.DBNull.Value;
            }
            if ((Original_CueReviewSound.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[355].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[356].Value = ((bool)(Original_CueReviewSound.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[355].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[356].Value = global::System.DBNull.Value;
            }
            if ((Original_SynchronizeDateTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[357].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[358].Value = ((bool)(Original_SynchronizeDateTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[357].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[358].Value = global::System.DBNull.Value;
            }
            if ((Original_SliderJumpBackTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[359].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[360].Value = ((int)(Original_SliderJumpBackTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[359].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[360].Value = global::System.DBNull.Value;
            }
            if ((Original_MassStorageWriteProtection.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[361].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[362].Value = ((bool)(Original_MassStorageWriteProtection.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[361].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[362].Value = global::System.DBNull.Value;
            }
            if ((Original_ObligatoryKeywordSelection.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[363].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[364].Value = ((bool)(Original_ObligatoryKeywordSelection.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[363].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[364].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
