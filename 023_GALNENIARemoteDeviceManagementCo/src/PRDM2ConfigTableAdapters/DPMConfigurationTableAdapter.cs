/*
 * Saves one row of settings through the update command held by this class's Adapter member, and
 * returns the affected-row count that the command reports. The single Update method takes 124
 * arguments and copies them by position into the command's parameter slots 0 to 123. Each
 * value-less Nullable argument and each null string is stored as DBNull.Value. The method then
 * opens the connection if it is not already open, runs the command once, and closes the connection
 * only if it started closed. The command and its parameters are state shared across calls, and
 * every call rewrites all 124 slots before executing, so no value from an earlier call carries
 * over.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters
{
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class DPMConfigurationTableAdapter
    {

        /// <summary>
        /// Writes every argument into Adapter.UpdateCommand by position and runs the command once.
        /// Argument n always goes to Parameters[n], from Id at 0 to Original_Id at 123; names play
        /// no part in the mapping. Adding, removing or reordering an argument therefore has to be
        /// matched in the command's parameter collection, or values will land in the wrong columns.
        /// DataObjectMethod(Update, true) marks this as the default update method for data-source
        /// binding. DebuggerNonUserCode makes the debugger step over this body.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int Id, global::System.Nullable<int> FirmwareFileId, global::System.Nullable<bool> ProtectDevice, global::System.Nullable<int> BarcodeScanButton, global::System.Nullable<int> BarcodeMode, global::System.Nullable<int> FourPosSwitch, global::System.Nullable<int> FunctionKey, global::System.Nullable<bool> EOLButtonEnabled, global::System.Nullable<bool> DeleteFilesAfterDownload, string Keyword1String, global::System.Nullable<int> DownloadFilter, string KeywordInputOptions, string Keyword4Content20, string Keyword4Content19, string Keyword4Content18, string Keyword4Content17, string Keyword4Content16, string Keyword4Content15, string Keyword4Content14, string Keyword4Content13, string Keyword4Content12, string Keyword4Content11, string Keyword4Content10, string Keyword4Content9, string Keyword4Content8, string Keyword4Content7, string Keyword4Content6, string Keyword4Content5, string Keyword4Content4, string Keyword4Content3, string Keyword4Content2, string Keyword4Content1, string Keyword4Usage, string Keyword3Content20, string Keyword3Content19, string Keyword3Content18, string Keyword3Content17, string Keyword3Content16, string Keyword3Content15, string Keyword3Content14, string Keyword3Content13, string Keyword3Content12, string Keyword3Content11, string Keyword3Content10, string Keyword3Content9, string Keyword3Content8, string Keyword3Content7, string Keyword3Content6, string Keyword3Content5, string Keyword3Content4, string Keyword3Content3, string Keyword3Content2, string Keyword3Content1, string Keyword3Usage, string Keyword2Content20, string Keyword2Content19, string Keyword2Content18, string Keyword2Content17, string Keyword2Content16, string Keyword2Content15, string Keyword2Content14, string Keyword2Content13, string Keyword2Content12, string Keyword2Content11, string Keyword2Content10, string Keyword2Content9, string Keyword2Content8, string Keyword2Content7, string Keyword2Content6, string Keyword2Content5, string Keyword2Content4, string Keyword2Content3, string Keyword2Content2, string Keyword2Content1, string Keyword2Usage, string Keyword1Content20, string Keyword1Content19, string Keyword1Content18, string Keyword1Content17, string Keyword1Content16, string Keyword1Content15, string Keyword1Content14, string Keyword1Content13, string Keyword1Content12, string Keyword1Content11, string Keyword1Content10, string Keyword1Content9, string Keyword1Content8, string Keyword1Content7, string Keyword1Content6, string Keyword1Content5, string Keyword1Content4, string Keyword1Content3, string Keyword1Content2, string Keyword1Content1, string Keyword1Usage, global::System.Nullable<int> RequiredInputType, global::System.Nullable<int> UserStringCount, global::System.Nullable<int> DateTimeFormat, global::System.Nullable<int> Appearance, global::System.Nullable<bool> RecordNotify, global::System.Nullable<bool> OneFile, global::System.Nullable<bool> VoiceActivation, global::System.Nullable<bool> NoiseReduction, global::System.Nullable<bool> DeviceBeep, global::System.Nullable<bool> DLSButtonEnabled, string FileNamePrefixString, global::System.Nullable<int> FileNamePrefixType, global::System.Nullable<int> MicrophoneSensitivity, global::System.Nullable<bool> PCMEnabled, global::System.Nullable<int> RecordingMode, global::System.Nullable<bool> ProMode, global::System.Nullable<bool> AppendMode, global::System.Nullable<int> LockTime, global::System.Nullable<bool> EnableUSBAudio, global::System.Nullable<bool> USBHighPowerMode, global::System.Nullable<int> LowerArea, global::System.Nullable<bool> CueReviewSound, global::System.Nullable<bool> SynchronizeDateTime, global::System.Nullable<int> SliderJumpBackTime, global::System.Nullable<bool> MassStorageWriteProtection, global::System.Nullable<bool> ObligatoryKeywordSelection, global::System.Nullable<int> FirmwareId, int Original_Id)
        {
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(Id));
            // Id went to slot 0 unconditionally because an int cannot be null. From here each
            // Nullable argument is tested with HasValue, and a missing value is stored as
            // DBNull.Value rather than null, because ADO.NET treats a parameter whose Value is
            // null as not supplied instead of sending NULL.
            if ((FirmwareFileId.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((int)(FirmwareFileId.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            // ProtectDevice is argument index 2 and fills slot 2. That equality of argument index
            // and slot index holds for every argument down to Original_Id.
            if ((ProtectDevice.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((bool)(ProtectDevice.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            // BarcodeScanButton, slot 3. A value-less argument is sent as NULL, not skipped: this
            // method has no way to leave a slot out of the command, so a caller that wants to keep
            // a setting must pass its current value back in.
            if ((BarcodeScanButton.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((int)(BarcodeScanButton.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            // BarcodeMode, slot 4. The int cast on .Value only unwraps the Nullable; no range
            // check is applied, so any int reaches the database as given.
            if ((BarcodeMode.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((int)(BarcodeMode.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            // FourPosSwitch, slot 5. As with the other int settings, the value is passed through
            // unchanged and any allowed set of values is not enforced here.
            if ((FourPosSwitch.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((int)(FourPosSwitch.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            // FunctionKey, slot 6. Reading .Value only inside the HasValue branch keeps Nullable
            // from throwing InvalidOperationException on an empty argument.
            if ((FunctionKey.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((int)(FunctionKey.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            // EOLButtonEnabled, slot 7. A bool? lets a caller send true, false or NULL; false is a
            // real value and is not turned into NULL.
            if ((EOLButtonEnabled.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((bool)(EOLButtonEnabled.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            // DeleteFilesAfterDownload, slot 8, ends the leading run of Nullable settings; the
            // first string argument follows at slot 9.
            if ((DeleteFilesAfterDownload.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((bool)(DeleteFilesAfterDownload.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            // Strings reverse the test and check for null first. Only a null reference in
            // Keyword1String (slot 9) becomes DBNull.Value; a string of length zero is passed
            // unchanged, so the two reach the command differently.
            if ((Keyword1String == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((string)(Keyword1String));
            }
            // DownloadFilter, slot 10, sits between two standalone strings, so slot order here
            // follows the argument list and does not group values by type.
            if ((DownloadFilter.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((int)(DownloadFilter.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            // KeywordInputOptions, slot 11, is the last argument before the four keyword blocks
            // that fill slots 12 through 95.
            if ((KeywordInputOptions == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((string)(KeywordInputOptions));
            }
            // Slots 12 to 95 hold four blocks of 21 strings: Keyword4 first, down to Keyword1.
            // Within each block the contents run from Content20 down to Content1, followed by
            // Usage. KeywordK ContentM sits at 12 + (4 - K) * 21 + (20 - M); for Keyword4Content20
            // that gives 12 + 0 + 0 = 12.
            if ((Keyword4Content20 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((string)(Keyword4Content20));
            }
            // Keyword4Content19 is at 12 + 0 + (20 - 19) = 13, one slot after Content20, because
            // contents count downward.
            if ((Keyword4Content19 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((string)(Keyword4Content19));
            }
            // Keyword4Content18 maps to slot 14. A null content is sent as NULL the same way as
            // every other slot in the block.
            if ((Keyword4Content18 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((string)(Keyword4Content18));
            }
            // Keyword4Content17, slot 15. Strings are passed without trimming or length checks, so
            // no length limit is enforced by this method.
            if ((Keyword4Content17 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((string)(Keyword4Content17));
            }
            // Keyword4Content16, slot 16 = 12 + (20 - 16). Throughout Keyword4's contents the
            // content number plus the slot index is 32, here 16 + 16.
            if ((Keyword4Content16 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((string)(Keyword4Content16));
            }
            // Keyword4Content15, slot 17, and 15 + 17 = 32 again. Checking that sum is a quick way
            // to verify an index when editing this block.
            if ((Keyword4Content15 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((string)(Keyword4Content15));
            }
            // Keyword4Content14, slot 18. Every content argument is a string, so a call that
            // passes two of them in the wrong order still compiles; the slot a value lands in
            // follows its argument position only.
            if ((Keyword4Content14 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((string)(Keyword4Content14));
            }
            // Keyword4Content13, slot 19 = 12 + (20 - 13). It is the eighth content of the block.
            if ((Keyword4Content13 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((string)(Keyword4Content13));
            }
            // Keyword4Content12, slot 20. Eight contents, 20 down to 13, come before it in this
            // block.
            if ((Keyword4Content12 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((string)(Keyword4Content12));
            }
            // Keyword4Content11, slot 21. Inserting a content anywhere in a block would shift this
            // slot and every later one, including all the settings after slot 95.
            if ((Keyword4Content11 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((string)(Keyword4Content11));
            }
            // Keyword4Content10 takes slot 22, ten past the block start of 12, which matches the
            // offset 20 - 10.
            if ((Keyword4Content10 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((string)(Keyword4Content10));
            }
            // Keyword4Content9, slot 23. Single-digit content numbers follow the same formula: 12
            // + (20 - 9) = 23.
            if ((Keyword4Content9 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((string)(Keyword4Content9));
            }
            // Keyword4Content8, slot 24. The null test runs on every call, so a slot's value is
            // always replaced, never kept from a previous call.
            if ((Keyword4Content8 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((string)(Keyword4Content8));
            }
            // Keyword4Content7, slot 25. Parameters is indexed by position, so a command with
            // fewer than 124 entries makes the first missing index throw before the connection is
            // touched or anything runs.
            if ((Keyword4Content7 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((string)(Keyword4Content7));
            }
            // Keyword4Content6, slot 26. The cast to SqlParameter throws if the command holds a
            // different parameter type, again before any database work.
            if ((Keyword4Content6 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((string)(Keyword4Content6));
            }
            // Keyword4Content5, slot 27 = 12 + 15. 5 + 27 keeps the block sum at 32.
            if ((Keyword4Content5 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((string)(Keyword4Content5));
            }
            // Keyword4Content4, slot 28. Content3, Content2, Content1 and Usage remain, ending the
            // block at 32.
            if ((Keyword4Content4 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = ((string)(Keyword4Content4));
            }
            // Keyword4Content3 goes to slot 29, the third-from-last content slot of the block.
            if ((Keyword4Content3 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = ((string)(Keyword4Content3));
            }
            // Keyword4Content2, slot 30 = 12 + 18.
            if ((Keyword4Content2 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = ((string)(Keyword4Content2));
            }
            // Keyword4Content1, slot 31, is Keyword4's last content. Its offset of 19 is the
            // largest content offset in any block.
            if ((Keyword4Content1 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = ((string)(Keyword4Content1));
            }
            // Keyword4Usage ends the first block at slot 32 = 12 + (4 - 4) * 21 + 20. Each Usage
            // string follows its block's twenty contents rather than coming before them.
            if ((Keyword4Usage == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = ((string)(Keyword4Usage));
            }
            // Keyword3's block starts at 12 + (4 - 3) * 21 = 33, exactly 21 slots after
            // Keyword4Content20, so Keyword3Content20 is slot 33.
            if ((Keyword3Content20 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = ((string)(Keyword3Content20));
            }
            // Keyword3Content19, slot 34. Within Keyword3 the content number plus the slot index
            // is 53, here 19 + 34.
            if ((Keyword3Content19 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = ((string)(Keyword3Content19));
            }
            // Keyword3Content18, slot 35, and 18 + 35 = 53.
            if ((Keyword3Content18 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = ((string)(Keyword3Content18));
            }
            // Keyword3Content17, slot 36. That is Keyword4Content17's slot 15 shifted up by one
            // block of 21.
            if ((Keyword3Content17 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = ((string)(Keyword3Content17));
            }
            // Keyword3Content16 goes to slot 37. A null content still fills its slot, as DBNull,
            // so later indexes never move.
            if ((Keyword3Content16 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = ((string)(Keyword3Content16));
            }
            // Keyword3Content15, slot 38 = 33 + 5.
            if ((Keyword3Content15 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = ((string)(Keyword3Content15));
            }
            // Keyword3Content14, slot 39. Each content is compared only with null, so strings made
            // only of whitespace go through as they are.
            if ((Keyword3Content14 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = ((string)(Keyword3Content14));
            }
            // Keyword3Content13, slot 40 = 12 + 21 + 7.
            if ((Keyword3Content13 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = ((string)(Keyword3Content13));
            }
            // Keyword3Content12 goes to slot 41, 21 above Keyword4Content12's slot 20.
            if ((Keyword3Content12 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[41])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[41])).Value = ((string)(Keyword3Content12));
            }
            // Keyword3Content11, slot 42. The Keyword3 block spans 33 to 53 inclusive, 21 slots.
            if ((Keyword3Content11 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[42])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[42])).Value = ((string)(Keyword3Content11));
            }
            // Keyword3Content10, slot 43, and 10 + 43 = 53.
            if ((Keyword3Content10 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[43])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[43])).Value = ((string)(Keyword3Content10));
            }
            // Keyword3Content9, slot 44 = 12 + 21 + 11.
            if ((Keyword3Content9 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[44])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[44])).Value = ((string)(Keyword3Content9));
            }
            // Keyword3Content8 takes slot 45. No argument is checked against another, so a Usage
            // sent while all its contents are null goes through as given.
            if ((Keyword3Content8 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[45])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[45])).Value = ((string)(Keyword3Content8));
            }
            // Keyword3Content7, slot 46 = 53 - 7.
            if ((Keyword3Content7 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[46])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[46])).Value = ((string)(Keyword3Content7));
            }
            // Keyword3Content6, slot 47 = 53 - 6.
            if ((Keyword3Content6 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[47])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[47])).Value = ((string)(Keyword3Content6));
            }
            // Keyword3Content5, slot 48. Five slots remain in this block: Content4 down to
            // Content1, then Usage.
            if ((Keyword3Content5 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[48])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[48])).Value = ((string)(Keyword3Content5));
            }
            // Keyword3Content4, slot 49 = 33 + 16.
            if ((Keyword3Content4 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[49])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[49])).Value = ((string)(Keyword3Content4));
            }
            // Keyword3Content3, slot 50 = 33 + 17.
            if ((Keyword3Content3 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[50])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[50])).Value = ((string)(Keyword3Content3));
            }
            // Keyword3Content2, slot 51 = 53 - 2.
            if ((Keyword3Content2 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[51])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[51])).Value = ((string)(Keyword3Content2));
            }
            // Keyword3Content1, slot 52, is the block's last content and precedes its Usage.
            if ((Keyword3Content1 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[52])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[52])).Value = ((string)(Keyword3Content1));
            }
            // Keyword3Usage, slot 53 = 12 + 21 + 20, one past Keyword3Content1.
            if ((Keyword3Usage == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[53])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[53])).Value = ((string)(Keyword3Usage));
            }
            // Keyword2's block starts at 12 + 2 * 21 = 54, so Keyword2Content20 is slot 54 and the
            // block runs to 74.
            if ((Keyword2Content20 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[54])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[54])).Value = ((string)(Keyword2Content20));
            }
            // Keyword2Content19, slot 55. In this block the content number plus the slot index is
            // 74.
            if ((Keyword2Content19 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[55])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[55])).Value = ((string)(Keyword2Content19));
            }
            // Keyword2Content18, slot 56 = 74 - 18.
            if ((Keyword2Content18 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[56])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[56])).Value = ((string)(Keyword2Content18));
            }
            // Keyword2Content17, slot 57, which is Keyword3Content17's slot 36 plus 21.
            if ((Keyword2Content17 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[57])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[57])).Value = ((string)(Keyword2Content17));
            }
            // Keyword2Content16, slot 58 = 54 + 4.
            if ((Keyword2Content16 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[58])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[58])).Value = ((string)(Keyword2Content16));
            }
            // Keyword2Content15, slot 59. A null here is sent as NULL exactly like a null in any
            // other block.
            if ((Keyword2Content15 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[59])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[59])).Value = ((string)(Keyword2Content15));
            }
            // Keyword2Content14, slot 60 = 74 - 14.
            if ((Keyword2Content14 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[60])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[60])).Value = ((string)(Keyword2Content14));
            }
            // Keyword2Content13, slot 61 = 12 + 42 + 7.
            if ((Keyword2Content13 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[61])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[61])).Value = ((string)(Keyword2Content13));
            }
            // Keyword2Content12, slot 62. It is the ninth content of Keyword2's block.
            if ((Keyword2Content12 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[62])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[62])).Value = ((string)(Keyword2Content12));
            }
            // Keyword2Content11, slot 63, and 11 + 63 = 74.
            if ((Keyword2Content11 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[63])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[63])).Value = ((string)(Keyword2Content11));
            }
            // Keyword2Content10, slot 64, ten slots past the block start of 54.
            if ((Keyword2Content10 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[64])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[64])).Value = ((string)(Keyword2Content10));
            }
            // Keyword2Content9, slot 65 = 12 + 42 + 11.
            if ((Keyword2Content9 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[65])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[65])).Value = ((string)(Keyword2Content9));
            }
            // Keyword2Content8, slot 66. The string is boxed as object in Value without any
            // copying or conversion by this method.
            if ((Keyword2Content8 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[66])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[66])).Value = ((string)(Keyword2Content8));
            }
            // Keyword2Content7, slot 67 = 74 - 7.
            if ((Keyword2Content7 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[67])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[67])).Value = ((string)(Keyword2Content7));
            }
            // Keyword2Content6, slot 68 = 54 + 14.
            if ((Keyword2Content6 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[68])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[68])).Value = ((string)(Keyword2Content6));
            }
            // Keyword2Content5, slot 69. Five slots remain before Keyword1's block begins at 75.
            if ((Keyword2Content5 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[69])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[69])).Value = ((string)(Keyword2Content5));
            }
            // Keyword2Content4, slot 70 = 74 - 4.
            if ((Keyword2Content4 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[70])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[70])).Value = ((string)(Keyword2Content4));
            }
            // Keyword2Content3, slot 71 = 54 + 17.
            if ((Keyword2Content3 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[71])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[71])).Value = ((string)(Keyword2Content3));
            }
            // Keyword2Content2, slot 72, and 2 + 72 = 74.
            if ((Keyword2Content2 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[72])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[72])).Value = ((string)(Keyword2Content2));
            }
            // Keyword2Content1, slot 73, is Keyword2's last content.
            if ((Keyword2Content1 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[73])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[73])).Value = ((string)(Keyword2Content1));
            }
            // Keyword2Usage, slot 74 = 12 + 2 * 21 + 20, closing the third block.
            if ((Keyword2Usage == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[74])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[74])).Value = ((string)(Keyword2Usage));
            }
            // Keyword1's block, the last one, starts at 12 + 3 * 21 = 75. Keyword1Content20 is
            // slot 75, and Keyword1Usage will be 95, which closes the keyword range.
            if ((Keyword1Content20 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[75])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[75])).Value = ((string)(Keyword1Content20));
            }
            // Keyword1Content19, slot 76. In this block the content number plus the slot index is
            // 95.
            if ((Keyword1Content19 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[76])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[76])).Value = ((string)(Keyword1Content19));
            }
            // Keyword1Content18, slot 77 = 95 - 18.
            if ((Keyword1Content18 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[77])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[77])).Value = ((string)(Keyword1Content18));
            }
            // Keyword1Content17, slot 78, which is 21 above Keyword2Content17's 57.
            if ((Keyword1Content17 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[78])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[78])).Value = ((string)(Keyword1Content17));
            }
            // Keyword1Content16, slot 79 = 75 + 4.
            if ((Keyword1Content16 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[79])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[79])).Value = ((string)(Keyword1Content16));
            }
            // Keyword1Content15, slot 80, and 15 + 80 = 95.
            if ((Keyword1Content15 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[80])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[80])).Value = ((string)(Keyword1Content15));
            }
            // Keyword1Content14, slot 81 = 12 + 63 + 6.
            if ((Keyword1Content14 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[81])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[81])).Value = ((string)(Keyword1Content14));
            }
            // Keyword1Content13, slot 82. Eight contents of this block, 20 down to 13, now have
            // their slots.
            if ((Keyword1Content13 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[82])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[82])).Value = ((string)(Keyword1Content13));
            }
            // Keyword1Content12, slot 83 = 95 - 12.
            if ((Keyword1Content12 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[83])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[83])).Value = ((string)(Keyword1Content12));
            }
            // Keyword1Content11, slot 84 = 75 + 9.
            if ((Keyword1Content11 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[84])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[84])).Value = ((string)(Keyword1Content11));
            }
            // Keyword1Content10, slot 85, ten past the block start.
            if ((Keyword1Content10 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[85])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[85])).Value = ((string)(Keyword1Content10));
            }
            // Keyword1Content9, slot 86 = 12 + 63 + 11.
            if ((Keyword1Content9 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[86])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[86])).Value = ((string)(Keyword1Content9));
            }
            // Keyword1Content8, slot 87, and 8 + 87 = 95.
            if ((Keyword1Content8 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[87])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[87])).Value = ((string)(Keyword1Content8));
            }
            // Keyword1Content7, slot 88 = 95 - 7.
            if ((Keyword1Content7 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[88])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[88])).Value = ((string)(Keyword1Content7));
            }
            // Keyword1Content6, slot 89 = 75 + 14.
            if ((Keyword1Content6 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[89])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[89])).Value = ((string)(Keyword1Content6));
            }
            // Keyword1Content5, slot 90. Content4 to Content1 and Usage remain, five slots.
            if ((Keyword1Content5 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[90])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[90])).Value = ((string)(Keyword1Content5));
            }
            // Keyword1Content4, slot 91 = 95 - 4.
            if ((Keyword1Content4 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[91])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[91])).Value = ((string)(Keyword1Content4));
            }
            // Keyword1Content3, slot 92 = 75 + 17.
            if ((Keyword1Content3 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[92])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[92])).Value = ((string)(Keyword1Content3));
            }
            // Keyword1Content2, slot 93, and 2 + 93 = 95.
            if ((Keyword1Content2 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[93])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[93])).Value = ((string)(Keyword1Content2));
            }
            // Keyword1Content1, slot 94 = 12 + 63 + 19, the final content slot of all four blocks.
            if ((Keyword1Content1 == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[94])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[94])).Value = ((string)(Keyword1Content1));
            }
            // Keyword1Usage, slot 95 = 12 + 63 + 20, is the last keyword slot. Settings resume at
            // 96, with each argument index still equal to its slot.
            if ((Keyword1Usage == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[95])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[95])).Value = ((string)(Keyword1Usage));
            }
            // RequiredInputType, slot 96, returns to Nullable<int> handling after the keyword
            // strings: a missing value becomes DBNull.Value.
            if ((RequiredInputType.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[96])).Value = ((int)(RequiredInputType.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[96])).Value = global::System.DBNull.Value;
            }
            // UserStringCount, slot 97. It is not compared with how many keyword strings were
            // non-null; both are sent exactly as passed.
            if ((UserStringCount.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[97])).Value = ((int)(UserStringCount.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[97])).Value = global::System.DBNull.Value;
            }
            // DateTimeFormat, slot 98. The int is written as given, and no format is applied here.
            if ((DateTimeFormat.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[98])).Value = ((int)(DateTimeFormat.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[98])).Value = global::System.DBNull.Value;
            }
            // Appearance, slot 99. Like every int setting it is unwrapped from the Nullable and
            // not range checked.
            if ((Appearance.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[99])).Value = ((int)(Appearance.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[99])).Value = global::System.DBNull.Value;
            }
            // RecordNotify, slot 100, begins a run of six bool? settings that ends at
            // DLSButtonEnabled in slot 105.
            if ((RecordNotify.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[100])).Value = ((bool)(RecordNotify.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[100])).Value = global::System.DBNull.Value;
            }
            // OneFile, slot 101. A null OneFile is sent as NULL, which differs from sending false.
            if ((OneFile.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[101])).Value = ((bool)(OneFile.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[101])).Value = global::System.DBNull.Value;
            }
            // VoiceActivation, slot 102. Its value is not checked against RecordingMode or any
            // other argument.
            if ((VoiceActivation.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[102])).Value = ((bool)(VoiceActivation.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[102])).Value = global::System.DBNull.Value;
            }
            // NoiseReduction, slot 103. Only HasValue decides between the value and DBNull.
            if ((NoiseReduction.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[103])).Value = ((bool)(NoiseReduction.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[103])).Value = global::System.DBNull.Value;
            }
            // DeviceBeep, slot 104, boxed as bool when present.
            if ((DeviceBeep.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[104])).Value = ((bool)(DeviceBeep.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[104])).Value = global::System.DBNull.Value;
            }
            // DLSButtonEnabled, slot 105, the last of the bool run before the file name prefix
            // pair.
            if ((DLSButtonEnabled.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[105])).Value = ((bool)(DLSButtonEnabled.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[105])).Value = global::System.DBNull.Value;
            }
            // FileNamePrefixString, slot 106, uses the string rule: null becomes DBNull, and any
            // other string, including one of length zero, is passed as is.
            if ((FileNamePrefixString == null))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[106])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[106])).Value = ((string)(FileNamePrefixString));
            }
            // FileNamePrefixType, slot 107. It is sent independently of the prefix string; no
            // check ties the two together.
            if ((FileNamePrefixType.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[107])).Value = ((int)(FileNamePrefixType.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[107])).Value = global::System.DBNull.Value;
            }
            // MicrophoneSensitivity, slot 108. The int passes through without a range check.
            if ((MicrophoneSensitivity.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[108])).Value = ((int)(MicrophoneSensitivity.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[108])).Value = global::System.DBNull.Value;
            }
            // PCMEnabled, slot 109. A bool? that keeps NULL distinct from false.
            if ((PCMEnabled.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[109])).Value = ((bool)(PCMEnabled.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[109])).Value = global::System.DBNull.Value;
            }
            // RecordingMode, slot 110. It is unwrapped from the Nullable and written without
            // validation.
            if ((RecordingMode.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[110])).Value = ((int)(RecordingMode.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[110])).Value = global::System.DBNull.Value;
            }
            // ProMode, slot 111. Its position between RecordingMode and AppendMode follows the
            // argument list only.
            if ((ProMode.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[111])).Value = ((bool)(ProMode.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[111])).Value = global::System.DBNull.Value;
            }
            // AppendMode, slot 112, is stored as a boxed bool or as DBNull.
            if ((AppendMode.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[112])).Value = ((bool)(AppendMode.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[112])).Value = global::System.DBNull.Value;
            }
            // LockTime, slot 113. No unit conversion happens here, so the int goes out as passed.
            if ((LockTime.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[113])).Value = ((int)(LockTime.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[113])).Value = global::System.DBNull.Value;
            }
            // EnableUSBAudio, slot 114, starts a pair of USB flags that ends with slot 115.
            if ((EnableUSBAudio.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[114])).Value = ((bool)(EnableUSBAudio.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[114])).Value = global::System.DBNull.Value;
            }
            // USBHighPowerMode, slot 115. Each flag is set independently of the other.
            if ((USBHighPowerMode.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[115])).Value = ((bool)(USBHighPowerMode.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[115])).Value = global::System.DBNull.Value;
            }
            // LowerArea, slot 116, is an int setting and is passed through unchanged.
            if ((LowerArea.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[116])).Value = ((int)(LowerArea.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[116])).Value = global::System.DBNull.Value;
            }
            // CueReviewSound, slot 117. A missing value becomes NULL.
            if ((CueReviewSound.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[117])).Value = ((bool)(CueReviewSound.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[117])).Value = global::System.DBNull.Value;
            }
            // SynchronizeDateTime, slot 118. The flag is stored only, and nothing here acts on the
            // clock.
            if ((SynchronizeDateTime.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[118])).Value = ((bool)(SynchronizeDateTime.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[118])).Value = global::System.DBNull.Value;
            }
            // SliderJumpBackTime, slot 119, is an int written without a range check.
            if ((SliderJumpBackTime.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[119])).Value = ((int)(SliderJumpBackTime.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[119])).Value = global::System.DBNull.Value;
            }
            // MassStorageWriteProtection, slot 120. As with all bool? arguments, true, false and
            // NULL are three distinct outcomes.
            if ((MassStorageWriteProtection.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[120])).Value = ((bool)(MassStorageWriteProtection.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[120])).Value = global::System.DBNull.Value;
            }
            // ObligatoryKeywordSelection, slot 121. It is not checked against whether any keyword
            // contents were supplied.
            if ((ObligatoryKeywordSelection.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[121])).Value = ((bool)(ObligatoryKeywordSelection.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[121])).Value = global::System.DBNull.Value;
            }
            // FirmwareId, slot 122, is the last Nullable argument; it and FirmwareFileId in slot 1
            // are separate values and are not compared. Original_Id then goes to slot 123
            // unconditionally, as a plain int. Id and Original_Id fill different slots, so the two
            // may differ, and the command text decides how each is used.
            if ((FirmwareId.HasValue == true))
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[122])).Value = ((int)(FirmwareId.Value));
            }
            else
            {
                ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[122])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SqlClient.SqlParameter)(this.Adapter.UpdateCommand.Parameters[123])).Value = ((int)(Original_Id));
            // The state is captured before any Open so that the finally block can restore it. A
            // connection the caller already opened stays open after the call, and one that was
            // Closed is closed again.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is masked instead of tested for
            // equality. A state such as Open combined with Executing or Fetching still counts as
            // open, and Open is not called a second time.
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open))
            {
                // The connection is opened outside the try, so if Open throws, the finally block
                // does not run and no Close is attempted on a connection that never opened.
                this.Adapter.UpdateCommand.Connection.Open();
            }
            // returnValue is declared before the try so that it is definitely assigned after it.
            // The only path past the finally without an assignment is an exception, which leaves
            // the method anyway.
            int returnValue;
            // The try covers only the execution, so the connection is restored whether
            // ExecuteNonQuery returns or throws. An exception still reaches the caller after the
            // finally runs.
            try
            {
                // ExecuteNonQuery runs the command once and returns its rows-affected count. For
                // an UPDATE statement, 0 means no row met the statement's conditions, and no
                // exception is raised for that case.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally
            {
                // Only a connection that started exactly Closed is closed here. One that started
                // in any other state is left as it is now.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed))
                {
                    // Closing returns the connection to the state the caller had. Repeated calls
                    // without an outer Open therefore each open and close it once, while a caller
                    // that opens it first can batch many calls on one open connection.
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            // The count is returned unchanged, and this method raises no error when it is zero. A
            // caller that needs to know the row existed must test the result itself.
            return returnValue;
        }
    }
}
#pragma warning restore 1591
