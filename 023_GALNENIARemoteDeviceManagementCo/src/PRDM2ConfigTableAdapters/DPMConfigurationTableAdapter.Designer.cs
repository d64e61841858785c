namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {
    using System;


    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class DPMConfigurationTableAdapter {
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(
                    int Id, 
                    global::System.Nullable<int> FirmwareFileId, 
                    global::System.Nullable<bool> ProtectDevice, 
                    global::System.Nullable<int> BarcodeScanButton, 
                    global::System.Nullable<int> BarcodeMode, 
                    global::System.Nullable<int> FourPosSwitch, 
                    global::System.Nullable<int> FunctionKey, 
                    global::System.Nullable<bool> EOLButtonEnabled, 
                    global::System.Nullable<bool> DeleteFilesAfterDownload, 
                    string Keyword1String, 
                    global::System.Nullable<int> DownloadFilter, 
                    string KeywordInputOptions, 
                    string Keyword4Content20, 
                    string Keyword4Content19, 
                    string Keyword4Content18, 
                    string Keyword4Content17, 
                    string Keyword4Content16, 
                    string Keyword4Content15, 
                    string Keyword4Content14, 
                    string Keyword4Content13, 
                    string Keyword4Content12, 
                    string Keyword4Content11, 
                    string Keyword4Content10, 
                    string Keyword4Content9, 
                    string Keyword4Content8, 
                    string Keyword4Content7, 
                    string Keyword4Content6, 
                    string Keyword4Content5, 
                    string Keyword4Content4, 
                    string Keyword4Content3, 
                    string Keyword4Content2, 
                    string Keyword4Content1, 
                    string Keyword4Usage, 
                    string Keyword3Content20, 
                    string Keyword3Content19, 
                    string Keyword3Content18, 
                    string Keyword3Content17, 
                    string Keyword3Content16, 
                    string Keyword3Content15, 
                    string Keyword3Content14, 
                    string Keyword3Content13, 
                    string Keyword3Content12, 
                    string Keyword3Content11, 
                    string Keyword3Content10, 
                    string Keyword3Content9, 
                    string Keyword3Content8, 
                    string Keyword3Content7, 
                    string Keyword3Content6, 
                    string Keyword3Content5, 
                    string Keyword3Content4, 
                    string Keyword3Content3, 
                    string Keyword3Content2, 
                    string Keyword3Content1, 
                    string Keyword3Usage, 
                    string Keyword2Content20, 
                    string Keyword2Content19, 
                    string Keyword2Content18, 
                    string Keyword2Content17, 
                    string Keyword2Content16, 
                    string Keyword2Content15, 
                    string Keyword2Content14, 
                    string Keyword2Content13, 
                    string Keyword2Content12, 
                    string Keyword2Content11, 
                    string Keyword2Content10, 
                    string Keyword2Content9, 
                    string Keyword2Content8, 
                    string Keyword2Content7, 
                    string Keyword2Content6, 
                    string Keyword2Content5, 
                    string Keyword2Content4, 
                    string Keyword2Content3, 
                    string Keyword2Content2, 
                    string Keyword2Content1, 
                    string Keyword2Usage, 
                    string Keyword1Content20, 
                    string Keyword1Content19, 
                    string Keyword1Content18, 
                    string Keyword1Content17, 
                    string Keyword1Content16, 
                    string Keyword1Content15, 
                    string Keyword1Content14, 
                    string Keyword1Content13, 
                    string Keyword1Content12, 
                    string Keyword1Content11, 
                    string Keyword1Content10, 
                    string Keyword1Content9, 
                    string Keyword1Content8, 
                    string Keyword1Content7, 
                    string Keyword1Content6, 
                    string Keyword1Content5, 
                    string Keyword1Content4, 
                    string Keyword1Content3, 
                    string Keyword1Content2, 
                    string Keyword1Content1, 
                    string Keyword1Usage, 
                    global::System.Nullable<int> RequiredInputType, 
                    global::System.Nullable<int> UserStringCount, 
                    global::System.Nullable<int> DateTimeFormat, 
                    global::System.Nullable<int> Appearance, 
                    global::System.Nullable<bool> RecordNotify, 
                    global::System.Nullable<bool> OneFile, 
                    global::System.Nullable<bool> VoiceActivation, 
                    global::System.Nullable<bool> NoiseReduction, 
                    global::System.Nullable<bool> DeviceBeep, 
                    global::System.Nullable<bool> DLSButtonEnabled, 
                    string FileNamePrefixString, 
                    global::System.Nullable<int> FileNamePrefixType, 
                    global::System.Nullable<int> MicrophoneSensitivity, 
                    global::System.Nullable<bool> PCMEnabled, 
                    global::System.Nullable<int> RecordingMode, 
                    global::System.Nullable<bool> ProMode, 
                    global::System.Nullable<bool> AppendMode, 
                    global::System.Nullable<int> LockTime, 
                    global::System.Nullable<bool> EnableUSBAudio, 
                    global::System.Nullable<bool> USBHighPowerMode, 
                    global::System.Nullable<int> LowerArea, 
                    global::System.Nullable<bool> CueReviewSound, 
                    global::System.Nullable<bool> SynchronizeDateTime, 
                    global::System.Nullable<int> SliderJumpBackTime, 
                    global::System.Nullable<bool> MassStorageWriteProtection, 
                    global::System.Nullable<bool> ObligatoryKeywordSelection, 
                    global::System.Nullable<int> FirmwareId) {
            ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[0].Value = ((int)(Id));
            if ((FirmwareFileId.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[1].Value = ((int)(FirmwareFileId.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ProtectDevice.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[2].Value = ((bool)(ProtectDevice.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((BarcodeScanButton.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[3].Value = ((int)(BarcodeScanButton.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((BarcodeMode.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[4].Value = ((int)(BarcodeMode.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((FourPosSwitch.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[5].Value = ((int)(FourPosSwitch.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((FunctionKey.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[6].Value = ((int)(FunctionKey.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((EOLButtonEnabled.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[7].Value = ((bool)(EOLButtonEnabled.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((DeleteFilesAfterDownload.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[8].Value = ((bool)(DeleteFilesAfterDownload.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((Keyword1String == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[9].Value = ((string)(Keyword1String));
            }
            if ((DownloadFilter.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[10].Value = ((int)(DownloadFilter.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((KeywordInputOptions == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[11].Value = ((string)(KeywordInputOptions));
            }
            if ((Keyword4Content20 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[12].Value = ((string)(Keyword4Content20));
            }
            if ((Keyword4Content19 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[13].Value = ((string)(Keyword4Content19));
            }
            if ((Keyword4Content18 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[14].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[14].Value = ((string)(Keyword4Content18));
            }
            if ((Keyword4Content17 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[15].Value = ((string)(Keyword4Content17));
            }
            if ((Keyword4Content16 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[16].Value = ((string)(Keyword4Content16));
            }
            if ((Keyword4Content15 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[17].Value = ((string)(Keyword4Content15));
            }
            if ((Keyword4Content14 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[18].Value = ((string)(Keyword4Content14));
            }
            if ((Keyword4Content13 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[19].Value = ((string)(Keyword4Content13));
            }
            if ((Keyword4Content12 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[20].Value = ((string)(Keyword4Content12));
            }
            if ((Keyword4Content11 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[21].Value = ((string)(Keyword4Content11));
            }
            if ((Keyword4Content10 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[22].Value = ((string)(Keyword4Content10));
            }
            if ((Keyword4Content9 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[23].Value = ((string)(Keyword4Content9));
            }
            if ((Keyword4Content8 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[24].Value = ((string)(Keyword4Content8));
            }
            if ((Keyword4Content7 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[25].Value = ((string)(Keyword4Content7));
            }
            if ((Keyword4Content6 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[26].Value = ((string)(Keyword4Content6));
            }
            if ((Keyword4Content5 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[27].Value = ((string)(Keyword4Content5));
            }
            if ((Keyword4Content4 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[28].Value = ((string)(Keyword4Content4));
            }
            if ((Keyword4Content3 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[29].Value = ((string)(Keyword4Content3));
            }
            if ((Keyword4Content2 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[30].Value = ((string)(Keyword4Content2));
            }
            if ((Keyword4Content1 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[31].Value = ((string)(Keyword4Content1));
            }
            if ((Keyword4Usage == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[32].Value = ((string)(Keyword4Usage));
            }
            if ((Keyword3Content20 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[33].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[33].Value = ((string)(Keyword3Content20));
            }
            if ((Keyword3Content19 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[34].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[34].Value = ((string)(Keyword3Content19));
            }
            if ((Keyword3Content18 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[35].Value = ((string)(Keyword3Content18));
            }
            if ((Keyword3Content17 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[36].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[36].Value = ((string)(Keyword3Content17));
            }
            if ((Keyword3Content16 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[37].Value = ((string)(Keyword3Content16));
            }
            if ((Keyword3Content15 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[38].Value = ((string)(Keyword3Content15));
            }
            if ((Keyword3Content14 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[39].Value = ((string)(Keyword3Content14));
            }
            if ((Keyword3Content13 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[40].Value = ((string)(Keyword3Content13));
            }
            if ((Keyword3Content12 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[41].Value = ((string)(Keyword3Content12));
            }
            if ((Keyword3Content11 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[42].Value = ((string)(Keyword3Content11));
            }
            if ((Keyword3Content10 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[43].Value = ((string)(Keyword3Content10));
            }
            if ((Keyword3Content9 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[44].Value = ((string)(Keyword3Content9));
            }
            if ((Keyword3Content8 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[45].Value = ((string)(Keyword3Content8));
            }
            if ((Keyword3Content7 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[46].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[46].Value = ((string)(Keyword3Content7));
            }
            if ((Keyword3Content6 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[47].Value = ((string)(Keyword3Content6));
            }
            if ((Keyword3Content5 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[48].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[48].Value = ((string)(Keyword3Content5));
            }
            if ((Keyword3Content4 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[49].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[49].Value = ((string)(Keyword3Content4));
            }
            if ((Keyword3Content3 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[50].Value = ((string)(Keyword3Content3));
            }
            if ((Keyword3Content2 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[51].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[51].Value = ((string)(Keyword3Content2));
            }
            if ((Keyword3Content1 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[52].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[52].Value = ((string)(Keyword3Content1));
            }
            if ((Keyword3Usage == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[53].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[53].Value = ((string)(Keyword3Usage));
            }
            if ((Keyword2Content20 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[54].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[54].Value = ((string)(Keyword2Content20));
            }
            if ((Keyword2Content19 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[55].Value = ((string)(Keyword2Content19));
            }
            if ((Keyword2Content18 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[56].Value = ((string)(Keyword2Content18));
            }
            if ((Keyword2Content17 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[57].Value = ((string)(Keyword2Content17));
            }
            if ((Keyword2Content16 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[58].Value = ((string)(Keyword2Content16));
            }
            if ((Keyword2Content15 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[59].Value = ((string)(Keyword2Content15));
            }
            if ((Keyword2Content14 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[60].Value = ((string)(Keyword2Content14));
            }
            if ((Keyword2Content13 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[61].Value = ((string)(Keyword2Content13));
            }
            if ((Keyword2Content12 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[62].Value = ((string)(Keyword2Content12));
            }
            if ((Keyword2Content11 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[63].Value = ((string)(Keyword2Content11));
            }
            if ((Keyword2Content10 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[64].Value = ((string)(Keyword2Content10));
            }
            if ((Keyword2Content9 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[65].Value = ((string)(Keyword2Content9));
            }
            if ((Keyword2Content8 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[66].Value = ((string)(Keyword2Content8));
            }
            if ((Keyword2Content7 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[67].Value = ((string)(Keyword2Content7));
            }
            if ((Keyword2Content6 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[68].Value = ((string)(Keyword2Content6));
            }
            if ((Keyword2Content5 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[69].Value = ((string)(Keyword2Content5));
            }
            if ((Keyword2Content4 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[70].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[70].Value = ((string)(Keyword2Content4));
            }
            if ((Keyword2Content3 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[71].Value = ((string)(Keyword2Content3));
            }
            if ((Keyword2Content2 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[72].Value = ((string)(Keyword2Content2));
            }
            if ((Keyword2Content1 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[73].Value = ((string)(Keyword2Content1));
            }
            if ((Keyword2Usage == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[74].Value = ((string)(Keyword2Usage));
            }
            if ((Keyword1Content20 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[75].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[75].Value = ((string)(Keyword1Content20));
            }
            if ((Keyword1Content19 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[76].Value = ((string)(Keyword1Content19));
            }
            if ((Keyword1Content18 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[77].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[77].Value = ((string)(Keyword1Content18));
            }
            if ((Keyword1Content17 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[78].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[78].Value = ((string)(Keyword1Content17));
            }
            if ((Keyword1Content16 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[79].Value = ((string)(Keyword1Content16));
            }
            if ((Keyword1Content15 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[80].Value = ((string)(Keyword1Content15));
            }
            if ((Keyword1Content14 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[81].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[81].Value = ((string)(Keyword1Content14));
            }
            if ((Keyword1Content13 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[82].Value = ((string)(Keyword1Content13));
            }
            if ((Keyword1Content12 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[83].Value = ((string)(Keyword1Content12));
            }
            if ((Keyword1Content11 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[84].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[84].Value = ((string)(Keyword1Content11));
            }
            if ((Keyword1Content10 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[85].Value = ((string)(Keyword1Content10));
            }
            if ((Keyword1Content9 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[86].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[86].Value = ((string)(Keyword1Content9));
            }
            if ((Keyword1Content8 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[87].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[87].Value = ((string)(Keyword1Content8));
            }
            if ((Keyword1Content7 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[88].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[88].Value = ((string)(Keyword1Content7));
            }
            if ((Keyword1Content6 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[89].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[89].Value = ((string)(Keyword1Content6));
            }
            if ((Keyword1Content5 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[90].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[90].Value = ((string)(Keyword1Content5));
            }
            if ((Keyword1Content4 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[91].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[91].Value = ((string)(Keyword1Content4));
            }
            if ((Keyword1Content3 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[92].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[92].Value = ((string)(Keyword1Content3));
            }
            if ((Keyword1Content2 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[93].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[93].Value = ((string)(Keyword1Content2));
            }
            if ((Keyword1Content1 == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[94].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[94].Value = ((string)(Keyword1Content1));
            }
            if ((Keyword1Usage == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[95].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[95].Value = ((string)(Keyword1Usage));
            }
            if ((RequiredInputType.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[96].Value = ((int)(RequiredInputType.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((UserStringCount.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[97].Value = ((int)(UserStringCount.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((DateTimeFormat.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[98].Value = ((int)(DateTimeFormat.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((Appearance.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[99].Value = ((int)(Appearance.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[99].Value = global::System.DBNull.Value;
            }
            if ((RecordNotify.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[100].Value = ((bool)(RecordNotify.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((OneFile.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[101].Value = ((bool)(OneFile.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((VoiceActivation.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[102].Value = ((bool)(VoiceActivation.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((NoiseReduction.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[103].Value = ((bool)(NoiseReduction.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[103].Value = global::System.DBNull.Value;
            }
            if ((DeviceBeep.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[104].Value = ((bool)(DeviceBeep.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((DLSButtonEnabled.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[105].Value = ((bool)(DLSButtonEnabled.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[105].Value = global::System.DBNull.Value;
            }
            if ((FileNamePrefixString == null)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[106].Value = ((string)(FileNamePrefixString));
            }
            if ((FileNamePrefixType.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[107].Value = ((int)(FileNamePrefixType.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[107].Value = global::System.DBNull.Value;
            }
            if ((MicrophoneSensitivity.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[108].Value = ((int)(MicrophoneSensitivity.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((PCMEnabled.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[109].Value = ((bool)(PCMEnabled.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[109].Value = global::System.DBNull.Value;
            }
            if ((RecordingMode.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[110].Value = ((int)(RecordingMode.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((ProMode.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[111].Value = ((bool)(ProMode.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[111].Value = global::System.DBNull.Value;
            }
            if ((AppendMode.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[112].Value = ((bool)(AppendMode.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((LockTime.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[113].Value = ((int)(LockTime.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[113].Value = global::System.DBNull.Value;
            }
            if ((EnableUSBAudio.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[114].Value = ((bool)(EnableUSBAudio.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((USBHighPowerMode.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[115].Value = ((bool)(USBHighPowerMode.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[115].Value = global::System.DBNull.Value;
            }
            if ((LowerArea.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[116].Value = ((int)(LowerArea.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[116].Value = global::System.DBNull.Value;
            }
            if ((CueReviewSound.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[117].Value = ((bool)(CueReviewSound.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[117].Value = global::System.DBNull.Value;
            }
            if ((SynchronizeDateTime.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[118].Value = ((bool)(SynchronizeDateTime.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((SliderJumpBackTime.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[119].Value = ((int)(SliderJumpBackTime.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[119].Value = global::System.DBNull.Value;
            }
            if ((MassStorageWriteProtection.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[120].Value = ((bool)(MassStorageWriteProtection.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((ObligatoryKeywordSelection.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[121].Value = ((bool)(ObligatoryKeywordSelection.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[121].Value = global::System.DBNull.Value;
            }
            if ((FirmwareId.HasValue == true)) {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[122].Value = ((int)(FirmwareId.Value));
            }
            else {
                ((System.Data.SqlClient.SqlCommand)(this.Adapter.InsertCommand)).Parameters[122].Value = global::System.DBNull.Value;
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

#pragma warning restore 1591
