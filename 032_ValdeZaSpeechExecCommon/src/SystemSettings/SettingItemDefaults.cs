/*
 * Builds a single table that maps each setting ID to a definition holding a data type and a
 * default value as text, and hands that table out through the static property I. The static field
 * initializer runs the private constructor, which fills a Hashtable with the audio entries first
 * and the worklist entries second. Some defaults are computed at that moment from the application
 * type, the application level, system colors or an audio format turned into base64.
 * getItemDefinition reads the table and falls back to an unstored empty STRING definition, while
 * addItemDefinition writes to it and throws when an ID is already present.
 */
using System;
using ValdeZa.SpeechExec.Common.Constants;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	/// Stores all items with their default values.
	/// </summary>
	public sealed class SettingItemDefaults
	{
		/// <summary>Constructor</summary>
		private SettingItemDefaults()
		{
			// Runs during type initialization, when the initializer of m_I executes. The instance
			// field m_hshItemDefaults is created by its own initializer before this body starts,
			// so the add calls below already have a table to write into. While this body runs, m_I
			// is still null, so code reached from here must work on this instance directly and not
			// through SettingItemDefaults.I. An exception thrown here, such as a duplicate key,
			// surfaces as TypeInitializationException on the first access to the class, and the
			// class then stays unusable for the rest of the application domain.
			Trace.LogEnter("SettingItemDefaults", "SettingItemDefaults");
			// Both groups write into the same table, so an ID registered in one of them must not
			// be registered again in the other. Hashtable.Add throws ArgumentException for a key
			// that is already present, and that would abort the whole construction rather than
			// skip the one entry.
			addAudioDefaultDefinitions();
			addWorklistDefaultDefinitions();
		}

		/// <summary> Gets the single instance of the defaults </summary>
		public static SettingItemDefaults I
		{
			get
			{
				// The instance is created eagerly by the static field initializer, so this getter
				// only returns it and never builds anything. The first touch of the class, through
				// this property or any other static member, is what triggers the whole default
				// table to be filled.
				return m_I;
			}
		}



		/// <summary>Gets the default value of the item with the given ID, null if not exists.</summary>
		public ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition getItemDefinition(ValdeZa.SpeechExec.Common.IDs.SettingID settID)
		{
			// Looks the ID up in the table and, when nothing is stored under it, builds a new
			// STRING definition whose default text is empty. That fallback is not added to the
			// table, so each miss returns a fresh object, and a later addItemDefinition for the
			// same ID still succeeds. For a non-null ID the result is therefore never null; a null
			// ID makes the Hashtable lookup throw ArgumentNullException.
			Trace.LogEnter("SettingItemDefaults", "getItemDefinition");

			// The lookup uses the Hashtable key comparison, which relies on Equals and GetHashCode
			// of SettingID. Two distinct SettingID objects reach the same entry only if those
			// methods treat them as equal.
			ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition itemDefinition = getDefinitionFromHsh(settID);

			if (itemDefinition == null)
			{// if definition not found add a default definition (which will assign a default value later depending on data type.
				// Whatever type the caller expects for an unregistered ID, the fallback always
				// carries STRING. An INT or BOOL setting that neither group registers is therefore
				// reported here as a string with empty default text, not as its intended type.
				itemDefinition =
					new ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition(
					settID,
					ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
					"");
			}
			return itemDefinition;
		}

		/// <summary>Adds the definition of the item to the defaults.</summary>
		public void addItemDefinition(ValdeZa.SpeechExec.Common.IDs.SettingID settID, ValdeZa.SpeechExec.Common.Constants.SettingDataType settDataType, string sDefaultValue)
		{
			// Public, so callers outside this class can extend the table after construction. Every
			// call, including those made by the constructor, goes through addDefinitionToHsh and
			// fails with ArgumentException if the ID was registered before, leaving the earlier
			// definition in place. The default always arrives as text: numbers, booleans, colors
			// and base64 audio formats are converted to strings by the callers before they get
			// here.
			Trace.LogEnter("SettingItemDefaults", "addItemDefinition", "{0}", sDefaultValue);
			ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition newItemDefinition =
				new ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition(
				settID,
				settDataType,
				sDefaultValue);

			// The new definition is stored under its own ID property rather than under settID
			// directly, so the table key is whatever the definition reports as its ID.
			addDefinitionToHsh(newItemDefinition);
		}

		/// <summary>Set Audio Defaults </summary>
		private void addAudioDefaultDefinitions()
		{
			// Nothing registered here is read back while the table is being built, so the calls in
			// this method can be reordered freely. The only ordering rule that touches this group
			// is that none of its IDs may appear again in the worklist group.
			Trace.LogEnter("SettingItemDefaults", "addAudioDefaultDefinitions");

			// Every BOOL default in both methods is either the lowercase literal "true" or
			// "false", or a copy taken from another BOOL entry. New entries should keep that same
			// spelling so that all stored BOOL defaults look alike.
			addItemDefinition(SettingIDs.Audio_AcousticFeedbackEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// INT defaults are plain decimal text. Here the winding speed starts as "5", written
			// directly as a literal rather than produced by formatting an int.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Audio_WindingSpeed,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"5");	

			addItemDefinition(SettingIDs.Audio_VoiceActivationLevel,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");
			
			addItemDefinition(SettingIDs.Audio_AutoBackspaceEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");	

			// String.Format with "{0}" and an int yields only the digits, so this default text is
			// "3". The formatting is done once, when the table is built, and the text does not
			// change afterwards.
			addItemDefinition(SettingIDs.Audio_AutoBackspaceSeconds,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				String.Format("{0}", 3));	

			// The float 1.5f is formatted with the culture of the thread that builds the
			// singleton. The stored text is "1.5" under a culture that uses a period as decimal
			// separator and "1,5" under one that uses a comma. The text is fixed after
			// construction even if the thread culture changes later.
			addItemDefinition(SettingIDs.Audio_AutoBackspaceSecondsForSEPlayer,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.FLOAT,
				String.Format("{0}", 1.5f));

			addItemDefinition(SettingIDs.Audio_AcousticRecordStandbyIndication,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");		
			
			addItemDefinition(SettingIDs.Audio_AcousticSpokenInstructionIndication,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");		
			
			addItemDefinition(SettingIDs.Audio_EnableRecordStandby,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");	

			addItemDefinition(SettingIDs.Audio_AcousticRecordingStartedIndication,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
				
			// Integer division of 1000 by 500 gives 2, so the stored default text is "2". The cast
			// applies to 1000 alone and changes nothing, since both operands are already int and
			// no fraction is involved.
			addItemDefinition(SettingIDs.Audio_AcousticRecordingStartedIndicationLevel,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				((int)1000 / 500).ToString());

			addItemDefinition(SettingIDs.Audio_AutoResumePlaybackAfterPosChange,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			addItemDefinition(SettingIDs.Audio_PushToTalkEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// This entry and the footswitch and speech mike entries after it sit in the audio
			// group, although their IDs carry other prefixes. Moving any of them into the worklist
			// group would give the same table, as long as each ID is still added only once.
			addItemDefinition(SettingIDs.PR_ForceAppendMode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
				
			addItemDefinition(SettingIDs.FootC_VECWarningDoNotShowAgain,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");

			// Three of the speech mike flags start true, while the auto stop flag and the speech
			// mike 2 warning flag start false.
			addItemDefinition(SettingIDs.SpeechM_EnableCMDForSpokenInstruction,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.SpeechM_EOLDoubleClickForPriority,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.SpeechM_RECButtonCreateNewDictation,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.SpeechM_PremiumAutoStopAfterPutOnDesk,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");			
			addItemDefinition(SettingIDs.SpeechM_SpeechMike2WarningDoNotShowAgain, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");


			// This AUDIO default is not a literal. The WaveFormatEx of QUALITYPLAY is wrapped in
			// an XMLAudioFormat and turned into base64 text by XMLAudioFormatHelper.toBase64 while
			// the constructor runs. Those types must therefore be usable during the type
			// initialization of this class, and any exception they throw aborts the whole table.
			addItemDefinition(SettingIDs.NewDict_WAVAudioFormatBinary, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.AUDIO, 
				ValdeZa.SpeechExec.Common.SystemSettings.XMLAudioFormatHelper.toBase64(
				new ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.XMLAudioFormat(
				ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.QUALITYPLAY.WaveFormatEx)));
		}


		/// <summary>Set Worklist Defaults </summary>
		private void addWorklistDefaultDefinitions()
		{
			// Registers the remaining entries. Unlike the audio group, part of this method reads
			// earlier entries back through getItemDefinition and branches on runtime state, so the
			// order of calls inside it is not always free.
			Trace.LogEnter("SettingItemDefaults", "addWorklistDefaultDefinitions");

			addItemDefinition(SettingIDs.User_DisplayedName,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_System_Variables,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// Of the two dictation mode flags, DSS starts false and DSSPro starts true, so exactly
			// one of them is set by default.
			addItemDefinition(SettingIDs.Dict_ModeDSS,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_ModeDSSPro,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// All seven property-dialog flags for the author and transcription steps, from here
			// down to the AtFinishTran entry, start as false.
			addItemDefinition(SettingIDs.Dict_DispDictPropDialogBeforeNewDictAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_DispDictPropDialogBeforeEditDictAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_DispDictPropDialogWhenSuspendDictAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_DispDictPropDialogWhenFinishDictAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_DispDictPropDialogBeforeStartTran,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_DispDictPropDialogAtSuspendTran,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_DispDictPropDialogAtFinishTran,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// The reuse switch is a BOOL, and the property IDs it applies to are kept in a
			// separate STRING entry that starts empty. The rename and the mail entries below
			// follow the same pattern of a flag plus a list or profile value.
			addItemDefinition(SettingIDs.Dict_AutoReusePreviousDictPropAtNewDict,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_AutoReusePreviousDictPropIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.Dict_RenameNewDictFilenameUsingDictProps,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_RenameNewDictFilenameDictPropIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// The separator default is one space character rather than empty text. Trimming this
			// literal would change the stored default.
			addItemDefinition(SettingIDs.Dict_RenameNewDictFilenameSeparator,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				" ");
			// Sending by mail at dictation finish starts off. Its profile ID and mail contents
			// entries start empty, and its dialog flag starts false.
			addItemDefinition(SettingIDs.Dict_SendByMailWhenDictFinished,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_ActiveMailProfileIDWhenDictFinished,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.Dict_AlwaysDisplayMailDialogWhenDictFinished,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_MailContentsXMLWhenDictFinished,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// Sending by FTP, removing successful deliveries, backup and starting the next
			// dictation all start false when a dictation is finished.
			addItemDefinition(SettingIDs.Dict_SendByFTPWhenDictFinished,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_RemoveSuccessfulDeliveriesFromFinish,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_BackupWhenDictFinished,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_AutoStartNextDictation,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_MoveSuspDictToDictSuspFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_MoveSuspTransToTransSuspFolderTrans,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_DeleteWhenFinishedTrans,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// Of the two finished-transcription actions, delete starts false and archive starts
			// true.
			addItemDefinition(SettingIDs.Dict_ArchiveWhenFinishedTrans,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Dict_StartNextTransWhenFinishedPrevious,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_FinishTransOnlyAtTheEnd,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// Of the three reactions to an author notification, NoAction starts true and the move
			// and delete variants start false, so exactly one of them is set by default.
			addItemDefinition(SettingIDs.Dict_AuthorNotifReceivedNoAction,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Dict_AuthorNotifReceivedMoveToArchiveFromSentItems,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_AuthorNotifReceivedDeleteFromSentItems,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");


			// AppType.I is read only once, while the singleton is built, so this default stays
			// fixed for the life of the process. An author application gets "false" and any other
			// application type gets "true". AppType must therefore be able to answer IsAuthor
			// before this class is first touched.
			if (AppType.I.IsAuthor)
			{
				addItemDefinition(SettingIDs.Dict_AutomaticallyOpenLinkedDocument,
					ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
					"false");
			}
			else
			{
				addItemDefinition(SettingIDs.Dict_AutomaticallyOpenLinkedDocument,
					ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
					"true");
			}

			// Quick send for e-mail delivery starts enabled.
			addItemDefinition(SettingIDs.Del_EmailUseQuickSend,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			// Manual delivery by e-mail starts enabled. Its profile ID and mail contents start
			// empty, and the mail dialog flag starts false.
			addItemDefinition(SettingIDs.ManDel_EMailEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.ManDel_ActiveMailProfileID,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.ManDel_AlwaysDisplayMailDialog,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.ManDel_MailContentsXML,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.ManDel_FTPEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// Of the three choices for the original dictation after manual delivery, Leave starts
			// true and Remove and AskToRemove start false, so exactly one is set by default.
			// Changing one of these defaults without the others would leave two of them set, or
			// none.
			addItemDefinition(SettingIDs.ManDel_LeaveOriginalDict,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.ManDel_RemoveOriginalDict,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.ManDel_AskToRemoveOriginalDict,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// The external application starts off at transcription start. Its file path and
			// command line are separate STRING entries that both start empty.
			addItemDefinition(SettingIDs.Dict_ExternalApp1StartWhenTranscriptionStarts,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_ExternalApp1FileSpec,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.Dict_ExternalApp1CommandLine,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// The Windows user name flag starts true and the custom user name flag starts false,
			// so one of the pair is set by default.
			addItemDefinition(SettingIDs.Dict_UseWindowsUserName,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Dict_UseCustomUserName,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Dict_CustomStringPropValues,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.Dict_CustomStringPropValuesEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// The property order list and the hidden property ID list start as empty text. This
			// table holds no built-in order for them.
			addItemDefinition(SettingIDs.Dict_DictPropsOrder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.Dict_HiddenDictPropIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// Author profiles are stored as one STRING entry that starts empty.
			addItemDefinition(SettingIDs.Rules_AuthorProfiles,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			addItemDefinition(SettingIDs.Rules_CreateFinishSubfolderByDictPropertyEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// The finish-subfolder rule starts enabled, and its property ID list holds the literal
			// "Worktype". It is one of the few STRING entries here with non-empty default text.
			addItemDefinition(SettingIDs.Rules_CreateFinishSubfolderByDictPropertyIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"Worktype");
			// Templates start disabled. The default template path and the user template list start
			// empty.
			addItemDefinition(SettingIDs.Rules_EnableTemplates,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Rules_DefaultTemplatePath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.Rules_UserTemplates,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(SettingIDs.Rules_UseTemplatesForDPMDictations,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");


			// Polling starts enabled, and polling of Windows network folders starts disabled. The
			// interval is stored as "30", and the coloring threshold as "7".
			addItemDefinition(SettingIDs.List_PollingEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.List_PollingWindowsNetworkFoldersEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");			
			addItemDefinition(SettingIDs.List_PollingInterval,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"30");
			addItemDefinition(SettingIDs.List_PriorityThresholdForColoring,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"7");
			addItemDefinition(SettingIDs.List_DictationPriorityList,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// The tooltip display time and the notification auto-close time further down both
			// start as "15".
			addItemDefinition(SettingIDs.List_DictationInfoTooltipDisplaySeconds,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"15");

			// All four encryption triggers and password options before the master password flag
			// start false.
			addItemDefinition(SettingIDs.Encr_UseDssProEncryptionWhenRecordingNewDss,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Encr_EncryptAllSuspendedFinishedAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Encr_EncryptSentByMailFtpAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Encr_AlwaysAskPwd,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Encr_UseAuthorProfilePwd,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// Of the three password sources, AlwaysAskPwd and UseAuthorProfilePwd start false and
			// UseMasterPwd starts true, so exactly one is set by default.
			addItemDefinition(SettingIDs.Encr_UseMasterPwd,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Encr_EncryptPwdDeletingEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Encr_MasterPassword,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// The disabled flag starts false, so notifications start on. Auto-close starts true
			// with "15" seconds, and sound notification starts false with an empty sound file
			// path.
			addItemDefinition(SettingIDs.Notif_NotificationDisabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Notif_AutoCloseNotificationEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Notif_AutoCloseNotificationSeconds,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"15");
			addItemDefinition(SettingIDs.Notif_SoundNotificationEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Notif_SoundNotificationFileSpec,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// ForAllDictations starts true and ForUrgentDictationsOnly starts false, so one of the
			// pair is set.
			addItemDefinition(SettingIDs.Notif_ForAllDictations,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Notif_ForUrgentDictationsOnly,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// The reminder starts enabled with interval text "1". Notification criteria start
			// disabled, with empty criteria text.
			addItemDefinition(SettingIDs.Notif_ReminderEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.Notif_ReminderIntervalMinutes,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"1");
			addItemDefinition(SettingIDs.Notif_NotificationCriteriaEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.Notif_NotificationCriteria,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// The player UI mode is stored as "0". The player is not kept always on top by
			// default, and user labels start disabled with an empty ID list.
			addItemDefinition(SettingIDs.PR_PlayerUIMode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");
			addItemDefinition(SettingIDs.PR_PlayerAlwaysOnTop,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.PR_UserLabelsEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.PR_UserLabelIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// Special instructions, index marker creation, spoken instructions and the temp path
			// for dictations all start enabled.
			addItemDefinition(SettingIDs.PR_SpecialInstructionsEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.PR_CreateIndexMarkerEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.PR_SpokenInstructionsEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.PR_UseTempPathForDictationEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// The device defaults come from StringConstants rather than from literals, so their
			// text is whatever those constants hold when the table is built.
			addItemDefinition(SettingIDs.PR_PlaybackDevice,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				ValdeZa.SpeechExec.Common.Constants.StringConstants.DEFAULT_PLAYBACK_DEVICE);
			addItemDefinition(SettingIDs.PR_RecordingDevice,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				ValdeZa.SpeechExec.Common.Constants.StringConstants.DEFAULT_RECORDING_DEVICE);
			addItemDefinition(SettingIDs.PR_CHK_PlayUnwantedQuality,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// The additional title bar info is stored as "0".
			addItemDefinition(SettingIDs.PR_AdditionalInfoInTitleBar,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");
			// ApplicationInfo.I.Level is checked only once, during construction. A Mobile level
			// stores "1" for the compact-mode title bar, and every other level stores "0". As with
			// AppType, the value is frozen when the singleton is created, so that info object must
			// be ready before this class is first touched.
			if (SpExec.Common.Environment.ApplicationInfo.I.Level == SpExec.Common.Environment.ApplicationLevel.Mobile)
			{
				// Remember "Show Titlebar in Compact Mode" setting
				addItemDefinition(SettingIDs.PR_TitlebarInCompactMode, ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "1");
			}
			else
			{
				addItemDefinition(SettingIDs.PR_TitlebarInCompactMode, ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			}
			// The three tool display flags, the SpeechOne warning flag and the destination folder
			// flag all start true.
			addItemDefinition(SettingIDs.PR_SpecialInstructionToolsDisplayed,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.PR_SpokenInstructionToolsDisplayed,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.PR_EditToolsDisplayed,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.PR_DisplaySpeechOneRecStbyWarning,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(SettingIDs.PR_DestinationFolderVisible,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			// Both override switches, for folder settings and for hotkeys, start false. The hotkey
			// item list starts empty.
			addItemDefinition(SettingIDs.Folder_OverrideSettingsItem,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			addItemDefinition(SettingIDs.WL_HotkeyOverrideSettingsItem,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(SettingIDs.WL_HotkeyItems001,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.NewDict_FilenamePrefix,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// The counter width starts at "3" and the counter value at "0". They are stored as two
			// separate INT entries, and nothing in this table ties one to the other.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.NewDict_FileCounterWidth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"3");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.NewDict_FileCounterValue,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.AutoConv_AtOpenAutoConvEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// All three conversion formats are built the same way as the recording format in the
			// audio group, but from GSM610_11025HzMono. Each call creates its own XMLAudioFormat
			// from that same source format, and the matching enable flags all start false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.AutoConv_AtOpenWAVAudioFormatBinary,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.AUDIO,
				ValdeZa.SpeechExec.Common.SystemSettings.XMLAudioFormatHelper.toBase64(
				new ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.XMLAudioFormat(
				ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.GSM610_11025HzMono.WaveFormatEx)));
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.AutoConv_AtFinishAutoConvEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.AutoConv_AtFinishWAVAudioFormatBinary,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.AUDIO,
				ValdeZa.SpeechExec.Common.SystemSettings.XMLAudioFormatHelper.toBase64(
				new ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.XMLAudioFormat(
				ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.GSM610_11025HzMono.WaveFormatEx)));
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.AutoConv_AtDPMDownloadAutoConvEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.AutoConv_AtDPMDownloadWAVAudioFormatBinary,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.AUDIO,
				ValdeZa.SpeechExec.Common.SystemSettings.XMLAudioFormatHelper.toBase64(
				new ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.XMLAudioFormat(
				ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.GSM610_11025HzMono.WaveFormatEx)));

			// Purging itself starts off, while manual purging, common settings and all folders
			// start on. PurgeByCommonSetts starts true and PurgeByIndiSetts starts false, so one
			// of the pair is set.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgingEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeManuallyEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeByCommonSetts,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeByIndiSetts,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgingAllFoldersEnable,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// (30).ToString() gives "30". This entry must stay above WL_PurgeArchiveDays and
			// WL_PurgeBackupDays, which copy its default through getItemDefinition.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgingDays,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				(30).ToString());
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DoNotPurgeAttachedDocuments,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeArchiveFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// Reads the WL_PurgingDays default back from the table that is being built, so the
			// archive days start as whatever DefaultValueAsString reports for it. Changing the 30
			// above also changes this default. If WL_PurgingDays were moved below this call,
			// getItemDefinition would return its unstored STRING fallback with empty text instead.
			// The copy is taken only once, so it is a default copied from a default, not a link to
			// the value a user later chooses.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeArchiveDays,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				getItemDefinition(SettingIDs.WL_PurgingDays).DefaultValueAsString);
			// The keep-documents flag uses the same pattern and copies the default of
			// WL_DoNotPurgeAttachedDocuments. That entry must therefore be registered earlier, as
			// it is above.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeArchiveKeepDocs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				getItemDefinition(SettingIDs.WL_DoNotPurgeAttachedDocuments).DefaultValueAsString);
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeBackupFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// The backup folder entries reuse the same two sources. At construction, the archive
			// and backup purge defaults therefore match the common purge defaults for days and for
			// keeping documents.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeBackupDays,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				getItemDefinition(SettingIDs.WL_PurgingDays).DefaultValueAsString);
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_PurgeBackupKeepDocs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				getItemDefinition(SettingIDs.WL_DoNotPurgeAttachedDocuments).DefaultValueAsString);

			// Auto send starts off, and its minutes entry starts at "1". Filename conflicts are
			// resolved automatically, and deletion goes to the recycle bin by default.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AutoSendEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AutoSendMinutes,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AutoResolveFilenameConflicts,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DeleteToRecycleBin,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// Manual delete and manual rename start allowed for both typists and authors.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowTypistToDeleteDictManually,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowTypistToRenameDictManually,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowAuthorToDeleteDictManually,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowAuthorToRenameDictManually,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// AllowToDeleteDictManuallyAll starts true and AllowToDeleteDictManuallyOnlyOwn starts
			// false, so one of the pair is set. Likewise, the modify permissions start allowed
			// while the two prohibit flags start false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowToDeleteDictManuallyAll,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowToDeleteDictManuallyOnlyOwn,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowToModifyAllDict,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_ProhibitToModifySoundFile,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_ProhibitToModifyAllFile,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowToModifyOwnSoundFile,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowToModifyAllOwnFile,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// Taking over dictations, showing the application when a DPM connects and
			// drag-and-drop with metadata start enabled. Enforcing a state change on drop and
			// resetting positions on a state change start disabled.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AllowTakeOverDictations,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_ShowAppWhenDPMConnected,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DragDropDictOutsideWithMetadata,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DragDropDictFromOutsideEnforceStateChange,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_AutomaticallyResetDictationPositionsWhenChangingDictationState,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_ShowAppWhenFinishingOrSuspendingTranscription,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_ShowAppWhenFinishingOrSuspendingRecording,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// This is the second default that depends on AppType. Authors get "false" for closing
			// on the X button, and every other application type gets "true". The value is read
			// once, when the singleton is created.
			if (AppType.I.IsAuthor)
			{
				addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_CloseAppWhenClickingX,
					ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
					"false");
			}
			else
			{
				addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_CloseAppWhenClickingX,
					ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
					"true");
			}
			// The carousel photo folder starts empty, and the software renderer for WPF starts
			// off.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_CarouselUserPhotosFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_UseSoftwareRendererForWPF,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			// Auto startup and its delay both start false, while the delay seconds entry holds "5"
			// regardless of those flags. The new user wizard is the only startup flag here that
			// starts true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupUseAutoStartup,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupDelayAutoStartup,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupDelaySeconds,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "5");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupAutomaticallyCreateNewDictation,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupNewUserWizard,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupHiddenMode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupAutoLoadedFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_StartupDisableRedemption,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_WorklistVisibleWhenDictateTranscribeAppActive, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");

			// E-mail profiles, FTP profiles and the active FTP profile ID all start as empty text.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_EMailProfiles,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_FTPProfiles,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_FTPActiveProfileID,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// Dial-up starts unused with an empty profile name, but both confirmation flags start
			// true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DialUpUseDialUp,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DialUpProfileName,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DialUpConfirmBeforeConnecting,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DialUpConfirmBeforeDisconnecting,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			// The license server name starts empty and its use flag starts false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_LicenseServer,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_UseLicenseServer,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// The column order and hidden column lists start empty, and editing properties in the
			// list starts disabled.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DictationListColumnsOrder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_HiddenDictationListColumnIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DictationListColumnEditPropertiesEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// Filters start as empty text, and the filter lock is stored as "0".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Filters,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_FiltersLock,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");
			
			// Copying attached documents to an external folder starts off with an empty path. The
			// decrypt flag for archived documents starts true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Archive_CopyAttachDocumentToExternalFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Archive_ExternalFolderPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Archive_RenameCopiedDocumentIfRtf,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Archive_DecryptEncryptedDocument,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// Both warning display flags start true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DisplayArchiveFolderVisibilityWarning, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DisplayM4aRecordingNotSupportedWarning, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");

			// Using speech recognition for the new dictation command and the local work warning at
			// close both start false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_UseSrForNewDictationCommand,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DisplayLocalWorkWarningAtClose,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");

			// The language setting is stored as "0".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_LanguageSettings,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");

			// The deleted folder list, the last browsed path and the license recovery hint flag
			// start empty or false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DeletedFoldersList, ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.LastBrowsedFolderPath, ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DoNotShowRecoveryLicenseInfoAgain, ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// Dragon command bindings start empty, and toolbar item text starts hidden.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_DragonCommandBindings, ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_ToolbarDisplayToolbarItemText, ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// The custom log level and the custom log folder each use a BOOL switch that starts
			// false, plus a value entry that starts at "0" or empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_CustomLogLevelEnabled, ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, 
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_CustomLogLevel, ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, 
				"0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_CustomLogFolderPathEnabled, ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_CustomLogFolderPath, ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, 
				"");

			// Automatic update checks start off for both the application and the DPM, with an
			// interval text of "14" produced by (14).ToString(). The check-now entries start true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_CheckAutoForSpeechexecEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_CheckAutoForSpeechexecDays,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, (14).ToString());
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_CheckNowForSpeechexecEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_CheckAutoForDPMEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_CheckAutoForDPMDays,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, (14).ToString());
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_CheckNowForDPMEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// The update proxy starts unused, with an empty address and a port of "0".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_UseProxyEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_ProxyAddress,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.UPD_ProxyPort,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");
			// The worklist proxy is a separate group from the update proxy. Its mode starts at "1"
			// and its port at "1", and none of these values is derived from another entry. Custom
			// proxy authentication starts off.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Proxy_Mode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Proxy_Address,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Proxy_Port,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Proxy_Auth_UseCustomProxyAuthentication,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Proxy_Auth_Username,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.WL_Proxy_Auth_Password,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");

			// AutoDownloadEnabled starts true and ManualDownloadEnabled starts false, so one of
			// the pair is set. Download progress display starts on.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_AutoDownloadEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_ManualDownloadEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_ShowDownloadProgress,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			// The audio notification for DPM starts off with an empty sound file.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_AudioNotifEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_AudioNotifSoundfile,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_UseFileSizeLimitDuringDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// (15).ToString() gives "15". It pairs with the size-limit flag above, which starts
			// false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_MaxFileSizeDuringDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				(15).ToString());

			// The automatic path assignment starts true and the manual one starts false. The
			// manual path starts empty, and deleting files from it starts true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_AssignPathAutomaticallyEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_AssignPathManuallyEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_ManuallyAssignedPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_DeleteFilesFromManualPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			// (19).ToString() stores the device type as the text "19". Time synchronisation starts
			// on, and loading DPM settings automatically starts off.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_DeviceType,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				(19).ToString());
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_SynchronizeTimeEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_LoadDPMSettingsAutomatically,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// Starting an external application after a download starts off. Its path and command
			// line are separate STRING entries that start empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_StartExternalAppAfterDownloadEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_StartExternalAppPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_StartExternalAppCommandLine,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// All nine DPM button flags in this run, from the config button to the PUK code
			// button, start true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_DPMConfigButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_DPMWizardButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_ImportButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_ExportButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_TransferFromDPMButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_TransferToDPMButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_ResetDeviceEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_PINCodeButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_PUKCodeButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			// Creating dictation properties after a download starts on. The property dialogs and
			// encryption after a DPM download start off for both authors and transcription.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_CreateDictationPropertiesAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_DispDictPropDialogAfterDPMDownloadAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_DispDictPropDialogAfterDPMDownloadTran,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_EncryptAfterDPMDownloadAuth,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_EncryptAfterDPMDownloadTrans,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// Backup after a download and enforcing the pending transcription state for downloaded
			// files both start true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_BackupAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_EnforceTranPendingStateForDPMDownloadedFiles,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_RenameDownloadedDictFilenameUsingDictProps,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_RenameDownloadedDictFilenameDictPropIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// Like the separator for new dictations, the separator for renaming downloaded
			// dictations is one space character.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_RenameDownloadedDictFilenameSeparator,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				" ");
			// The mail and FTP delivery after a download use the same flag and profile pattern as
			// at dictation finish, and all of these start false or empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_SendByMailAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_ActiveMailProfileIDAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_AlwaysDisplayMailDialogAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_MailContentsXMLAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_SendByFTPAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_RemoveSuccessfulDeliveriesAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_KeepSourceSubfolderStructure,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_DPM3WarningDoNotShowAgain,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_EnableEventTriggeredScan,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// Both barcode property entries, this one and the one for creating or opening a
			// dictation, start with the literal "DPMBarcode".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_ScanToPropertyIDs,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"DPMBarcode"); 
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_ConfirmScan, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_CreateOrOpenDictationWithPropertyID,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"DPMBarcode");
			// Of the four actions for a scanned barcode, DoNothing, OpenOrCreate and Create start
			// false and Open starts true, so exactly one is set by default.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_DoNothingWithScannedBarcode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_OpenDictationWithScannedBarcode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_OpenOrCreateDictationWithScannedBarcode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_CreateDictationWithScannedBarcode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// Confirmation starts on for opening a dictation from a barcode and off for creating
			// one.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_ConfirmOpenDictationWithScannedBarcode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.BarCode_ConfirmCreateDictationWithScannedBarcode, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");

			// AutoDownloadEnabled starts true and ManualDownloadEnabled starts false for
			// SpeechAir, mirroring the DPM pair.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_AutoDownloadEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_ManualDownloadEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			// Deleting files after download, enforcing the pending state and backup all start
			// true. The property dialog after download starts false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_DeleteFilesAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_DispDictPropDialogAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_EnforceTranPendingStateForDownloadedFiles,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_BackupAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			// The download filter type is stored as "0", and the author match value starts empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_DownloadFilterType,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, 
				"0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_DownloadFilterAuthorMatchValue,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// The SpeechAir wizard and management buttons and the SpeechOne wizard and reset
			// buttons all start enabled.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_SpeechAirWizardButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechAir_SpeechAirManagementButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechOne_SpeechOneWizardButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SpeechOne_SpeechOneResetButtonEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			//Old Backend server to be used
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_BackendServerAddressOld,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			// Server name and port are separate entries that start at empty text and "0". The
			// older address entry above them also starts empty and is independent of the new pair.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_BackendServerName,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_BackendServerPort,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");

			//Old License Server to be used
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_LicenseServerAddressOld,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_LicenseServerName,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_LicenseServerPort,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,
				"0");

			// The waiting list starts off with an empty folder. Its auto-start flag starts false,
			// while the own-only restriction for auto-start starts true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_WaitingListEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_WaitingListFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_WaitingListAutomaticallyStartNewDictation,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_WaitingListAutomaticallyStartNewDictationOwnOnly,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"true");

			// The data exchange file creation starts off, with an empty folder path.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_DataExchangeFileCreationDuringDictationWorkflowEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_DataExchangeFolderPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");

			// Each speech service feature flag starts false, and each language code list, whether
			// allowed or chosen, starts empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_IsSpeechServiceEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_SpeechServiceUrl,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,
				"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_IsSpeechServiceTSEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_SpeechServiceTSLanguageCodes,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_SpeechServiceAllowedTSLanguageCodes,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_IsSpeechServiceMultiSpeakerTSEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_IsSpeechServiceSREnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,
				"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_SpeechServiceSRLanguageCodes,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");

			// Importing dictation properties from the config service starts off. The master data
			// URL starts empty, the warning at device download starts on and prefilling starts
			// off.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_AutoImportDictPropsFromSEEConfigService,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_MasterDataServiceUrl,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_ShowMasterDataWarningAtDeviceDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Enterprise_EnablePrefillDPMDictationsWithMasterData,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");

			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Ext_DoNotShowImportMetadataConfirmationAgain,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");

			// Dictation extensibility starts off with an empty extensions path. For EMIS, the
			// player flag starts true and the transcription editor flag starts false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Ext_UseDictationExtensibility,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Ext_ExtensionsPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Ext_UseTransEditorForEMIS,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.Ext_UsePlayerForEMIS,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			// The e-mail document option for speech recognition is stored as "0".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Email_Document,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");

			// SR_Master_DisableAll starts true, and each of the three Allow flags after it starts
			// false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Master_DisableAll,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Master_AllowDragon,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Master_AllowSpeechMagic,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Master_AllowSpeechKit,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			// Speech recognition after a DPM download and its criteria start off, and the criteria
			// property and value start empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_SrEnabledAfterDownload,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_SrAfterDownloadCriteriaEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_SrAfterDownloadCriteriaProperty,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.DPM_SrAfterDownloadCriteriaValue,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");

			// Dragon recognition starts off, with empty user name and topic text. The two speaker
			// entries start at "-1".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_UseDragonRecognition,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DragonUserName,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DragonTopic,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DragonSpeaker,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "-1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DragonOfflineSpeaker,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "-1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DragonRoamingDirectory,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			// Of the three finish choices, DisplayCorrectionWindow starts true and the two choices
			// without a window start false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DictFinishDisplayCorrectionWindow,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DictFinishSendToCorrWithoutCorrWindow,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DictFinishFinishWithoutCorrWindow,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DragonAllowToShutDown,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_ShowDragonAAWarning,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_ShowCreateDragonProfileWarning,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			// Native starts true and QualityPlay starts false, so one recording format flag is set
			// by default.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_RecordingFormat_Native,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_RecordingFormat_QualityPlay,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			// SystemColors.Window is read from the operating system at construction, and ToArgb
			// packs alpha, red, green and blue into one int. With full alpha the top bit is set,
			// so the stored text is a negative number, for example "-1" for a white window. The
			// value reflects the window color at the moment the singleton is built and does not
			// follow later changes.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_RecordingBackground, ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, System.Drawing.SystemColors.Window.ToArgb().ToString());
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_AllowToModifyDragonNSAppsIni,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			// The offline queue content starts as empty text, and the finish options are stored as
			// "0".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Offline_Queue_Content,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DictFinishOptions,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			// Collecting adaptation data starts on, adapting all roaming profiles starts off, and
			// the folder monitor timer is stored as "30".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_CollectAdaptationEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_AdaptationOfAllRoamingProfileEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_AdaptationFolderMonitorTimer,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "30");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_UseRecordingFrameAndBackgroundColor,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			// Starting the queue automatically starts off, while the warning that the queue does
			// not run starts on.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_StartQueueAutomaticallyAfterDictationWasAdded,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_ShowQueueDoesNotRunWarningAfterDictationWasAdded,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_IsDragonProcessAffinityMaskUsed,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			// Both finish export actions start at "0", and their export paths start empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_OnlineRecognitionFinishExportAction, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_OnlineRecognitionFinishExportPath, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_CorrectionFinishExportAction, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_CorrectionFinishExportPath, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_CorrectionEnableHighlight, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			// Auto backspace in correction starts off, with a word count of "2".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_CorrectionEnableAutoBackspace,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_CorrectionAutoBackspaceWordsCount,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "2");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_CorrectionUseDigitalTranscriptionWorkflowForPending,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");					
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");			
			// The profile selection mode for offline recognition starts at "-1", and the specific
			// profile switch starts false.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "-1");
			// The enterprise queue starts off with an empty folder. Watching first-level
			// subfolders starts false, and the watched level count starts at "-1".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_QueueForEnterpriseEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_QueueForEnterpriseFolder,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_QueueForEnterpriseWatchFirstLevelSubfolders,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_QueueForEnterpriseWatchedSubfolderLevels,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"-1");
			// Both schedules, for vocabulary extension and for acoustic adaptation, start disabled
			// with empty schedule and last execution time text.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_VocabularyExtensionSchedulingEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_VocabularyExtensionSchedule,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_VocabularyExtensionScheduleLastExecTime,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_AcousticAdaptationSchedulingEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_AcousticAdaptationSchedule,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_AcousticAdaptationScheduleLastExecTime,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			// The Dragon auto save delays are stored as "2" after open and "5" per period. The
			// SpeechMagic and SpeechKit groups below use the same two values.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_AutoSaveSeconds_AfterOpen, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "2");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_AutoSaveSeconds_Period, 
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "5");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_ExcludeSpokenInstructionsBeforeOfflineRecognition,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_AutoResetDuringOfflineSR,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			// SpeechLive auto queueing starts off. Its mode, state and document format entries
			// start at "0", and its filter criteria start empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_SpeechLiveAutoQueueDictations,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_SpeechLiveQueueMode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_SpeechLiveQueueFilterCriteria,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_SpeechLiveStateAfterRecognition,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_SpeechLiveTargetDocumentFormat,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "0");
			// The custom profile folder switches for client and server both start false, with
			// empty paths.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_UseCustomDragonProfileFolderPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_CustomDragonProfileFolderPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Server_Dragon_UseCustomDragonProfileFolderPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Server_Dragon_CustomDragonProfileFolderPath,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			// The restart mode is stored as text, not as an INT, and starts with the literal
			// "Never".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Server_Dragon_AttemptServiceRestartMode,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "Never");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Server_Dragon_AttemptServiceRestartAfterXMinutes,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "1441");
			// Skipping the integrity check of Dragon profiles starts true.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_SkipIntegrityCheckOfDragonProfiles,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			// Auto retry for this queue starts off, with a maximum retry count text of "3".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_QueueAutoRetryNospeechIdxEnabled,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_QueueAutoRetryNospeechIdxMaxRetryCount,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, "3");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_Dragon_TextFormattingSettings,
				ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			// The SpeechMagic entries are written one per line. User name, context and input
			// channel all start empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_UserName,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_Context, ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_InputChannel,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_RecorderCompactMode,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			// Both explorer panes start shown, compact mode starts off, and keeping sound file and
			// document and asking for confirmation at finish start on.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_RecorderShowAutotextExplorer, ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_RecorderShowCommandExplorer, ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL, "true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_VocalCommandsOrder,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_KeepSoundFileAndDocument,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_AskForConfirmationAtFinish,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_UseRecordingFrameAndBackgroundColor,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			// Color.White.ToArgb() is 0xFFFFFFFF, which as a signed int is -1, so the stored
			// default text is "-1".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_RecordingBackgroundColor,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,System.Drawing.Color.White.ToArgb().ToString());
			// Color.FromArgb with three arguments sets alpha to 255, so the packed value is
			// 0xFFFFEA4B. As a signed int that is -5557, so the stored default text is "-5557".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_AutotextHighlightColor,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT, 
				System.Drawing.Color.FromArgb(255,234,75).ToArgb().ToString());
			// These FLOAT defaults are the literal "1", written without a decimal separator.
			// Unlike the 1.5f entry in the audio group, they do not depend on the current culture.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_DefaultZoomLevel,ValdeZa.SpeechExec.Common.Constants.SettingDataType.FLOAT,"1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_GroupLevelAutotexts,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_UserLevelAutotexts,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			// The sync base period is stored as "4" and the maximum random offset as "30". They
			// are two separate INT entries that this table does not combine.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_UserSyncBasePeriodHours,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"4");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"30");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_AutoSaveSeconds_AfterOpen,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"2");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechMagic_AutoSaveSeconds_Period,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"5");
			// The SpeechKit server name and organization token start empty, and the port is stored
			// as "3712".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_ServerName,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING, "");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_ServerPort,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"3712");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_OrganizationToken,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			// ShowSelectProfile starts true and UsePredefinedProfile starts false. The language
			// and topic pair below follows the same true-and-false shape, and their value and list
			// entries start empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_ShowSelectProfile,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_UsePredefinedProfile,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_ProfileName,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_ShowSelectLanguageAndTopic,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_UsePredefinedLanguageAndTopic,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_LanguageAndTopic,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_ProfileNamesList,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_LanguageAndTopicsList,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_AutoSaveSeconds_AfterOpen,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"2");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_AutoSaveSeconds_Period,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"5");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_UseRecordingFrameAndBackgroundColor,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			// This uses the same color computation as the SpeechMagic background: white packs to
			// -1, which is stored as "-1".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_RecordingBackgroundColor,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,System.Drawing.Color.White.ToArgb().ToString());
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_RecorderCompactMode,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_DefaultZoomLevel,ValdeZa.SpeechExec.Common.Constants.SettingDataType.FLOAT,"1");
			// Both finish export actions start at "0" with empty paths, and the correction zoom is
			// the culture-independent literal "1".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportAction,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_OnlineRecognitionFinishExportPath,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionZoomLevel,ValdeZa.SpeechExec.Common.Constants.SettingDataType.FLOAT,"1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionFinishExportAction,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionFinishExportPath,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionAllowListeningToImperfectAudio,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionSyncAudioWithText,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionImperfectAudioPlayerVisible,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"0");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionEnableAutoBackspace,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			// String.Format("{0}", 2) yields "2", since a small positive int formats as digits
			// only.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionAutoBackspaceSeconds,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,String.Format("{0}", 2));	
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_CorrectionFootControlWarningDoNotShowAgain,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_SRServerQueuedDictationsPath,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_SRServerWatchFirstLevelSubfolders,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			// The watched subfolder levels start at "-1" and the retry count at "1".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_SRServerWatchedSubfolderLevels,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"-1");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_SRServerMaxNumberOfRetries,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"1");
			// The timeout inputs are two separate INT entries, a factor with text "125" and extra
			// seconds with text "60". This table does not combine them, and the job limit is
			// stored as "2".
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_SRServerAudioLengthBasedTimeoutFactor,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"125");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_SRServerExtraTimeoutInSeconds,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"60");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_SRServerMaxNumberOfJobs,ValdeZa.SpeechExec.Common.Constants.SettingDataType.INT,"2");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_EnableBackgroundSR,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			// UseFinishedFolder starts true and UseCustomFolder starts false, so one output
			// location flag is set. The custom output path starts empty.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSRUseFinishedFolder,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSRUseCustomFolder,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSROutputFolderPath,ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_BackgroundSRDisplayOutputFolderVisibilityWarning,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			// UseAuthorPropertyForOfflineSR starts true and UsePredefinedProfileNameForOfflineSR
			// starts false, so one of the pair is set.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_UseAuthorPropertyForOfflineSR,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"true");
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_UsePredefinedProfileNameForOfflineSR,ValdeZa.SpeechExec.Common.Constants.SettingDataType.BOOL,"false");
			// A new default is added by appending a call like this one with a new ID. Reusing an
			// existing ID anywhere in either method throws during type initialization.
			addItemDefinition(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_TextFormattingSettings, ValdeZa.SpeechExec.Common.Constants.SettingDataType.STRING,"");
		}


		/// <summary>Returns the definition of the item with the given ID from the hashtable with the defaults</summary>
		private ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition getDefinitionFromHsh(ValdeZa.SpeechExec.Common.IDs.SettingID settID)
		{
			// The Hashtable indexer returns null for a missing key instead of throwing, and a cast
			// of null to the definition type stays null. getItemDefinition turns that null into
			// its fallback. A stored object of another type would make the cast throw
			// InvalidCastException, but addDefinitionToHsh stores only definitions.
			Trace.LogEnter("SettingItemDefaults", "getDefinitionFromHsh");

			return (ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition)m_hshItemDefaults[settID];
		}

		/// <summary>Adds the definition of the item to the hashtable with the defaults</summary>
		private void addDefinitionToHsh(ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.SettingItemDefinition settDef)
		{
			// Hashtable.Add throws ArgumentException when the key is already present and
			// ArgumentNullException when it is null. Unlike the indexer setter, it never replaces
			// an entry, so each ID keeps the first definition registered for it.
			Trace.LogEnter("SettingItemDefaults", "addDefinitionToHsh");

			m_hshItemDefaults.Add(settDef.ID, settDef);
		}

	
		/// <summary>Hashtable with the setting items and their default values</summary>
		private System.Collections.Hashtable m_hshItemDefaults = new System.Collections.Hashtable(100);

		/// <summary>The Singleton of this class</summary>
		private static SettingItemDefaults m_I = new SettingItemDefaults();
	}
}
