/*
 * Writes one row of device configuration settings to the database through the adapter's insert
 * command. The single Insert method takes 244 arguments in a fixed order and copies each one into
 * the InsertCommand parameter at the same position. A nullable argument with no value, or a null
 * string or array, becomes DBNull.Value. The command then runs once. The connection is opened only
 * if it is not already open, and closed afterwards only if it was closed on entry. The result is
 * the row count that ExecuteNonQuery reports.
 */
namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {

	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.DataObjectAttribute(true)]
	[global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSD" +
		"esigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
	public partial class DPM4ConfigurationTableAdapter {

		/// <summary>
		/// Fills every InsertCommand parameter by position, from 0 to 243, runs the insert, and
		/// returns ExecuteNonQuery's row count. The argument order is the contract: the Nth
		/// argument lands in Parameters[N], so callers and the command's parameter list must agree
		/// slot for slot, and inserting or removing one argument shifts every later one. Id is the
		/// only argument with no NULL path. DataObjectMethodAttribute marks this as the default
		/// Insert method for data-source designers. DebuggerNonUserCode makes the debugger step
		/// over it by default.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
		[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
		[global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
		public virtual int Insert(int Id, global::System.Nullable<int> DictationRecordingMode, global::System.Nullable<int> DictationMicrophoneSensitivity, global::System.Nullable<int> DictationMicrophoneDirectivityInHand, global::System.Nullable<int> DictationMicrophoneDirectivityOnDesk, global::System.Nullable<int> SRRecordingMode, global::System.Nullable<int> SRMicrophoneSensitivity, global::System.Nullable<int> SRMicrophoneDirectivityInHand, global::System.Nullable<int> SRMicrophoneDirectivityOnDesk, global::System.Nullable<int> MeetingRecordingMode, global::System.Nullable<int> MeetingMicrophoneSensitivity, global::System.Nullable<int> MeetingMicrophoneDirectivityInHand, global::System.Nullable<int> MeetingMicrophoneDirectivityOnDesk, global::System.Nullable<int> PersonalRecordingMode, global::System.Nullable<int> PersonalMicrophoneSensitivity, global::System.Nullable<int> PersonalMicrophoneDirectivityInHand, global::System.Nullable<int> PersonalMicrophoneDirectivityOnDesk, global::System.Nullable<int> ActiveRecordingProfile, global::System.Nullable<int> FileNamePrefixType, string FileNamePrefixString, global::System.Nullable<bool> DLSButtonEnabled, global::System.Nullable<bool> DeviceBeep, global::System.Nullable<bool> NoiseReduction, global::System.Nullable<bool> VoiceActivation, global::System.Nullable<bool> OneFile, global::System.Nullable<bool> RecordNotify, global::System.Nullable<int> Appearance, global::System.Nullable<int> KeywordDisplayArea1String, global::System.Nullable<int> KeywordDisplayArea2String, global::System.Nullable<int> KeywordDisplayArea3String, global::System.Nullable<int> KeywordDisplayArea4String, global::System.Nullable<int> Backlight, global::System.Nullable<int> DateTimeFormat, global::System.Nullable<bool> SynchronizeDateTime, global::System.Nullable<bool> CueReviewSound, global::System.Nullable<bool> EnableUSBAudio, global::System.Nullable<bool> USBHighPowerMode, global::System.Nullable<int> SliderJumpBackTime, global::System.Nullable<bool> ObligatoryKeywordSelection, global::System.Nullable<int> FootpedalMode, string Keyword1Usage, string Keyword1Content1, string Keyword1Content2, string Keyword1Content3, string Keyword1Content4, string Keyword1Content5, string Keyword1Content6, string Keyword1Content7, string Keyword1Content8, string Keyword1Content9, string Keyword1Content10, string Keyword1Content11, string Keyword1Content12, string Keyword1Content13, string Keyword1Content14, string Keyword1Content15, string Keyword1Content16, string Keyword1Content17, string Keyword1Content18, string Keyword1Content19, string Keyword1Content20, string Keyword1Content21, string Keyword1Content22, string Keyword1Content23, string Keyword1Content24, string Keyword1Content25, string Keyword1Content26, string Keyword1Content27, string Keyword1Content28, string Keyword1Content29, string Keyword1Content30, string Keyword1Content31, string Keyword1Content32, string Keyword1Content33, string Keyword1Content34, string Keyword1Content35, string Keyword1Content36, string Keyword1Content37, string Keyword1Content38, string Keyword1Content39, string Keyword1Content40, string Keyword2Usage, string Keyword2Content1, string Keyword2Content2, string Keyword2Content3, string Keyword2Content4, string Keyword2Content5, string Keyword2Content6, string Keyword2Content7, string Keyword2Content8, string Keyword2Content9, string Keyword2Content10, string Keyword2Content11, string Keyword2Content12, string Keyword2Content13, string Keyword2Content14, string Keyword2Content15, string Keyword2Content16, string Keyword2Content17, string Keyword2Content18, string Keyword2Content19, string Keyword2Content20, string Keyword2Content21, string Keyword2Content22, string Keyword2Content23, string Keyword2Content24, string Keyword2Content25, string Keyword2Content26, string Keyword2Content27, string Keyword2Content28, string Keyword2Content29, string Keyword2Content30, string Keyword2Content31, string Keyword2Content32, string Keyword2Content33, string Keyword2Content34, string Keyword2Content35, string Keyword2Content36, string Keyword2Content37, string Keyword2Content38, string Keyword2Content39, string Keyword2Content40, string Keyword3Usage, string Keyword3Content1, string Keyword3Content2, string Keyword3Content3, string Keyword3Content4, string Keyword3Content5, string Keyword3Content6, string Keyword3Content7, string Keyword3Content8, string Keyword3Content9, string Keyword3Content10, string Keyword3Content11, string Keyword3Content12, string Keyword3Content13, string Keyword3Content14, string Keyword3Content15, string Keyword3Content16, string Keyword3Content17, string Keyword3Content18, string Keyword3Content19, string Keyword3Content20, string Keyword3Content21, string Keyword3Content22, string Keyword3Content23, string Keyword3Content24, string Keyword3Content25, string Keyword3Content26, string Keyword3Content27, string Keyword3Content28, string Keyword3Content29, string Keyword3Content30, string Keyword3Content31, string Keyword3Content32, string Keyword3Content33, string Keyword3Content34, string Keyword3Content35, string Keyword3Content36, string Keyword3Content37, string Keyword3Content38, string Keyword3Content39, string Keyword3Content40, string Keyword4Usage, string Keyword4Content1, string Keyword4Content2, string Keyword4Content3, string Keyword4Content4, string Keyword4Content5, string Keyword4Content6, string Keyword4Content7, string Keyword4Content8, string Keyword4Content9, string Keyword4Content10, string Keyword4Content11, string Keyword4Content12, string Keyword4Content13, string Keyword4Content14, string Keyword4Content15, string Keyword4Content16, string Keyword4Content17, string Keyword4Content18, string Keyword4Content19, string Keyword4Content20, string Keyword4Content21, string Keyword4Content22, string Keyword4Content23, string Keyword4Content24, string Keyword4Content25, string Keyword4Content26, string Keyword4Content27, string Keyword4Content28, string Keyword4Content29, string Keyword4Content30, string Keyword4Content31, string Keyword4Content32, string Keyword4Content33, string Keyword4Content34, string Keyword4Content35, string Keyword4Content36, string Keyword4Content37, string Keyword4Content38, string Keyword4Content39, string Keyword4Content40, global::System.Nullable<bool> Keyword1BarcodeScan, global::System.Nullable<bool> Keyword2BarcodeScan, global::System.Nullable<bool> Keyword3BarcodeScan, global::System.Nullable<bool> Keyword4BarcodeScan, global::System.Nullable<bool> Keyword1Mandatory, global::System.Nullable<bool> Keyword2Mandatory, global::System.Nullable<bool> Keyword3Mandatory, global::System.Nullable<bool> Keyword4Mandatory, global::System.Nullable<int> DownloadFilter, string Keyword1String, global::System.Nullable<bool> DeleteFilesAfterDownload, global::System.Nullable<bool> EOLButtonEnabled, global::System.Nullable<int> FourPosSwitch, global::System.Nullable<int> BarcodeScanButton, global::System.Nullable<bool> PlusButtonEnabled, global::System.Nullable<bool> MinusButtonEnabled, global::System.Nullable<int> SmartButton1StopNewConfiguration, global::System.Nullable<int> SmartButton1StopConfiguration, global::System.Nullable<int> SmartButton1RecordConfiguration, global::System.Nullable<int> SmartButton1RecordStandbyConfiguration, global::System.Nullable<int> SmartButton1PlayConfiguration, global::System.Nullable<int> SmartButton2StopNewConfiguration, global::System.Nullable<int> SmartButton2StopConfiguration, global::System.Nullable<int> SmartButton2RecordConfiguration, global::System.Nullable<int> SmartButton2RecordStandbyConfiguration, global::System.Nullable<int> SmartButton2PlayConfiguration, global::System.Nullable<int> SmartButton3StopNewConfiguration, global::System.Nullable<int> SmartButton3StopConfiguration, global::System.Nullable<int> SmartButton3RecordConfiguration, global::System.Nullable<int> SmartButton3RecordStandbyConfiguration, global::System.Nullable<int> SmartButton3PlayConfiguration, global::System.Nullable<bool> ProtectDevice, global::System.Nullable<int> EditMode, global::System.Nullable<int> LockTime, global::System.Nullable<int> FirmwareFileId, global::System.Nullable<bool> MassStorageWriteProtection, global::System.Nullable<int> WelcomeScreenBitmapId, byte[] SecuritySettings, global::System.Nullable<int> WelcomeScreenImageId, global::System.Nullable<int> FirmwareId) {
			// Id is a plain int, so it always carries a value. An unset or default Id is sent as
			// 0, never as NULL, and this slot is the only one written without a HasValue or null
			// test.
			this.Adapter.InsertCommand.Parameters[0].Value = ((int)(Id));
			// Every nullable block has the same shape: HasValue picks between the unwrapped value
			// and DBNull.Value, which is the ADO.NET marker for a database NULL. So a missing
			// value and a zero are different: 0 is sent as 0, and only an absent value becomes
			// NULL.
			if ((DictationRecordingMode.HasValue == true)) {
				// Slots 1 to 16 hold four recording profiles of four ints each, in the order
				// RecordingMode, MicrophoneSensitivity, DirectivityInHand, DirectivityOnDesk. For
				// profile p (dictation 0, SR 1, meeting 2, personal 3) and field f (0 to 3), the
				// slot is 1 + 4p + f. For example, dictation RecordingMode is 1 + 0 + 0 = 1.
				this.Adapter.InsertCommand.Parameters[1].Value = ((int)(DictationRecordingMode.Value));
			}
			else {
				// The else branch still writes the slot. If the same command object is used again,
				// skipping the assignment would leave the value from an earlier call in place
				// instead of NULL, because every slot from 0 to 243 is rewritten on every call.
				this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
			}
			// Dictation sensitivity is field 1 of profile 0, so 1 + 0 + 1 = 2. No range check
			// happens here: any int, negative or huge, is passed on unchanged.
			if ((DictationMicrophoneSensitivity.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[2].Value = ((int)(DictationMicrophoneSensitivity.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
			}
			// Dictation in-hand and on-desk directivity take fields 2 and 3, giving slots 3 and 4
			// and closing the first profile block.
			if ((DictationMicrophoneDirectivityInHand.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[3].Value = ((int)(DictationMicrophoneDirectivityInHand.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
			}
			if ((DictationMicrophoneDirectivityOnDesk.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[4].Value = ((int)(DictationMicrophoneDirectivityOnDesk.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
			}
			// The SR profile starts at 1 + 4·1 = 5, and its four settings fill slots 5 to 8 in the
			// same field order as dictation.
			if ((SRRecordingMode.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[5].Value = ((int)(SRRecordingMode.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
			}
			if ((SRMicrophoneSensitivity.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[6].Value = ((int)(SRMicrophoneSensitivity.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
			}
			if ((SRMicrophoneDirectivityInHand.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[7].Value = ((int)(SRMicrophoneDirectivityInHand.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
			}
			// SR on-desk directivity is field 3 of profile 1: 1 + 4 + 3 = 8, the last slot of the
			// SR block.
			if ((SRMicrophoneDirectivityOnDesk.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[8].Value = ((int)(SRMicrophoneDirectivityOnDesk.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
			}
			// The meeting profile is p = 2 and starts at slot 9. As a check, meeting in-hand
			// directivity is 1 + 8 + 2 = 11, which matches the slot written a few blocks below.
			if ((MeetingRecordingMode.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[9].Value = ((int)(MeetingRecordingMode.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
			}
			if ((MeetingMicrophoneSensitivity.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[10].Value = ((int)(MeetingMicrophoneSensitivity.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
			}
			if ((MeetingMicrophoneDirectivityInHand.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[11].Value = ((int)(MeetingMicrophoneDirectivityInHand.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
			}
			if ((MeetingMicrophoneDirectivityOnDesk.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[12].Value = ((int)(MeetingMicrophoneDirectivityOnDesk.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
			}
			// The personal profile is p = 3 and fills slots 13 to 16. Its on-desk directivity, 1 +
			// 12 + 3 = 16, is the last of the 16 profile slots.
			if ((PersonalRecordingMode.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[13].Value = ((int)(PersonalRecordingMode.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
			}
			if ((PersonalMicrophoneSensitivity.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[14].Value = ((int)(PersonalMicrophoneSensitivity.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
			}
			if ((PersonalMicrophoneDirectivityInHand.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[15].Value = ((int)(PersonalMicrophoneDirectivityInHand.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
			}
			if ((PersonalMicrophoneDirectivityOnDesk.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[16].Value = ((int)(PersonalMicrophoneDirectivityOnDesk.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
			}
			// ActiveRecordingProfile sits at slot 17, right after the profile blocks. It is an int
			// and is not checked against the four profiles, so whatever number the caller passes
			// is written.
			if ((ActiveRecordingProfile.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[17].Value = ((int)(ActiveRecordingProfile.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
			}
			// FileNamePrefixType (slot 18) and FileNamePrefixString (slot 19) are adjacent but
			// independent. Either can be NULL while the other holds a value, because nothing here
			// links them.
			if ((FileNamePrefixType.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[18].Value = ((int)(FileNamePrefixType.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
			}
			// Reference-typed arguments use a null test instead of HasValue, with the NULL branch
			// first. An empty string is not null, so it is passed as a value and not turned into
			// NULL.
			if ((FileNamePrefixString == null)) {
				this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[19].Value = ((string)(FileNamePrefixString));
			}
			// Slots 20 to 25 are six booleans: DLSButtonEnabled, DeviceBeep, NoiseReduction,
			// VoiceActivation, OneFile, RecordNotify. Each column can end up in three states:
			// true, false, or NULL when the caller passes no value.
			if ((DLSButtonEnabled.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[20].Value = ((bool)(DLSButtonEnabled.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
			}
			if ((DeviceBeep.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[21].Value = ((bool)(DeviceBeep.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
			}
			if ((NoiseReduction.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[22].Value = ((bool)(NoiseReduction.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
			}
			if ((VoiceActivation.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[23].Value = ((bool)(VoiceActivation.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
			}
			// OneFile is slot 24. Counting from DLSButtonEnabled at 20, it is the fifth flag (20 +
			// 4).
			if ((OneFile.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[24].Value = ((bool)(OneFile.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
			}
			if ((RecordNotify.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[25].Value = ((bool)(RecordNotify.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
			}
			// Appearance at slot 26 goes back to an int after the flag run. Any int is passed
			// through.
			if ((Appearance.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[26].Value = ((int)(Appearance.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
			}
			// Slots 27 to 30 hold KeywordDisplayArea1String to KeywordDisplayArea4String, with
			// area n at 26 + n. They are typed Nullable<int> and bound as int values, not strings.
			// For example, area 3 goes to 26 + 3 = 29.
			if ((KeywordDisplayArea1String.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[27].Value = ((int)(KeywordDisplayArea1String.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
			}
			if ((KeywordDisplayArea2String.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[28].Value = ((int)(KeywordDisplayArea2String.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
			}
			if ((KeywordDisplayArea3String.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[29].Value = ((int)(KeywordDisplayArea3String.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
			}
			if ((KeywordDisplayArea4String.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[30].Value = ((int)(KeywordDisplayArea4String.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
			}
			// Backlight (31) and DateTimeFormat (32) are ints with no validation here. An absent
			// value becomes NULL like every other nullable slot.
			if ((Backlight.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[31].Value = ((int)(Backlight.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
			}
			if ((DateTimeFormat.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[32].Value = ((int)(DateTimeFormat.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
			}
			// Slots 33 to 36 are the booleans SynchronizeDateTime, CueReviewSound, EnableUSBAudio
			// and USBHighPowerMode, in that order.
			if ((SynchronizeDateTime.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[33].Value = ((bool)(SynchronizeDateTime.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
			}
			if ((CueReviewSound.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[34].Value = ((bool)(CueReviewSound.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
			}
			if ((EnableUSBAudio.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[35].Value = ((bool)(EnableUSBAudio.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
			}
			if ((USBHighPowerMode.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[36].Value = ((bool)(USBHighPowerMode.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
			}
			// SliderJumpBackTime at slot 37 is a bare int. This method applies no unit and no
			// conversion, so the stored number is exactly the caller's.
			if ((SliderJumpBackTime.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[37].Value = ((int)(SliderJumpBackTime.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
			}
			// ObligatoryKeywordSelection (38, bool) and FootpedalMode (39, int) are the last
			// scalar settings before the keyword blocks.
			if ((ObligatoryKeywordSelection.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[38].Value = ((bool)(ObligatoryKeywordSelection.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
			}
			if ((FootpedalMode.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[39].Value = ((int)(FootpedalMode.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
			}
			// Slots 40 to 203 are four keyword blocks of 41 slots each: a Usage string followed by
			// Content1 to Content40. For keyword n and content k, Usage is at 40 + 41(n − 1) and
			// Content k is k slots after it. For example, Keyword3Content17 goes to 40 + 82 + 17 =
			// 139.
			if ((Keyword1Usage == null)) {
				this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[40].Value = ((string)(Keyword1Usage));
			}
			// Keyword1Content1 is Usage plus 1, so 41. From here on, each content slot of keyword
			// 1 is simply 40 + k.
			if ((Keyword1Content1 == null)) {
				this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[41].Value = ((string)(Keyword1Content1));
			}
			if ((Keyword1Content2 == null)) {
				this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[42].Value = ((string)(Keyword1Content2));
			}
			if ((Keyword1Content3 == null)) {
				this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[43].Value = ((string)(Keyword1Content3));
			}
			if ((Keyword1Content4 == null)) {
				this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[44].Value = ((string)(Keyword1Content4));
			}
			if ((Keyword1Content5 == null)) {
				this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[45].Value = ((string)(Keyword1Content5));
			}
			if ((Keyword1Content6 == null)) {
				this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[46].Value = ((string)(Keyword1Content6));
			}
			if ((Keyword1Content7 == null)) {
				this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[47].Value = ((string)(Keyword1Content7));
			}
			if ((Keyword1Content8 == null)) {
				this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[48].Value = ((string)(Keyword1Content8));
			}
			if ((Keyword1Content9 == null)) {
				this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[49].Value = ((string)(Keyword1Content9));
			}
			if ((Keyword1Content10 == null)) {
				this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[50].Value = ((string)(Keyword1Content10));
			}
			if ((Keyword1Content11 == null)) {
				this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[51].Value = ((string)(Keyword1Content11));
			}
			if ((Keyword1Content12 == null)) {
				this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[52].Value = ((string)(Keyword1Content12));
			}
			if ((Keyword1Content13 == null)) {
				this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[53].Value = ((string)(Keyword1Content13));
			}
			if ((Keyword1Content14 == null)) {
				this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[54].Value = ((string)(Keyword1Content14));
			}
			if ((Keyword1Content15 == null)) {
				this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[55].Value = ((string)(Keyword1Content15));
			}
			if ((Keyword1Content16 == null)) {
				this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[56].Value = ((string)(Keyword1Content16));
			}
			if ((Keyword1Content17 == null)) {
				this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[57].Value = ((string)(Keyword1Content17));
			}
			if ((Keyword1Content18 == null)) {
				this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[58].Value = ((string)(Keyword1Content18));
			}
			if ((Keyword1Content19 == null)) {
				this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[59].Value = ((string)(Keyword1Content19));
			}
			// A null content string becomes NULL only in its own column. It never shifts later
			// entries: Keyword1Content21 still lands at 61 whether or not Content20 was null.
			if ((Keyword1Content20 == null)) {
				this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[60].Value = ((string)(Keyword1Content20));
			}
			if ((Keyword1Content21 == null)) {
				this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[61].Value = ((string)(Keyword1Content21));
			}
			if ((Keyword1Content22 == null)) {
				this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[62].Value = ((string)(Keyword1Content22));
			}
			if ((Keyword1Content23 == null)) {
				this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[63].Value = ((string)(Keyword1Content23));
			}
			if ((Keyword1Content24 == null)) {
				this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[64].Value = ((string)(Keyword1Content24));
			}
			if ((Keyword1Content25 == null)) {
				this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[65].Value = ((string)(Keyword1Content25));
			}
			if ((Keyword1Content26 == null)) {
				this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[66].Value = ((string)(Keyword1Content26));
			}
			if ((Keyword1Content27 == null)) {
				this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[67].Value = ((string)(Keyword1Content27));
			}
			if ((Keyword1Content28 == null)) {
				this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[68].Value = ((string)(Keyword1Content28));
			}
			if ((Keyword1Content29 == null)) {
				this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[69].Value = ((string)(Keyword1Content29));
			}
			if ((Keyword1Content30 == null)) {
				this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[70].Value = ((string)(Keyword1Content30));
			}
			if ((Keyword1Content31 == null)) {
				this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[71].Value = ((string)(Keyword1Content31));
			}
			if ((Keyword1Content32 == null)) {
				this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[72].Value = ((string)(Keyword1Content32));
			}
			if ((Keyword1Content33 == null)) {
				this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[73].Value = ((string)(Keyword1Content33));
			}
			if ((Keyword1Content34 == null)) {
				this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[74].Value = ((string)(Keyword1Content34));
			}
			if ((Keyword1Content35 == null)) {
				this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[75].Value = ((string)(Keyword1Content35));
			}
			if ((Keyword1Content36 == null)) {
				this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[76].Value = ((string)(Keyword1Content36));
			}
			if ((Keyword1Content37 == null)) {
				this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[77].Value = ((string)(Keyword1Content37));
			}
			if ((Keyword1Content38 == null)) {
				this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[78].Value = ((string)(Keyword1Content38));
			}
			if ((Keyword1Content39 == null)) {
				this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[79].Value = ((string)(Keyword1Content39));
			}
			// Keyword1Content40 is 40 + 40 = 80, the last slot of the first block. The next slot
			// starts keyword 2.
			if ((Keyword1Content40 == null)) {
				this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[80].Value = ((string)(Keyword1Content40));
			}
			// Keyword2Usage is 40 + 41·1 = 81, exactly one 41-slot block after Keyword1Usage.
			if ((Keyword2Usage == null)) {
				this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[81].Value = ((string)(Keyword2Usage));
			}
			// Keyword2Content1 is 81 + 1 = 82. Keyword 2's content k is always 81 + k.
			if ((Keyword2Content1 == null)) {
				this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[82].Value = ((string)(Keyword2Content1));
			}
			if ((Keyword2Content2 == null)) {
				this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[83].Value = ((string)(Keyword2Content2));
			}
			if ((Keyword2Content3 == null)) {
				this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[84].Value = ((string)(Keyword2Content3));
			}
			if ((Keyword2Content4 == null)) {
				this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[85].Value = ((string)(Keyword2Content4));
			}
			if ((Keyword2Content5 == null)) {
				this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[86].Value = ((string)(Keyword2Content5));
			}
			if ((Keyword2Content6 == null)) {
				this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[87].Value = ((string)(Keyword2Content6));
			}
			if ((Keyword2Content7 == null)) {
				this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[88].Value = ((string)(Keyword2Content7));
			}
			if ((Keyword2Content8 == null)) {
				this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[89].Value = ((string)(Keyword2Content8));
			}
			if ((Keyword2Content9 == null)) {
				this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[90].Value = ((string)(Keyword2Content9));
			}
			if ((Keyword2Content10 == null)) {
				this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[91].Value = ((string)(Keyword2Content10));
			}
			if ((Keyword2Content11 == null)) {
				this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[92].Value = ((string)(Keyword2Content11));
			}
			if ((Keyword2Content12 == null)) {
				this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[93].Value = ((string)(Keyword2Content12));
			}
			if ((Keyword2Content13 == null)) {
				this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[94].Value = ((string)(Keyword2Content13));
			}
			if ((Keyword2Content14 == null)) {
				this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[95].Value = ((string)(Keyword2Content14));
			}
			if ((Keyword2Content15 == null)) {
				this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[96].Value = ((string)(Keyword2Content15));
			}
			if ((Keyword2Content16 == null)) {
				this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[97].Value = ((string)(Keyword2Content16));
			}
			if ((Keyword2Content17 == null)) {
				this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[98].Value = ((string)(Keyword2Content17));
			}
			if ((Keyword2Content18 == null)) {
				this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[99].Value = ((string)(Keyword2Content18));
			}
			if ((Keyword2Content19 == null)) {
				this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[100].Value = ((string)(Keyword2Content19));
			}
			// As a check of the formula, Keyword2Content20 is 81 + 20 = 101, which is the slot
			// used here.
			if ((Keyword2Content20 == null)) {
				this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[101].Value = ((string)(Keyword2Content20));
			}
			if ((Keyword2Content21 == null)) {
				this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[102].Value = ((string)(Keyword2Content21));
			}
			if ((Keyword2Content22 == null)) {
				this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[103].Value = ((string)(Keyword2Content22));
			}
			if ((Keyword2Content23 == null)) {
				this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[104].Value = ((string)(Keyword2Content23));
			}
			if ((Keyword2Content24 == null)) {
				this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[105].Value = ((string)(Keyword2Content24));
			}
			if ((Keyword2Content25 == null)) {
				this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[106].Value = ((string)(Keyword2Content25));
			}
			if ((Keyword2Content26 == null)) {
				this.Adapter.InsertCommand.Parameters[107].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[107].Value = ((string)(Keyword2Content26));
			}
			if ((Keyword2Content27 == null)) {
				this.Adapter.InsertCommand.Parameters[108].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[108].Value = ((string)(Keyword2Content27));
			}
			if ((Keyword2Content28 == null)) {
				this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[109].Value = ((string)(Keyword2Content28));
			}
			if ((Keyword2Content29 == null)) {
				this.Adapter.InsertCommand.Parameters[110].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[110].Value = ((string)(Keyword2Content29));
			}
			if ((Keyword2Content30 == null)) {
				this.Adapter.InsertCommand.Parameters[111].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[111].Value = ((string)(Keyword2Content30));
			}
			if ((Keyword2Content31 == null)) {
				this.Adapter.InsertCommand.Parameters[112].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[112].Value = ((string)(Keyword2Content31));
			}
			if ((Keyword2Content32 == null)) {
				this.Adapter.InsertCommand.Parameters[113].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[113].Value = ((string)(Keyword2Content32));
			}
			if ((Keyword2Content33 == null)) {
				this.Adapter.InsertCommand.Parameters[114].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[114].Value = ((string)(Keyword2Content33));
			}
			if ((Keyword2Content34 == null)) {
				this.Adapter.InsertCommand.Parameters[115].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[115].Value = ((string)(Keyword2Content34));
			}
			if ((Keyword2Content35 == null)) {
				this.Adapter.InsertCommand.Parameters[116].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[116].Value = ((string)(Keyword2Content35));
			}
			if ((Keyword2Content36 == null)) {
				this.Adapter.InsertCommand.Parameters[117].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[117].Value = ((string)(Keyword2Content36));
			}
			if ((Keyword2Content37 == null)) {
				this.Adapter.InsertCommand.Parameters[118].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[118].Value = ((string)(Keyword2Content37));
			}
			if ((Keyword2Content38 == null)) {
				this.Adapter.InsertCommand.Parameters[119].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[119].Value = ((string)(Keyword2Content38));
			}
			if ((Keyword2Content39 == null)) {
				this.Adapter.InsertCommand.Parameters[120].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[120].Value = ((string)(Keyword2Content39));
			}
			// Keyword2Content40 at 81 + 40 = 121 closes the second block.
			if ((Keyword2Content40 == null)) {
				this.Adapter.InsertCommand.Parameters[121].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[121].Value = ((string)(Keyword2Content40));
			}
			// Keyword3Usage is 40 + 41·2 = 122, the start of the third block.
			if ((Keyword3Usage == null)) {
				this.Adapter.InsertCommand.Parameters[122].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[122].Value = ((string)(Keyword3Usage));
			}
			if ((Keyword3Content1 == null)) {
				this.Adapter.InsertCommand.Parameters[123].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[123].Value = ((string)(Keyword3Content1));
			}
			if ((Keyword3Content2 == null)) {
				this.Adapter.InsertCommand.Parameters[124].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[124].Value = ((string)(Keyword3Content2));
			}
			if ((Keyword3Content3 == null)) {
				this.Adapter.InsertCommand.Parameters[125].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[125].Value = ((string)(Keyword3Content3));
			}
			if ((Keyword3Content4 == null)) {
				this.Adapter.InsertCommand.Parameters[126].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[126].Value = ((string)(Keyword3Content4));
			}
			if ((Keyword3Content5 == null)) {
				this.Adapter.InsertCommand.Parameters[127].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[127].Value = ((string)(Keyword3Content5));
			}
			if ((Keyword3Content6 == null)) {
				this.Adapter.InsertCommand.Parameters[128].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[128].Value = ((string)(Keyword3Content6));
			}
			if ((Keyword3Content7 == null)) {
				this.Adapter.InsertCommand.Parameters[129].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[129].Value = ((string)(Keyword3Content7));
			}
			if ((Keyword3Content8 == null)) {
				this.Adapter.InsertCommand.Parameters[130].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[130].Value = ((string)(Keyword3Content8));
			}
			if ((Keyword3Content9 == null)) {
				this.Adapter.InsertCommand.Parameters[131].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[131].Value = ((string)(Keyword3Content9));
			}
			if ((Keyword3Content10 == null)) {
				this.Adapter.InsertCommand.Parameters[132].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[132].Value = ((string)(Keyword3Content10));
			}
			if ((Keyword3Content11 == null)) {
				this.Adapter.InsertCommand.Parameters[133].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[133].Value = ((string)(Keyword3Content11));
			}
			if ((Keyword3Content12 == null)) {
				this.Adapter.InsertCommand.Parameters[134].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[134].Value = ((string)(Keyword3Content12));
			}
			if ((Keyword3Content13 == null)) {
				this.Adapter.InsertCommand.Parameters[135].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[135].Value = ((string)(Keyword3Content13));
			}
			if ((Keyword3Content14 == null)) {
				this.Adapter.InsertCommand.Parameters[136].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[136].Value = ((string)(Keyword3Content14));
			}
			if ((Keyword3Content15 == null)) {
				this.Adapter.InsertCommand.Parameters[137].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[137].Value = ((string)(Keyword3Content15));
			}
			if ((Keyword3Content16 == null)) {
				this.Adapter.InsertCommand.Parameters[138].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[138].Value = ((string)(Keyword3Content16));
			}
			if ((Keyword3Content17 == null)) {
				this.Adapter.InsertCommand.Parameters[139].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[139].Value = ((string)(Keyword3Content17));
			}
			if ((Keyword3Content18 == null)) {
				this.Adapter.InsertCommand.Parameters[140].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[140].Value = ((string)(Keyword3Content18));
			}
			// Keyword3Content19 is 122 + 19 = 141, consistent with the block formula.
			if ((Keyword3Content19 == null)) {
				this.Adapter.InsertCommand.Parameters[141].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[141].Value = ((string)(Keyword3Content19));
			}
			if ((Keyword3Content20 == null)) {
				this.Adapter.InsertCommand.Parameters[142].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[142].Value = ((string)(Keyword3Content20));
			}
			if ((Keyword3Content21 == null)) {
				this.Adapter.InsertCommand.Parameters[143].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[143].Value = ((string)(Keyword3Content21));
			}
			if ((Keyword3Content22 == null)) {
				this.Adapter.InsertCommand.Parameters[144].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[144].Value = ((string)(Keyword3Content22));
			}
			if ((Keyword3Content23 == null)) {
				this.Adapter.InsertCommand.Parameters[145].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[145].Value = ((string)(Keyword3Content23));
			}
			if ((Keyword3Content24 == null)) {
				this.Adapter.InsertCommand.Parameters[146].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[146].Value = ((string)(Keyword3Content24));
			}
			if ((Keyword3Content25 == null)) {
				this.Adapter.InsertCommand.Parameters[147].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[147].Value = ((string)(Keyword3Content25));
			}
			if ((Keyword3Content26 == null)) {
				this.Adapter.InsertCommand.Parameters[148].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[148].Value = ((string)(Keyword3Content26));
			}
			if ((Keyword3Content27 == null)) {
				this.Adapter.InsertCommand.Parameters[149].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[149].Value = ((string)(Keyword3Content27));
			}
			if ((Keyword3Content28 == null)) {
				this.Adapter.InsertCommand.Parameters[150].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[150].Value = ((string)(Keyword3Content28));
			}
			if ((Keyword3Content29 == null)) {
				this.Adapter.InsertCommand.Parameters[151].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[151].Value = ((string)(Keyword3Content29));
			}
			if ((Keyword3Content30 == null)) {
				this.Adapter.InsertCommand.Parameters[152].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[152].Value = ((string)(Keyword3Content30));
			}
			if ((Keyword3Content31 == null)) {
				this.Adapter.InsertCommand.Parameters[153].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[153].Value = ((string)(Keyword3Content31));
			}
			if ((Keyword3Content32 == null)) {
				this.Adapter.InsertCommand.Parameters[154].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[154].Value = ((string)(Keyword3Content32));
			}
			if ((Keyword3Content33 == null)) {
				this.Adapter.InsertCommand.Parameters[155].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[155].Value = ((string)(Keyword3Content33));
			}
			if ((Keyword3Content34 == null)) {
				this.Adapter.InsertCommand.Parameters[156].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[156].Value = ((string)(Keyword3Content34));
			}
			if ((Keyword3Content35 == null)) {
				this.Adapter.InsertCommand.Parameters[157].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[157].Value = ((string)(Keyword3Content35));
			}
			if ((Keyword3Content36 == null)) {
				this.Adapter.InsertCommand.Parameters[158].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[158].Value = ((string)(Keyword3Content36));
			}
			if ((Keyword3Content37 == null)) {
				this.Adapter.InsertCommand.Parameters[159].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[159].Value = ((string)(Keyword3Content37));
			}
			if ((Keyword3Content38 == null)) {
				this.Adapter.InsertCommand.Parameters[160].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[160].Value = ((string)(Keyword3Content38));
			}
			if ((Keyword3Content39 == null)) {
				this.Adapter.InsertCommand.Parameters[161].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[161].Value = ((string)(Keyword3Content39));
			}
			// Keyword3Content40 at 122 + 40 = 162 ends the third block.
			if ((Keyword3Content40 == null)) {
				this.Adapter.InsertCommand.Parameters[162].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[162].Value = ((string)(Keyword3Content40));
			}
			// Keyword4Usage is 40 + 41·3 = 163, the start of the last keyword block.
			if ((Keyword4Usage == null)) {
				this.Adapter.InsertCommand.Parameters[163].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[163].Value = ((string)(Keyword4Usage));
			}
			if ((Keyword4Content1 == null)) {
				this.Adapter.InsertCommand.Parameters[164].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[164].Value = ((string)(Keyword4Content1));
			}
			if ((Keyword4Content2 == null)) {
				this.Adapter.InsertCommand.Parameters[165].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[165].Value = ((string)(Keyword4Content2));
			}
			if ((Keyword4Content3 == null)) {
				this.Adapter.InsertCommand.Parameters[166].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[166].Value = ((string)(Keyword4Content3));
			}
			if ((Keyword4Content4 == null)) {
				this.Adapter.InsertCommand.Parameters[167].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[167].Value = ((string)(Keyword4Content4));
			}
			if ((Keyword4Content5 == null)) {
				this.Adapter.InsertCommand.Parameters[168].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[168].Value = ((string)(Keyword4Content5));
			}
			if ((Keyword4Content6 == null)) {
				this.Adapter.InsertCommand.Parameters[169].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[169].Value = ((string)(Keyword4Content6));
			}
			if ((Keyword4Content7 == null)) {
				this.Adapter.InsertCommand.Parameters[170].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[170].Value = ((string)(Keyword4Content7));
			}
			if ((Keyword4Content8 == null)) {
				this.Adapter.InsertCommand.Parameters[171].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[171].Value = ((string)(Keyword4Content8));
			}
			if ((Keyword4Content9 == null)) {
				this.Adapter.InsertCommand.Parameters[172].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[172].Value = ((string)(Keyword4Content9));
			}
			if ((Keyword4Content10 == null)) {
				this.Adapter.InsertCommand.Parameters[173].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[173].Value = ((string)(Keyword4Content10));
			}
			if ((Keyword4Content11 == null)) {
				this.Adapter.InsertCommand.Parameters[174].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[174].Value = ((string)(Keyword4Content11));
			}
			if ((Keyword4Content12 == null)) {
				this.Adapter.InsertCommand.Parameters[175].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[175].Value = ((string)(Keyword4Content12));
			}
			if ((Keyword4Content13 == null)) {
				this.Adapter.InsertCommand.Parameters[176].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[176].Value = ((string)(Keyword4Content13));
			}
			if ((Keyword4Content14 == null)) {
				this.Adapter.InsertCommand.Parameters[177].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[177].Value = ((string)(Keyword4Content14));
			}
			if ((Keyword4Content15 == null)) {
				this.Adapter.InsertCommand.Parameters[178].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[178].Value = ((string)(Keyword4Content15));
			}
			if ((Keyword4Content16 == null)) {
				this.Adapter.InsertCommand.Parameters[179].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[179].Value = ((string)(Keyword4Content16));
			}
			if ((Keyword4Content17 == null)) {
				this.Adapter.InsertCommand.Parameters[180].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[180].Value = ((string)(Keyword4Content17));
			}
			if ((Keyword4Content18 == null)) {
				this.Adapter.InsertCommand.Parameters[181].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[181].Value = ((string)(Keyword4Content18));
			}
			if ((Keyword4Content19 == null)) {
				this.Adapter.InsertCommand.Parameters[182].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[182].Value = ((string)(Keyword4Content19));
			}
			// Keyword4Content20 is 163 + 20 = 183.
			if ((Keyword4Content20 == null)) {
				this.Adapter.InsertCommand.Parameters[183].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[183].Value = ((string)(Keyword4Content20));
			}
			if ((Keyword4Content21 == null)) {
				this.Adapter.InsertCommand.Parameters[184].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[184].Value = ((string)(Keyword4Content21));
			}
			if ((Keyword4Content22 == null)) {
				this.Adapter.InsertCommand.Parameters[185].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[185].Value = ((string)(Keyword4Content22));
			}
			if ((Keyword4Content23 == null)) {
				this.Adapter.InsertCommand.Parameters[186].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[186].Value = ((string)(Keyword4Content23));
			}
			if ((Keyword4Content24 == null)) {
				this.Adapter.InsertCommand.Parameters[187].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[187].Value = ((string)(Keyword4Content24));
			}
			if ((Keyword4Content25 == null)) {
				this.Adapter.InsertCommand.Parameters[188].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[188].Value = ((string)(Keyword4Content25));
			}
			if ((Keyword4Content26 == null)) {
				this.Adapter.InsertCommand.Parameters[189].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[189].Value = ((string)(Keyword4Content26));
			}
			if ((Keyword4Content27 == null)) {
				this.Adapter.InsertCommand.Parameters[190].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[190].Value = ((string)(Keyword4Content27));
			}
			if ((Keyword4Content28 == null)) {
				this.Adapter.InsertCommand.Parameters[191].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[191].Value = ((string)(Keyword4Content28));
			}
			if ((Keyword4Content29 == null)) {
				this.Adapter.InsertCommand.Parameters[192].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[192].Value = ((string)(Keyword4Content29));
			}
			if ((Keyword4Content30 == null)) {
				this.Adapter.InsertCommand.Parameters[193].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[193].Value = ((string)(Keyword4Content30));
			}
			if ((Keyword4Content31 == null)) {
				this.Adapter.InsertCommand.Parameters[194].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[194].Value = ((string)(Keyword4Content31));
			}
			if ((Keyword4Content32 == null)) {
				this.Adapter.InsertCommand.Parameters[195].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[195].Value = ((string)(Keyword4Content32));
			}
			if ((Keyword4Content33 == null)) {
				this.Adapter.InsertCommand.Parameters[196].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[196].Value = ((string)(Keyword4Content33));
			}
			if ((Keyword4Content34 == null)) {
				this.Adapter.InsertCommand.Parameters[197].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[197].Value = ((string)(Keyword4Content34));
			}
			if ((Keyword4Content35 == null)) {
				this.Adapter.InsertCommand.Parameters[198].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[198].Value = ((string)(Keyword4Content35));
			}
			if ((Keyword4Content36 == null)) {
				this.Adapter.InsertCommand.Parameters[199].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[199].Value = ((string)(Keyword4Content36));
			}
			if ((Keyword4Content37 == null)) {
				this.Adapter.InsertCommand.Parameters[200].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[200].Value = ((string)(Keyword4Content37));
			}
			if ((Keyword4Content38 == null)) {
				this.Adapter.InsertCommand.Parameters[201].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[201].Value = ((string)(Keyword4Content38));
			}
			if ((Keyword4Content39 == null)) {
				this.Adapter.InsertCommand.Parameters[202].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[202].Value = ((string)(Keyword4Content39));
			}
			// Keyword4Content40 at 163 + 40 = 203 is the last of the 4 × 41 = 164 keyword string
			// slots, which span 40 to 203.
			if ((Keyword4Content40 == null)) {
				this.Adapter.InsertCommand.Parameters[203].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[203].Value = ((string)(Keyword4Content40));
			}
			// The per-keyword barcode flags follow the string blocks at slots 204 to 207, with
			// keyword n at 203 + n. For example, Keyword2BarcodeScan goes to 205.
			if ((Keyword1BarcodeScan.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[204].Value = ((bool)(Keyword1BarcodeScan.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[204].Value = global::System.DBNull.Value;
			}
			if ((Keyword2BarcodeScan.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[205].Value = ((bool)(Keyword2BarcodeScan.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[205].Value = global::System.DBNull.Value;
			}
			if ((Keyword3BarcodeScan.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[206].Value = ((bool)(Keyword3BarcodeScan.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[206].Value = global::System.DBNull.Value;
			}
			if ((Keyword4BarcodeScan.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[207].Value = ((bool)(Keyword4BarcodeScan.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[207].Value = global::System.DBNull.Value;
			}
			// The mandatory flags come next at 208 to 211, with keyword n at 207 + n. For example,
			// Keyword3Mandatory goes to 210. They are separate from the barcode flags, so any mix
			// of the two is stored as given.
			if ((Keyword1Mandatory.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[208].Value = ((bool)(Keyword1Mandatory.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[208].Value = global::System.DBNull.Value;
			}
			if ((Keyword2Mandatory.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[209].Value = ((bool)(Keyword2Mandatory.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[209].Value = global::System.DBNull.Value;
			}
			if ((Keyword3Mandatory.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[210].Value = ((bool)(Keyword3Mandatory.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[210].Value = global::System.DBNull.Value;
			}
			if ((Keyword4Mandatory.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[211].Value = ((bool)(Keyword4Mandatory.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[211].Value = global::System.DBNull.Value;
			}
			// DownloadFilter at slot 212 is an int passed through without checks.
			if ((DownloadFilter.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[212].Value = ((int)(DownloadFilter.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[212].Value = global::System.DBNull.Value;
			}
			// Keyword1String is at slot 213, after all the keyword blocks and flags, not next to
			// Keyword1Usage at 40. Its value is independent of the keyword 1 block, and a null
			// string becomes NULL here as well.
			if ((Keyword1String == null)) {
				this.Adapter.InsertCommand.Parameters[213].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[213].Value = ((string)(Keyword1String));
			}
			// DeleteFilesAfterDownload (214) and EOLButtonEnabled (215) are tri-state booleans
			// like the other flags.
			if ((DeleteFilesAfterDownload.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[214].Value = ((bool)(DeleteFilesAfterDownload.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[214].Value = global::System.DBNull.Value;
			}
			if ((EOLButtonEnabled.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[215].Value = ((bool)(EOLButtonEnabled.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[215].Value = global::System.DBNull.Value;
			}
			// FourPosSwitch (216) and BarcodeScanButton (217) are ints. The values are passed as
			// given, with no mapping applied here.
			if ((FourPosSwitch.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[216].Value = ((int)(FourPosSwitch.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[216].Value = global::System.DBNull.Value;
			}
			if ((BarcodeScanButton.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[217].Value = ((int)(BarcodeScanButton.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[217].Value = global::System.DBNull.Value;
			}
			// PlusButtonEnabled (218) and MinusButtonEnabled (219) are independent booleans. Both
			// may be true, false or NULL at once.
			if ((PlusButtonEnabled.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[218].Value = ((bool)(PlusButtonEnabled.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[218].Value = global::System.DBNull.Value;
			}
			if ((MinusButtonEnabled.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[219].Value = ((bool)(MinusButtonEnabled.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[219].Value = global::System.DBNull.Value;
			}
			// Slots 220 to 234 hold three smart buttons of five ints each, in the order StopNew,
			// Stop, Record, RecordStandby, Play. Button b (1 to 3) and slot s (0 to 4) map to 220
			// + 5(b − 1) + s. For example, SmartButton2RecordConfiguration is 220 + 5 + 2 = 227.
			if ((SmartButton1StopNewConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[220].Value = ((int)(SmartButton1StopNewConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[220].Value = global::System.DBNull.Value;
			}
			if ((SmartButton1StopConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[221].Value = ((int)(SmartButton1StopConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[221].Value = global::System.DBNull.Value;
			}
			if ((SmartButton1RecordConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[222].Value = ((int)(SmartButton1RecordConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[222].Value = global::System.DBNull.Value;
			}
			// SmartButton1RecordStandbyConfiguration is s = 3 for button 1: 220 + 0 + 3 = 223.
			if ((SmartButton1RecordStandbyConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[223].Value = ((int)(SmartButton1RecordStandbyConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[223].Value = global::System.DBNull.Value;
			}
			if ((SmartButton1PlayConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[224].Value = ((int)(SmartButton1PlayConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[224].Value = global::System.DBNull.Value;
			}
			// Smart button 2 starts at 220 + 5 = 225 and uses the same five-slot order as button
			// 1.
			if ((SmartButton2StopNewConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[225].Value = ((int)(SmartButton2StopNewConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[225].Value = global::System.DBNull.Value;
			}
			if ((SmartButton2StopConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[226].Value = ((int)(SmartButton2StopConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[226].Value = global::System.DBNull.Value;
			}
			if ((SmartButton2RecordConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[227].Value = ((int)(SmartButton2RecordConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[227].Value = global::System.DBNull.Value;
			}
			if ((SmartButton2RecordStandbyConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[228].Value = ((int)(SmartButton2RecordStandbyConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[228].Value = global::System.DBNull.Value;
			}
			if ((SmartButton2PlayConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[229].Value = ((int)(SmartButton2PlayConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[229].Value = global::System.DBNull.Value;
			}
			// Smart button 3 starts at 230. Its Play slot, 220 + 10 + 4 = 234, is the last
			// smart-button parameter.
			if ((SmartButton3StopNewConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[230].Value = ((int)(SmartButton3StopNewConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[230].Value = global::System.DBNull.Value;
			}
			if ((SmartButton3StopConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[231].Value = ((int)(SmartButton3StopConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[231].Value = global::System.DBNull.Value;
			}
			if ((SmartButton3RecordConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[232].Value = ((int)(SmartButton3RecordConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[232].Value = global::System.DBNull.Value;
			}
			if ((SmartButton3RecordStandbyConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[233].Value = ((int)(SmartButton3RecordStandbyConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[233].Value = global::System.DBNull.Value;
			}
			if ((SmartButton3PlayConfiguration.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[234].Value = ((int)(SmartButton3PlayConfiguration.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[234].Value = global::System.DBNull.Value;
			}
			// ProtectDevice at 235 is a boolean. This method only stores it and does nothing else
			// with it.
			if ((ProtectDevice.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[235].Value = ((bool)(ProtectDevice.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[235].Value = global::System.DBNull.Value;
			}
			// EditMode (236) and LockTime (237) are ints sent unchanged. A missing LockTime
			// becomes NULL, not 0.
			if ((EditMode.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[236].Value = ((int)(EditMode.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[236].Value = global::System.DBNull.Value;
			}
			if ((LockTime.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[237].Value = ((int)(LockTime.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[237].Value = global::System.DBNull.Value;
			}
			// FirmwareFileId at 238 is stored as given. This method does not check that the id
			// refers to an existing record.
			if ((FirmwareFileId.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[238].Value = ((int)(FirmwareFileId.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[238].Value = global::System.DBNull.Value;
			}
			// MassStorageWriteProtection at 239 is the last boolean in the list.
			if ((MassStorageWriteProtection.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[239].Value = ((bool)(MassStorageWriteProtection.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[239].Value = global::System.DBNull.Value;
			}
			// WelcomeScreenBitmapId at 240 and WelcomeScreenImageId at 242 are separate columns.
			// Both can be set, or either can be NULL.
			if ((WelcomeScreenBitmapId.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[240].Value = ((int)(WelcomeScreenBitmapId.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[240].Value = global::System.DBNull.Value;
			}
			// SecuritySettings at 241 is the only byte array and uses a null test like the
			// strings. A zero-length array is not null, so it is passed as a value rather than
			// NULL.
			if ((SecuritySettings == null)) {
				this.Adapter.InsertCommand.Parameters[241].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[241].Value = ((byte[])(SecuritySettings));
			}
			// WelcomeScreenImageId goes to slot 242, directly after the security bytes.
			if ((WelcomeScreenImageId.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[242].Value = ((int)(WelcomeScreenImageId.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[242].Value = global::System.DBNull.Value;
			}
			// FirmwareId at 243 is the final parameter. Slots 0 to 243 give 244 in total, and all
			// of them have been written by this point.
			if ((FirmwareId.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[243].Value = ((int)(FirmwareId.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[243].Value = global::System.DBNull.Value;
			}
			// The state is captured before any Open call, so the finally block can restore it.
			// Without it, the method could not tell a connection it opened itself from one the
			// caller had already opened.
			global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
			// ConnectionState is a flags enum, so the test masks out the Open bit instead of
			// comparing for equality. For example, Open | Executing is 1 | 4 = 5, and 5 & 1 = 1
			// equals Open, so no second Open call is made.
			if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
						!= global::System.Data.ConnectionState.Open)) {
				// Open sits outside the try. If it throws, the finally block never runs, which is
				// harmless because no connection was opened.
				this.Adapter.InsertCommand.Connection.Open();
			}
			// The try/finally ties the close to the open, even when ExecuteNonQuery throws. The
			// exception still reaches the caller after the finally block runs.
			try {
				// All parameter values are in place before execution. The returned int is the
				// affected-row count as reported by the provider for this command.
				int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
				// Returning inside the try still runs the finally block before control reaches the
				// caller.
				return returnValue;
			}
			finally {
				// The connection is closed only if it was Closed on entry. A connection the caller
				// opened, such as one shared across several commands, is left open. For example,
				// if the caller passes an open connection, previousConnectionState is Open and
				// nothing is closed.
				if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
					// This closes the connection that this call opened, so a standalone Insert
					// leaves the connection as it found it.
					this.Adapter.InsertCommand.Connection.Close();
				}
			}
		}
	}
}
#pragma warning restore 1591
