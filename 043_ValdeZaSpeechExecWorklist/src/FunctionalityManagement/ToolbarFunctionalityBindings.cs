/*
 * Maps main-window menu functionalities to FunctionalityBinding entries, each pairing a
 * functionality ID string with an action, and answers reverse lookups from an ID back to its
 * MainFunctionality key. GetFunctionalityBindingsForEmAdmin builds a fresh dictionary for a given
 * worklist user role. The public FunctionalityBindings field holds one such dictionary, built once
 * during type initialization with the Undefined role. HasFunctionalityBinding and GetFunctionality
 * both scan that shared field, so a caller can test an ID first and then fetch its key without
 * GetFunctionality throwing.
 */
namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using ValdeZa.SpeechExec.Shared;
    using SpExec.Functionality.Main;

    /// <summary>
    /// Provides Toolbar Functionality Bindings.
    /// </summary>
    public static class ToolbarFunctionalityBindings
    {
        
        /// <summary>
        /// Functionality Bindings for EM ConfigTool
        /// </summary>
        public static readonly Dictionary<MainFunctionality, FunctionalityBinding> FunctionalityBindings = GetFunctionalityBindingsForEmAdmin(enWorklistUserRoleEnum.Undefined);

        /// <summary>
        /// Gets the functionality bindings for em admin.
        /// </summary>
        /// <param name="userRole">The user role.</param>
        /// <returns>Collection of FunctionalityBinding objects.</returns>
        internal static Dictionary<MainFunctionality, FunctionalityBinding> GetFunctionalityBindingsForEmAdmin(enWorklistUserRoleEnum userRole)
        {
            // Class and method names are passed to the trace as literal strings, so renaming
            // either member leaves the trace text unchanged.
            Trace.LogEnter("ToolbarFunctionalityBindings", "GetFunctionalityBindingsForEmAdmin");

            // A new dictionary is created on every call, so each role gets its own map. Add throws
            // ArgumentException on a repeated key, so each MainFunctionality may appear only once
            // across both branches and the common block.
            var funcBindings = new Dictionary<MainFunctionality, FunctionalityBinding>();

            // bind author commands only if user role is Author  
            if (userRole == enWorklistUserRoleEnum.Author)
            {
                // The Author branch adds ten author-only entries, covering dictation creation,
                // speech-recognition adaptation and training, splitting and FTP upload. The shared
                // field is built with Undefined, so none of these entries is in
                // FunctionalityBindings. For example,
                // HasFunctionalityBinding(FunctionalityID.MNU_FILE_CREATE_DICTATION.ID) returns
                // false unless that ID also appears among the common entries.
                funcBindings.Add(MainFunctionality.mnuFile_CreateDict, new FunctionalityBinding(FunctionalityID.MNU_FILE_CREATE_DICTATION.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuFile_CreateDictWithSR, new FunctionalityBinding(FunctionalityID.MNU_FILE_CREATE_DICTATION_WITH_SR.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuFile_DictateAuthor, new FunctionalityBinding(FunctionalityID.MNU_FILE_AUTHOR_DICTATE.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuFile_CreateSequencedDict, new FunctionalityBinding(FunctionalityID.MNU_FILE_CREATE_SEQUENCED_DICTATION.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuSR_StartAdapt, new FunctionalityBinding(FunctionalityID.MNU_SR_START_ADAPTATION.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuSR_StartTraining, new FunctionalityBinding(FunctionalityID.MNU_SR_TRAIN_USER.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuEdit_SplitDict, new FunctionalityBinding(FunctionalityID.MNU_EDIT_SPLIT_DICT.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuFile_Upload_FTP, new FunctionalityBinding(FunctionalityID.MNU_FILE_UPLOAD_FTP.ID, () => { }));
                // Only this entry and the next pass handlers from FunctionalityHandlers; every
                // other entry in this method gets an empty lambda.
                funcBindings.Add(MainFunctionality.mnuSett_SpeechMikeSettings, new FunctionalityBinding(FunctionalityID.MNU_SETT_SPEECHMIKE_SETTINGS.ID, FunctionalityHandlers.ShowSpeechMikeSettings));
                funcBindings.Add(MainFunctionality.mnuSett_SpeechOneDeviceSettings, new FunctionalityBinding(FunctionalityID.MNU_SETT_SPEECHONE_DEVICE_SETTINGS.ID, FunctionalityHandlers.ShowSpeechOneSettings));
            }
            else
            {
                // Every role other than Author, Undefined included, gets transcription and the
                // carousel view in place of the ten author entries.
                funcBindings.Add(MainFunctionality.mnuFile_Transcribe, new FunctionalityBinding(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE.ID, () => { }));
                funcBindings.Add(MainFunctionality.mnuView_Carrousel, new FunctionalityBinding(FunctionalityID.MNU_VIEW_CAROUSEL.ID, () => { }));
            }

            // The 28 entries from here on are added for every role. An Author call therefore
            // yields 10 + 28 = 38 entries, and any other role 2 + 28 = 30, which is the size of
            // the static field.
            funcBindings.Add(MainFunctionality.mnuFile_SendEMail, new FunctionalityBinding(FunctionalityID.MNU_FILE_SEND_EMAIL.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_SendDictToSR, new FunctionalityBinding(FunctionalityID.MNU_FILE_ADD_TO_SPEECH_RECOGNITION_QUEUE.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_Open, new FunctionalityBinding(FunctionalityID.MNU_EDIT_OPEN_DOCUMENT.ID, () => { })); 
            funcBindings.Add(MainFunctionality.mnuEdit_Embed, new FunctionalityBinding(FunctionalityID.MNU_EDIT_ATTACH_DOCUMENT.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_EncryptSelected, new FunctionalityBinding(FunctionalityID.MNU_FILE_ENCRYPT_SELECTED.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_DecryptFile, new FunctionalityBinding(FunctionalityID.MNU_FILE_DECRYPT_SELECTED.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_UnEmbed, new FunctionalityBinding(FunctionalityID.MNU_EDIT_DETACH_DOCUMENT.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuSR_DialogOptions, new FunctionalityBinding(FunctionalityID.MNU_SR_SETTINGS.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_SendReceiveMessages, new FunctionalityBinding(FunctionalityID.MNU_FILE_SEND_RECEIVE_NOW.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_Logoff, new FunctionalityBinding(FunctionalityID.MNU_FILE_LOGOFF.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_PlaySpeciaInstr, new FunctionalityBinding(FunctionalityID.MNU_FILE_PLAY_SPEC_INSTR.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_Convert, new FunctionalityBinding(FunctionalityID.MNU_FILE_CONVERT.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuSett_DPMSettings, new FunctionalityBinding(FunctionalityID.MNU_SETT_DPM_SETTINGS.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_StartDPMDwonload, new FunctionalityBinding(FunctionalityID.MNU_FILE_START_DPM_DOWNLOAD.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuSett_SpeechAirSettings, new FunctionalityBinding(FunctionalityID.MNU_SETT_SPEECHAIR_SETTINGS.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuSett_FootcontrolSettings, new FunctionalityBinding(FunctionalityID.MNU_SETT_FOOTCONTROL_SETTINGS.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_PlayStopDictToggle, new FunctionalityBinding(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_DictProperties, new FunctionalityBinding(FunctionalityID.MNU_EDIT_DICT_PROPERTIES.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_Delete, new FunctionalityBinding(FunctionalityID.MNU_EDIT_DELETE_DICT.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_Rename, new FunctionalityBinding(FunctionalityID.MNU_EDIT_RENAME_DICT.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_CopyToFolder, new FunctionalityBinding(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_MoveToFolder, new FunctionalityBinding(FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuEdit_ChangeState, new FunctionalityBinding(FunctionalityID.MNU_EDIT_CHANGE_STATE.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuSett_GeneralSettings, new FunctionalityBinding(FunctionalityID.MNU_SETT_GENERAL.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuView_Refresh, new FunctionalityBinding(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuHelp_Contents, new FunctionalityBinding(FunctionalityID.MNU_HELP_CONTENTS.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuFile_ImportDict, new FunctionalityBinding(FunctionalityID.MNU_FILE_IMPORT_DICT.ID, () => { }));
            funcBindings.Add(MainFunctionality.mnuView_SearchDictation, new FunctionalityBinding(FunctionalityID.MNU_VIEW_SEARCH.ID, () => { }));

            // The dictionary is handed to the caller; this method keeps no reference to it.
            return funcBindings;
        }

        /// <summary>
        /// Determines whether functionality binding exists for specified functionality ID.
        /// </summary>
        /// <param name="functionalityID">The functionality ID.</param>
        /// <returns>true if functionality binding exists, otherwise false</returns>
        public static bool HasFunctionalityBinding(string functionalityID)
        {
            // Entry is traced with the requested ID as the single format argument.
            Trace.LogEnter("ToolbarFunctionalityBindings", "HasFunctionalityBinding", "{0}", functionalityID);

            // Linear scan over the values of the shared dictionary, comparing each binding's
            // FunctionalityID with the argument. The scan covers the 30 non-Author entries, so an
            // ID bound only in the Author branch yields false.
            return FunctionalityBindings.Where(x => x.Value.FunctionalityID == functionalityID).Count() > 0;
        }

        /// <summary>
        /// Gets the functionality.
        /// </summary>
        /// <param name="functionalityID">The functionality ID.</param>
        /// <returns>Instance of MainFunctionality</returns>
        public static MainFunctionality GetFunctionality(string functionalityID)
        {
            // Traced the same way as HasFunctionalityBinding; the lookup below repeats that
            // method's scan but returns the key instead of a flag.
            Trace.LogEnter("ToolbarFunctionalityBindings", "GetFunctionality", "{0}", functionalityID);

            // First throws InvalidOperationException when no binding carries the ID, so callers
            // should check HasFunctionalityBinding beforehand. If several bindings share an ID,
            // the key returned is that of the first one met in the dictionary's enumeration.
            return FunctionalityBindings.Where(x => x.Value.FunctionalityID == functionalityID).First().Key;
        }
    }
}
