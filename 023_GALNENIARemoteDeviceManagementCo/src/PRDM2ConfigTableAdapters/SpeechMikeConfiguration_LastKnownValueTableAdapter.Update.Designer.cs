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
    public partial class SpeechMikeConfiguration_LastKnownValueTableAdapter {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(
                    int Id, 
                    global::System.Nullable<int> Button1, 
                    global::System.Nullable<int> Button2, 
                    global::System.Nullable<int> Button3, 
                    global::System.Nullable<int> Button4, 
                    global::System.Nullable<int> Button5, 
                    global::System.Nullable<int> Button6, 
                    global::System.Nullable<int> p1, 
                    global::System.Nullable<int> p4, 
                    global::System.Nullable<int> p7, 
                    global::System.Nullable<int> p10, 
                    global::System.Nullable<int> ButtonUnderneath1, 
                    global::System.Nullable<int> ButtonUnderneath2, 
                    global::System.Nullable<int> MouseButtonLeft, 
                    global::System.Nullable<int> MouseButtonRight, 
                    global::System.Nullable<int> ScrollWheelButton, 
                    global::System.Nullable<int> FunctionButton1, 
                    global::System.Nullable<int> FunctionButton2, 
                    global::System.Nullable<int> FunctionButton3, 
                    global::System.Nullable<int> FunctionButton4, 
                    global::System.Nullable<bool> Button1MapBarcode, 
                    global::System.Nullable<bool> Button2MapBarcode, 
                    global::System.Nullable<bool> Button3MapBarcode, 
                    global::System.Nullable<bool> Button4MapBarcode, 
                    global::System.Nullable<bool> Button5MapBarcode, 
                    global::System.Nullable<bool> Button6MapBarcode, 
                    global::System.Nullable<bool> p13, 
                    global::System.Nullable<bool> p16, 
                    global::System.Nullable<bool> p19, 
                    global::System.Nullable<bool> p22, 
                    global::System.Nullable<bool> ButtonUnderneath1MapBarcode, 
                    global::System.Nullable<bool> ButtonUnderneath2MapBarcode, 
                    global::System.Nullable<bool> MouseButtonLeftMapBarcode, 
                    global::System.Nullable<bool> MouseButtonRightMapBarcode, 
                    global::System.Nullable<bool> ScrollWheelButtonMapBarcode, 
                    global::System.Nullable<bool> FunctionButton1MapBarcode, 
                    global::System.Nullable<bool> FunctionButton2MapBarcode, 
                    global::System.Nullable<bool> FunctionButton3MapBarcode, 
                    global::System.Nullable<bool> FunctionButton4MapBarcode, 
                    global::System.Nullable<bool> ScrollWheel, 
                    global::System.Nullable<bool> ScrollWheelVolume, 
                    global::System.Nullable<bool> Trackball, 
                    global::System.Nullable<bool> SwitchClicks, 
                    global::System.Nullable<bool> LowPowerMode, 
                    global::System.Nullable<bool> Lock, 
                    global::System.Nullable<int> TrackballSensitivity, 
                    global::System.Nullable<int> BarcodeMode, 
                    global::System.Nullable<bool> Haptical, 
                    global::System.Nullable<int> PickAndDropTime, 
                    global::System.Nullable<int> SleepModeTime, 
                    global::System.Nullable<int> SwitchOffTime, 
                    global::System.Nullable<bool> DynamicTrackball, 
                    global::System.Nullable<bool> AcousticalWarning, 
                    global::System.Nullable<int> GapDetectionMode, 
                    global::System.Nullable<int> OORDisconnectTimeout, 
                    string FirmwareVersion, 
                    global::System.Nullable<bool> GapDetection, 
                    global::System.Nullable<int> Button7, 
                    global::System.Nullable<bool> Button7MapBarcode, 
                    global::System.Nullable<int> MotionControl, 
                    global::System.Nullable<bool> ScrollWheelOnFKeys, 
                    global::System.Nullable<int> VoicePromptLanguage, 
                    int Original_Id, 
                    global::System.Nullable<int> Original_Button1, 
                    global::System.Nullable<int> Original_Button2, 
                    global::System.Nullable<int> Original_Button3, 
                    global::System.Nullable<int> Original_Button4, 
                    global::System.Nullable<int> Original_Button5, 
                    global::System.Nullable<int> Original_Button6, 
                    global::System.Nullable<int> p2, 
                    global::System.Nullable<int> p5, 
                    global::System.Nullable<int> p8, 
                    global::System.Nullable<int> p11, 
                    global::System.Nullable<int> Original_ButtonUnderneath1, 
                    global::System.Nullable<int> Original_ButtonUnderneath2, 
                    global::System.Nullable<int> Original_MouseButtonLeft, 
                    global::System.Nullable<int> Original_MouseButtonRight, 
                    global::System.Nullable<int> Original_ScrollWheelButton, 
                    global::System.Nullable<int> Original_FunctionButton1, 
                    global::System.Nullable<int> Original_FunctionButton2, 
                    global::System.Nullable<int> Original_FunctionButton3, 
                    global::System.Nullable<int> Original_FunctionButton4, 
                    global::System.Nullable<bool> Original_Button1MapBarcode, 
                    global::System.Nullable<bool> Original_Button2MapBarcode, 
                    global::System.Nullable<bool> Original_Button3MapBarcode, 
                    global::System.Nullable<bool> Original_Button4MapBarcode, 
                    global::System.Nullable<bool> Original_Button5MapBarcode, 
                    global::System.Nullable<bool> Original_Button6MapBarcode, 
                    global::System.Nullable<bool> p14, 
                    global::System.Nullable<bool> p17, 
                    global::System.Nullable<bool> p20, 
                    global::System.Nullable<bool> p23, 
                    global::System.Nullable<bool> Original_ButtonUnderneath1MapBarcode, 
                    global::System.Nullable<bool> Original_ButtonUnderneath2MapBarcode, 
                    global::System.Nullable<bool> Original_MouseButtonLeftMapBarcode, 
                    global::System.Nullable<bool> Original_MouseButtonRightMapBarcode, 
                    global::System.Nullable<bool> Original_ScrollWheelButtonMapBarcode, 
                    global::System.Nullable<bool> Original_FunctionButton1MapBarcode, 
                    global::System.Nullable<bool> Original_FunctionButton2MapBarcode, 
                    global::System.Nullable<bool> Original_FunctionButton3MapBarcode, 
                    global::System.Nullable<bool> Original_FunctionButton4MapBarcode, 
                    global::System.Nullable<bool> Original_ScrollWheel, 
                    global::System.Nullable<bool> Original_ScrollWheelVolume, 
                    global::System.Nullable<bool> Original_Trackball, 
                    global::System.Nullable<bool> Original_SwitchClicks, 
                    global::System.Nullable<bool> Original_LowPowerMode, 
                    global::System.Nullable<bool> Original_Lock, 
                    global::System.Nullable<int> Original_TrackballSensitivity, 
                    global::System.Nullable<int> Original_BarcodeMode, 
                    global::System.Nullable<bool> Original_Haptical, 
                    global::System.Nullable<int> Original_PickAndDropTime, 
                    global::System.Nullable<int> Original_SleepModeTime, 
                    global::System.Nullable<int> Original_SwitchOffTime, 
                    global::System.Nullable<bool> Original_DynamicTrackball, 
                    global::System.Nullable<bool> Original_AcousticalWarning, 
                    global::System.Nullable<int> Original_GapDetectionMode, 
                    global::System.Nullable<int> Original_OORDisconnectTimeout, 
                    string Original_FirmwareVersion, 
                    global::System.Nullable<bool> Original_GapDetection, 
                    global::System.Nullable<int> Original_Button7, 
                    global::System.Nullable<bool> Original_Button7MapBarcode, 
                    global::System.Nullable<int> Original_MotionControl, 
                    global::System.Nullable<bool> Original_ScrollWheelOnFKeys, 
                    global::System.Nullable<int> Original_VoicePromptLanguage) {
            this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(Id));
            if ((Button1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((int)(Button1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Button2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((int)(Button2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Button3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((int)(Button3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Button4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((int)(Button4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((Button5.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((int)(Button5.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((Button6.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((int)(Button6.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((p1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((int)(p1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((p4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((int)(p4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((p7.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((int)(p7.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((p10.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((int)(p10.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((int)(ButtonUnderneath1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((int)(ButtonUnderneath2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonLeft.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((int)(MouseButtonLeft.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonRight.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((int)(MouseButtonRight.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelButton.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((int)(ScrollWheelButton.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((int)(FunctionButton1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((int)(FunctionButton2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((int)(FunctionButton3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((int)(FunctionButton4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((Button1MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((bool)(Button1MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((Button2MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((bool)(Button2MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((Button3MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((bool)(Button3MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((Button4MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((bool)(Button4MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((Button5MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((bool)(Button5MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((Button6MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((bool)(Button6MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((p13.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((bool)(p13.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((p16.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((bool)(p16.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((p19.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((bool)(p19.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((p22.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((bool)(p22.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath1MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((bool)(ButtonUnderneath1MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath2MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((bool)(ButtonUnderneath2MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonLeftMapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((bool)(MouseButtonLeftMapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonRightMapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((bool)(MouseButtonRightMapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelButtonMapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((bool)(ScrollWheelButtonMapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton1MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((bool)(FunctionButton1MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton2MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((bool)(FunctionButton2MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton3MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((bool)(FunctionButton3MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton4MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((bool)(FunctionButton4MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((bool)(ScrollWheel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelVolume.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((bool)(ScrollWheelVolume.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((Trackball.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((bool)(Trackball.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((SwitchClicks.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((bool)(SwitchClicks.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((LowPowerMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((bool)(LowPowerMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((Lock.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((bool)(Lock.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((TrackballSensitivity.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((int)(TrackballSensitivity.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((BarcodeMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((int)(BarcodeMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((Haptical.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((bool)(Haptical.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((PickAndDropTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((int)(PickAndDropTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((SleepModeTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((int)(SleepModeTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((SwitchOffTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((int)(SwitchOffTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((DynamicTrackball.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((bool)(DynamicTrackball.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((AcousticalWarning.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((bool)(AcousticalWarning.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((GapDetectionMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((int)(GapDetectionMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((OORDisconnectTimeout.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((int)(OORDisconnectTimeout.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((FirmwareVersion == null)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((string)(FirmwareVersion));
            }
            if ((GapDetection.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((bool)(GapDetection.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((Button7.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((int)(Button7.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((Button7MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((bool)(Button7MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((MotionControl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((int)(MotionControl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelOnFKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((bool)(ScrollWheelOnFKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((VoicePromptLanguage.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((int)(VoicePromptLanguage.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[62].Value = ((int)(Original_Id));
            if ((Original_Button1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[64].Value = ((int)(Original_Button1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((Original_Button2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[66].Value = ((int)(Original_Button2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            if ((Original_Button3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[68].Value = ((int)(Original_Button3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((Original_Button4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[70].Value = ((int)(Original_Button4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((Original_Button5.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[72].Value = ((int)(Original_Button5.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((Original_Button6.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[74].Value = ((int)(Original_Button6.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((p2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[76].Value = ((int)(p2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((p5.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[78].Value = ((int)(p5.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((p8.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[80].Value = ((int)(p8.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((p11.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[82].Value = ((int)(p11.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((Original_ButtonUnderneath1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[84].Value = ((int)(Original_ButtonUnderneath1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((Original_ButtonUnderneath2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[86].Value = ((int)(Original_ButtonUnderneath2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((Original_MouseButtonLeft.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[88].Value = ((int)(Original_MouseButtonLeft.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((Original_MouseButtonRight.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[90].Value = ((int)(Original_MouseButtonRight.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((Original_ScrollWheelButton.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[92].Value = ((int)(Original_ScrollWheelButton.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[94].Value = ((int)(Original_FunctionButton1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[96].Value = ((int)(Original_FunctionButton2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[98].Value = ((int)(Original_FunctionButton3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[100].Value = ((int)(Original_FunctionButton4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((Original_Button1MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[102].Value = ((bool)(Original_Button1MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            if ((Original_Button2MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[104].Value = ((bool)(Original_Button2MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((Original_Button3MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[106].Value = ((bool)(Original_Button3MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((Original_Button4MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[108].Value = ((bool)(Original_Button4MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((Original_Button5MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[110].Value = ((bool)(Original_Button5MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((Original_Button6MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[112].Value = ((bool)(Original_Button6MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((p14.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[114].Value = ((bool)(p14.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((p17.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[116].Value = ((bool)(p17.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            if ((p20.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[118].Value = ((bool)(p20.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((p23.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[120].Value = ((bool)(p23.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((Original_ButtonUnderneath1MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[122].Value = ((bool)(Original_ButtonUnderneath1MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            if ((Original_ButtonUnderneath2MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[124].Value = ((bool)(Original_ButtonUnderneath2MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            if ((Original_MouseButtonLeftMapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[126].Value = ((bool)(Original_MouseButtonLeftMapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            if ((Original_MouseButtonRightMapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[128].Value = ((bool)(Original_MouseButtonRightMapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            if ((Original_ScrollWheelButtonMapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[130].Value = ((bool)(Original_ScrollWheelButtonMapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton1MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[132].Value = ((bool)(Original_FunctionButton1MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton2MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[134].Value = ((bool)(Original_FunctionButton2MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[134].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton3MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[136].Value = ((bool)(Original_FunctionButton3MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[136].Value = global::System.DBNull.Value;
            }
            if ((Original_FunctionButton4MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[138].Value = ((bool)(Original_FunctionButton4MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            if ((Original_ScrollWheel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[140].Value = ((bool)(Original_ScrollWheel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[140].Value = global::System.DBNull.Value;
            }
            if ((Original_ScrollWheelVolume.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[142].Value = ((bool)(Original_ScrollWheelVolume.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            if ((Original_Trackball.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[144].Value = ((bool)(Original_Trackball.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[144].Value = global::System.DBNull.Value;
            }
            if ((Original_SwitchClicks.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[146].Value = ((bool)(Original_SwitchClicks.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            if ((Original_LowPowerMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[148].Value = ((bool)(Original_LowPowerMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            if ((Original_Lock.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[150].Value = ((bool)(Original_Lock.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            if ((Original_TrackballSensitivity.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[152].Value = ((int)(Original_TrackballSensitivity.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            if ((Original_BarcodeMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[154].Value = ((int)(Original_BarcodeMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            if ((Original_Haptical.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[156].Value = ((bool)(Original_Haptical.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            if ((Original_PickAndDropTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[158].Value = ((int)(Original_PickAndDropTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            if ((Original_SleepModeTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[160].Value = ((int)(Original_SleepModeTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            if ((Original_SwitchOffTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[162].Value = ((int)(Original_SwitchOffTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            if ((Original_DynamicTrackball.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[164].Value = ((bool)(Original_DynamicTrackball.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            if ((Original_AcousticalWarning.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[166].Value = ((bool)(Original_AcousticalWarning.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[166].Value = global::System.DBNull.Value;
            }
            if ((Original_GapDetectionMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[168].Value = ((int)(Original_GapDetectionMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            if ((Original_OORDisconnectTimeout.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[170].Value = ((int)(Original_OORDisconnectTimeout.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[170].Value = global::System.DBNull.Value;
            }
            if ((Original_FirmwareVersion == null)) {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[172].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[172].Value = ((string)(Original_FirmwareVersion));
            }
            if ((Original_GapDetection.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[174].Value = ((bool)(Original_GapDetection.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[174].Value = global::System.DBNull.Value;
            }
            if ((Original_Button7.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[176].Value = ((int)(Original_Button7.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[176].Value = global::System.DBNull.Value;
            }
            if ((Original_Button7MapBarcode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[178].Value = ((bool)(Original_Button7MapBarcode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[178].Value = global::System.DBNull.Value;
            }
            if ((Original_MotionControl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[180].Value = ((int)(Original_MotionControl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[180].Value = global::System.DBNull.Value;
            }
            if ((Original_ScrollWheelOnFKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[182].Value = ((bool)(Original_ScrollWheelOnFKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[182].Value = global::System.DBNull.Value;
            }
            if ((Original_VoicePromptLanguage.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[184].Value = ((int)(Original_VoicePromptLanguage.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[184].Value = global::System.DBNull.Value;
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
