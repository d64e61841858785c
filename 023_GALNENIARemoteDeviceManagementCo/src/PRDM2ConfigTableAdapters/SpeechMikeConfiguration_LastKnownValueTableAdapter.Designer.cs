namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {
    public partial class SpeechMikeConfiguration_LastKnownValueTableAdapter {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int Id, global::System.Nullable<int> Button1, global::System.Nullable<int> Button2, global::System.Nullable<int> Button3, global::System.Nullable<int> Button4, global::System.Nullable<int> Button5, global::System.Nullable<int> Button6, global::System.Nullable<int> p1, global::System.Nullable<int> p4, global::System.Nullable<int> p7, global::System.Nullable<int> p10, global::System.Nullable<int> ButtonUnderneath1, global::System.Nullable<int> ButtonUnderneath2, global::System.Nullable<int> MouseButtonLeft, global::System.Nullable<int> MouseButtonRight, global::System.Nullable<int> ScrollWheelButton, global::System.Nullable<int> FunctionButton1, global::System.Nullable<int> FunctionButton2, global::System.Nullable<int> FunctionButton3, global::System.Nullable<int> FunctionButton4, global::System.Nullable<bool> Button1MapBarcode, global::System.Nullable<bool> Button2MapBarcode, global::System.Nullable<bool> Button3MapBarcode, global::System.Nullable<bool> Button4MapBarcode, global::System.Nullable<bool> Button5MapBarcode, global::System.Nullable<bool> Button6MapBarcode, global::System.Nullable<bool> p13, global::System.Nullable<bool> p16, global::System.Nullable<bool> p19, global::System.Nullable<bool> p22, global::System.Nullable<bool> ButtonUnderneath1MapBarcode, global::System.Nullable<bool> ButtonUnderneath2MapBarcode, global::System.Nullable<bool> MouseButtonLeftMapBarcode, global::System.Nullable<bool> MouseButtonRightMapBarcode, global::System.Nullable<bool> ScrollWheelButtonMapBarcode, global::System.Nullable<bool> FunctionButton1MapBarcode, global::System.Nullable<bool> FunctionButton2MapBarcode, global::System.Nullable<bool> FunctionButton3MapBarcode, global::System.Nullable<bool> FunctionButton4MapBarcode, global::System.Nullable<bool> ScrollWheel, global::System.Nullable<bool> ScrollWheelVolume, global::System.Nullable<bool> Trackball, global::System.Nullable<bool> SwitchClicks, global::System.Nullable<bool> LowPowerMode, global::System.Nullable<bool> Lock, global::System.Nullable<int> TrackballSensitivity, global::System.Nullable<int> BarcodeMode, global::System.Nullable<bool> Haptical, global::System.Nullable<int> PickAndDropTime, global::System.Nullable<int> SleepModeTime, global::System.Nullable<int> SwitchOffTime, global::System.Nullable<bool> DynamicTrackball, global::System.Nullable<bool> AcousticalWarning, global::System.Nullable<int> GapDetectionMode, global::System.Nullable<int> OORDisconnectTimeout, string FirmwareVersion, global::System.Nullable<bool> GapDetection, global::System.Nullable<int> Button7, global::System.Nullable<bool> Button7MapBarcode, global::System.Nullable<int> MotionControl, global::System.Nullable<bool> ScrollWheelOnFKeys, global::System.Nullable<int> VoicePromptLanguage) {
            this.Adapter.InsertCommand.Parameters[0].Value = ((int)(Id));
            if ((Button1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(Button1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Button2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((int)(Button2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Button3.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((int)(Button3.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Button4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((int)(Button4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((Button5.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((int)(Button5.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((Button6.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((int)(Button6.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((p1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((int)(p1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((p4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((int)(p4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((p7.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((int)(p7.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((p10.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((int)(p10.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((int)(ButtonUnderneath1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((int)(ButtonUnderneath2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonLeft.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((int)(MouseButtonLeft.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonRight.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((int)(MouseButtonRight.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelButton.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((int)(ScrollWheelButton.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((int)(FunctionButton1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((int)(FunctionButton2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton3.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((int)(FunctionButton3.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((int)(FunctionButton4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((Button1MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((bool)(Button1MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((Button2MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((bool)(Button2MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((Button3MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((bool)(Button3MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((Button4MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((bool)(Button4MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((Button5MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((bool)(Button5MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((Button6MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((bool)(Button6MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((p13.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((bool)(p13.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((p16.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((bool)(p16.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((p19.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((bool)(p19.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((p22.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((bool)(p22.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath1MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((bool)(ButtonUnderneath1MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((ButtonUnderneath2MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((bool)(ButtonUnderneath2MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonLeftMapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((bool)(MouseButtonLeftMapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MouseButtonRightMapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((bool)(MouseButtonRightMapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelButtonMapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((bool)(ScrollWheelButtonMapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton1MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((bool)(FunctionButton1MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton2MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((bool)(FunctionButton2MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton3MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((bool)(FunctionButton3MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((FunctionButton4MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((bool)(FunctionButton4MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheel.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((bool)(ScrollWheel.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelVolume.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((bool)(ScrollWheelVolume.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((Trackball.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((bool)(Trackball.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((SwitchClicks.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((bool)(SwitchClicks.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((LowPowerMode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((bool)(LowPowerMode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((Lock.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((bool)(Lock.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((TrackballSensitivity.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((int)(TrackballSensitivity.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((BarcodeMode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((int)(BarcodeMode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((Haptical.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((bool)(Haptical.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((PickAndDropTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((int)(PickAndDropTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((SleepModeTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((int)(SleepModeTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((SwitchOffTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((int)(SwitchOffTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((DynamicTrackball.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((bool)(DynamicTrackball.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((AcousticalWarning.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((bool)(AcousticalWarning.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((GapDetectionMode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((int)(GapDetectionMode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((OORDisconnectTimeout.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((int)(OORDisconnectTimeout.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((FirmwareVersion == null)) {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = ((string)(FirmwareVersion));
            }
            if ((GapDetection.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((bool)(GapDetection.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((Button7.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((int)(Button7.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((Button7MapBarcode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((bool)(Button7MapBarcode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            if ((MotionControl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((int)(MotionControl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((ScrollWheelOnFKeys.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((bool)(ScrollWheelOnFKeys.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((VoicePromptLanguage.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[61].Value = ((int)(VoicePromptLanguage.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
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
