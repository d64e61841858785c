/*
 * Sorts enDictationState values into groups such as open, correction, adaptation, sent to TS or
 * SpeechLiveSR, and eligible for sending. Also handles the read-only attribute of dictation files,
 * checks file existence with an optional name cache, builds factory defaults for dictation
 * properties and turns a six-character DPM2 length into milliseconds. The state checks are plain
 * comparisons over the enum, share no state and can be called in any order. The file helpers first
 * confirm that the file exists via DirectoryHelper with GALNENIAServerInfo's check method, then
 * wrap any attribute failure in ExIOError. GetFactoryDefault reads the property configuration
 * first, then tries hard-coded identifiers, and only after that falls back to the configured basic
 * type.
 */
using System;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared.Exceptions;
using System.IO;


namespace ValdeZa.SpeechExec.DictController
{

  /// <summary>
  /// Class with some utility functions for dictionary controller module.
  /// </summary>
  public class Utilities
	{

		/// <summary>
		/// Standard constructor for objects of class Utilities.
		/// </summary>
		public Utilities()
		{
			// The class keeps no state and every helper is static, so making an instance only
			// writes a trace entry.
			Trace.LogEnter("Utilities","Utilities"); 
		}

		#region helpers
		

    /// <summary>
    /// Checks if the given dictation state represents a locked dictation state.
    /// </summary>
    /// <param name="sFileName">File name for debug purposes.</param>
    /// <param name="state">State of dictation (DICTATION, CORRECTION, TRANSCRIPTION).</param>
    /// <returns></returns>
    internal static bool isDictationLocked(string sFileName, enDictationState state)
    {
      // sFileName is used only for the trace. The state alone decides, so a dictation counts as
      // locked exactly when isDictationInProgress returns true.
      Trace.LogEnter("Utilities", "isDictationLocked", "{0}", sFileName);
      return isDictationInProgress(state);
    }
    

		/// <summary>
		/// Checks if the given dictation  state represents an open dictation state.
		/// </summary>
		/// <param name="state">State of the dictation that should be checked.</param>
		/// <returns>True if state is set to an open dictation state.</returns>
		public static bool isDictationInProgress( enDictationState state )
		{
      Trace.LogEnter("Utilities","isDictationInProgress"); 
			// Five states count as open. The two service and recognition in-progress states also
			// satisfy IsDictationSentForTS and IsDictationSentForSpeechLiveSR. Their QUEUED_
			// counterparts are not open, so a queued dictation is not reported as locked.
			switch( state )
			{
				case enDictationState.DICTATION_INPROGRESS:
				case enDictationState.TRANSCRIPTION_INPROGRESS:
				case enDictationState.CORRECTION_INPROGRESS:
				case enDictationState.TRANSCRIPTION_SERVICE_IN_PROGRESS:
				case enDictationState.SPEECHLIVE_SPEECH_RECOGNITION_IN_PROGRESS:
					return true;
				default:
					return false;
			}
		}


    /// <summary>
    /// Checks if the given dictation  state represents a correction dictation state.
    /// </summary>
    /// <param name="state">State of the dictation that should be checked.</param>
    /// <returns>True if state is set to indicate a correction.</returns>
    public static bool isCorrectionDictation( enDictationState state )
    {
      Trace.LogEnter("Utilities","isCorrectionDictation"); 
      bool bReturnValue;
      // Pending, in-progress and suspended correction all qualify. Of these, only
      // CORRECTION_INPROGRESS is also treated as open by isDictationInProgress.
      if ( state == enDictationState.CORRECTION_PENDING  ||
           state == enDictationState.CORRECTION_INPROGRESS ||
           state == enDictationState.CORRECTION_SUSPENDED)
        bReturnValue = true;
      else
        bReturnValue = false;
      return bReturnValue;
    }


    /// <summary>
    /// Checks if the given dictation state represents an adaptation dictation.
    /// </summary>
    /// <param name="state">State of the dictation that should be checked.</param>
    /// <returns>True if state is set to indicate an adapted dictation.</returns>
    public static bool isAdaptationDictation( enDictationState state )
    {
      Trace.LogEnter("Utilities","isAdaptationDictation"); 
      bool bReturnValue;
      // Both the waiting state and the running adaptation state qualify. Neither is in the open
      // list of isDictationInProgress, so an adapting dictation is not reported as locked.
      if ( state == enDictationState.ADAPTATION_IN_PROGRESS ||
        state == enDictationState.WAITING_FOR_ADAPTATION)
      {
        bReturnValue = true;
      }
      else
        bReturnValue = false;
      return bReturnValue;
    }


    /// <summary>
    /// Checks if the given dictation state represents a TS state.
    /// </summary>
    /// <param name="state">State of the dictation that should be checked.</param>
    /// <returns>True dictation state is set to TS.</returns>
    public static bool IsDictationSentForTS( enDictationState state )
    {
      Trace.LogEnter("Utilities","isDictationSentForTS"); 
      bool bReturnValue;
      // Queued and running both count as sent, so a dictation stays in this group from queueing
      // until its state moves to something else.
      if ( state == enDictationState.QUEUED_FOR_TRANSCRIPTION_SERVICE ||
        state == enDictationState.TRANSCRIPTION_SERVICE_IN_PROGRESS)
      {
        bReturnValue = true;
      }
      else
        bReturnValue = false;
      return bReturnValue;
    }


    /// <summary>
    /// Checks if the given dictation is eligible for TS or SpeechLiveSR.
    /// </summary>
    /// <param name="dict">IDictationProperty object that should be checked.</param>
    /// <returns>True if the dictation is neither encrypted, an SR dictation nor queued for recognition.</returns>
    public static bool IsDictationEligibleForTSOrSpeechLiveSR( IDictationProperty dict )
    {
      Trace.LogEnter("Utilities","IsDictationEligibleForTSOrSpeechLiveSR"); 
      // All three flags must be false. For example, an encrypted dictation is rejected even when
      // it is neither an SR dictation nor queued. A null dict is not checked and fails with
      // NullReferenceException.
      return (!dict.Encrypted && !dict.IsSrDictation && !dict.IsQueuedForRecognition);
    }


    /// <summary>
    /// Checks if the given dictation state represents a TS or SpeechLiveSR dictation.
    /// </summary>
    /// <param name="state">State of the dictation that should be checked.</param>
    /// <returns>True if state is set to TS or SpeechLiveSR.</returns>
    public static bool IsDictationEligibleForTSOrSpeechLiveSRByState( enDictationState state )
    {
      Trace.LogEnter("Utilities", "IsDictationEligibleForTSOrSpeechLiveSRByState", "{0}", state);
      // Only these three suspended or pending states allow sending. Any in-progress, queued or
      // sent state returns false, for example DICTATION_INPROGRESS or
      // QUEUED_FOR_TRANSCRIPTION_SERVICE.
      return ((state == enDictationState.DICTATION_SUSPENDED) ||
              (state == enDictationState.TRANSCRIPTION_PENDING) ||
              (state == enDictationState.TRANSCRIPTION_SUSPENDED));
    }


    /// <summary>
    /// Checks if the given dictation state represents a SpeechLiveSR dictation.
    /// </summary>
    /// <param name="state">State of the dictation that should be checked.</param>
    /// <returns>True dictation state is set to SpeechLiveSR.</returns>
    public static bool IsDictationSentForSpeechLiveSR( enDictationState state )
    {
      Trace.LogEnter("Utilities","IsDictationSentForSpeechLiveSR");
      bool bReturnValue;
      // This is the same pattern as IsDictationSentForTS, applied to the SpeechLive recognition
      // pair: queued or in progress.
      if ( state == enDictationState.QUEUED_FOR_SPEECHLIVE_SPEECH_RECOGNITION ||
           state == enDictationState.SPEECHLIVE_SPEECH_RECOGNITION_IN_PROGRESS)
      {
        bReturnValue = true;
      }
      else
        bReturnValue = false;
      return bReturnValue;
    }


    /// <summary>
    /// Deletes the RO flag of the given file.
    /// </summary>
    /// <param name="sFullPath"></param>
    /// <param name="bWasReadOnly"></param>
    public static void RemoveROFlag(string sFullPath, ref bool bWasReadOnly)
    {
      // The incoming bWasReadOnly value is only logged here. It is overwritten once the attribute
      // is cleared.
      Trace.LogEnter("Utilities", "RemoveROFlag", "{0}, {1}", sFullPath, bWasReadOnly);

      // A missing file raises ExFileNotFound before any attribute call is made.
      if (!DirectoryHelper.CommonFastFileExists(sFullPath, GALNENIAServerInfo.RemoteServerPathDirectoryCheckMethod))
      {
        throw new ExFileNotFound("File not found: Can't remove RO flag.", sFullPath);
      }

      try
      {
        // bWasReadOnly receives the result of clearReadOnlyFileAttribute, which lets the caller
        // restore the flag later, for example with SetROFLag. If the call throws, the assignment
        // never happens and the caller's value stays as it was.
        bWasReadOnly = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.clearReadOnlyFileAttribute( sFullPath );
      }
      catch ( System.Exception e )
      {
        // The original exception becomes the inner exception together with the path, and the new
        // one is logged and thrown. Callers therefore see a single exception type for attribute
        // failures.
        ExIOError ex = new ExIOError( "Removing RO flag has failed.", sFullPath, e );
        Trace.LogError( ex );
        throw ex;
      }
    }


    /// <summary>
    /// Sets the RO flag of the given file.
    /// </summary>
    /// <param name="sFullPath">Full path of the file.</param>
    public static void SetROFLag( string sFullPath )
    {
      Trace.LogEnter("Utilities", "SetROFLag", "{0}", sFullPath);

      // Existence is checked the same way as in RemoveROFlag, but here the ExFileNotFound is
      // logged before it is thrown.
      if (!DirectoryHelper.CommonFastFileExists(sFullPath, GALNENIAServerInfo.RemoteServerPathDirectoryCheckMethod))
      {
        ExFileNotFound ex = new ExFileNotFound("File not found: Can't set RO flag.", sFullPath);
        Trace.LogError(ex);
        throw ex;
      }

      FileAttributes fileAttributes;
      // isFileReadOnly also returns the file's current attributes in fileAttributes. When the file
      // is already read-only, nothing is written.
      if ( !ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.isFileReadOnly( sFullPath, out fileAttributes ) )
      {
        // OR-ing keeps the attributes the file already has, for example Archive becomes Archive |
        // ReadOnly, so only the read-only bit changes.
        fileAttributes |= FileAttributes.ReadOnly;
        Trace.Log("Set file attributes with RO flag.");
        try
        {
          // The combined set is written back in one call. A failure is wrapped in ExIOError with
          // the path, logged and thrown.
          ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.setFileAttributes( sFullPath, fileAttributes );
        }
        catch ( Exception e )
        {
          ExIOError ex = new ExIOError( "Setting orig file attributes + RO has failed!", sFullPath, e );
          Trace.LogError( ex );
          throw ex;
        }
      }
    }

    /// <summary>
		/// Checks if a file already exists.
		/// </summary>
		/// <param name="sFileName">Path of the file.</param>
    /// <param name="htLowerFileNames">Hash table with already used lower file names.</param>
		/// <returns>True if file already exists.</returns>
		public static bool FileExists( string sFileName, FileInfoHashtable htLowerFileNames )
		{
      Trace.LogEnter("Utilities","FileExists", "{0}", sFileName);
      // Without a cache, the file system is asked directly through the same existence check the RO
      // helpers use.
      if (htLowerFileNames == null)
      {
        return DirectoryHelper.CommonFastFileExists( sFileName, GALNENIAServerInfo.RemoteServerPathDirectoryCheckMethod );
      }
      // With a cache, only membership in htLowerFileNames decides and the disk is never consulted.
      // A name present in the table counts as existing even if no such file is on disk.
      if (htLowerFileNames.Contains(sFileName))
        return true;
      else
        return false;
		}


		/// <summary>
		/// Creates an IDictationPropertyType object with its factory default value set.
		/// </summary>
		/// <param name="sIdentifier">Identifier / name of the dictation property for which to get the factory default.</param>
		/// <param name="DictPropConfig">Interface for accessing the dictation properties configuration.</param>
		/// <returns>An object which implements the IDictationPropertyType interface.</returns>
		public static DictationPropertyType GetFactoryDefault( string sIdentifier, DictationPropertyConfiguration DictPropConfig )
		{
			Trace.LogEnter("Utilities","GetFactoryDefault", "{0}", sIdentifier); 
			DictationPropertyType pValue = null;
			DictationPropertiesConfigurationFile.SEnumInfo[] EnumItems = null;

			// The configuration is read before any other step. Its result pci feeds the
			// read-only-list shortcut, and at the end it is used to validate the identifier and
			// choose the basic type.
			CommonDeclarations.PropertyConfigInfo pci = DictPropConfig.GetPropertyConfigurationInformation( sIdentifier );

      // This shortcut runs before the hard-coded identifiers, so it wins over them. A mandatory
      // string with a read-only list of exactly one item defaults to that item; Author with a
      // single entry gets that entry instead of an empty string.
      if (pci.StringPropertyIsMandatoryAndHasReadonlyList())
			{
				EnumItems = DictPropConfig.GetEnumItems( pci.sIdentifier, pci.sEnumIdentifier );
				// With zero or several items the shortcut is skipped and lookup continues below.
				// EnumItems is fetched again in the ENUM or MULTIENUM case.
				if( EnumItems != null  &&  EnumItems.GetLength( 0 ) == 1 )
        {
					pValue = new StringType( pci.sIdentifier, EnumItems[0].sItem );
          return pValue;
        }
			}

			// From here on, each known identifier returns a fixed default without looking at the
			// configured type, and the first match returns. Integers start at 0, strings are empty
			// and flags are false.
			if( sIdentifier == "SpecialInstructionsLength" )
			{
				pValue = new IntegerType( "SpecialInstructionsLength", 0 );
        return pValue;
			}

      if( sIdentifier == "DictationLength" )
      {
        pValue = new IntegerType( "DictationLength", 0 );
        return pValue;
      }

			if( sIdentifier == "CreationDateTime" )
			{
        // DateTime(0) is the smallest DateTime value. Valid is cleared so the zero date is marked
        // as not a real value.
        pValue = new DateTimeType( "CreationDateTime", new DateTime(0) );
				pValue.Valid = false;
        return pValue;
			}

			if( sIdentifier == "LastModified" )
			{
				pValue = new DateTimeType( "LastModified", new DateTime(0) );
				pValue.Valid = false;
        return pValue;
			}

      if( sIdentifier == "Status" )
      {
        // The enum identifier TStatusItems and the literal 2 are passed to EnumerationType
        // unchanged.
        pValue = new EnumerationType("TStatusItems","Status", 2 );
        return pValue;
      }

      if( sIdentifier == "Author" )
      {
        pValue = new StringType( "Author", "" );
        return pValue;
      }

      if( sIdentifier == "LastUserName" )
      {
        pValue = new StringType( "LastUserName", "" );
        return pValue;
      }

      if( sIdentifier == "Encrypted" )
      {
        // A BoolType built with an explicit false is not marked empty, so its ToString gives False
        // rather than an empty string.
        pValue = new BoolType( "Encrypted", false );
        return pValue;
      }

      if( sIdentifier == "Delivery" )
      {
        pValue = new StringType( "Delivery", "" );
        return pValue;
      }

      if( sIdentifier == "SendNotifications" )
			{
				// The multi-choice enum default is built from an empty string together with its
				// enum identifier TNotificationStates.
				pValue = new MultipleChoiceEnumType("TNotificationStates", "SendNotifications", "" );
        return pValue;
			}

			if( sIdentifier == "NotificationAskForAttachments" )
			{
        pValue = new BoolType( "NotificationAskForAttachments", false );
        return pValue;
			}

      if( sIdentifier == "NotificationReplyToAddresses" )
      {
        pValue = new StringType( "NotificationReplyToAddresses", "" );
        return pValue;
      }

      if( sIdentifier == "RevisionAuthor" )
      {
				pValue = new StringType( "RevisionAuthor", "" );
        return pValue;
      }

      if( sIdentifier == "Title" )
      {
        pValue = new StringType( "Title", "" );
        return pValue;
      }

      if( sIdentifier == "Keyword" )
      {
        pValue = new StringType( "Keyword", "" );
        return pValue;
      }

      if( sIdentifier == "Comments" )
      {
        pValue = new StringType( "Comments", "" );
        return pValue;
      }

      if( sIdentifier == "Priority" )
      {
        pValue = new IntegerType( "Priority", 0 );
        return pValue;
      }

      if( sIdentifier == "EOL" )
      {
        pValue = new BoolType( "EOL", false );
        return pValue;
      }

      if( sIdentifier == "DPMKeywordContent1" )
      {
        pValue = new StringType( "DPMKeywordContent1", "" );
        return pValue;
      }

      if( sIdentifier == "DPMKeywordContent2" )
      {
        pValue = new StringType( "DPMKeywordContent2", "" );
        return pValue;
      }

      if( sIdentifier == "DPMKeywordContent3" )
      {
        pValue = new StringType( "DPMKeywordContent3", "" );
        return pValue;
      }

      if( sIdentifier == "DPMKeywordContent4" )
      {
        pValue = new StringType( "DPMKeywordContent4", "" );
        return pValue;
      }

      if( sIdentifier == "DPMKeywordContent5" )
      {
        pValue = new StringType( "DPMKeywordContent5", "" );
        return pValue;
      }

      if( sIdentifier == "DPMLabel1" )
      {
        pValue = new StringType( "DPMLabel1", "" );
        return pValue;
      }

      if( sIdentifier == "DPMLabel2" )
      {
        pValue = new StringType( "DPMLabel2", "" );
        return pValue;
      }

      if( sIdentifier == "DPMBarcode" )
      {
        pValue = new StringType( "DPMBarcode", "" );
        return pValue;
      }

      if( sIdentifier == "DPMDownloadDate" )
      {
        // As with CreationDateTime and LastModified, the zero date is marked as not valid.
        pValue = new DateTimeType( "DPMDownloadDate", new DateTime(0) );
				pValue.Valid = false;
        return pValue;
      }

      if( sIdentifier == "DictationPosition" )
      {
        pValue = new IntegerType( "DictationPosition", 0 );
        return pValue;
      }

      if( sIdentifier == "TranscriptionPosition" )
      {
        pValue = new IntegerType( "TranscriptionPosition", 0 );
        return pValue;
      }

      if( sIdentifier == "Worktype" )
      {
        pValue = new StringType( "Worktype", "" );
        return pValue;
      }

      if( sIdentifier == "Transcriptionist" )
      {
        pValue = new StringType( "Transcriptionist", "" );
        return pValue;
      }

      if( sIdentifier == "DictationId" )
      {
        pValue = new StringType( "DictationId", "" );
        return pValue;
      }

      if( sIdentifier == "Department" )
      {
        pValue = new StringType( "Department", "" );
        return pValue;
      }

      if( sIdentifier == "Workstation" )
      {
        pValue = new StringType( "Workstation", "" );
        return pValue;
      }

      if( sIdentifier == "Custom1" )
      {
        pValue = new StringType( "Custom1", "" );
        return pValue;
      }

      if( sIdentifier == "Custom2" )
      {
        pValue = new StringType( "Custom2", "" );
        return pValue;
      }

      if( sIdentifier == "Custom3" )
      {
        pValue = new StringType( "Custom3", "" );
        return pValue;
      }

      if( sIdentifier == "Custom4" )
      {
        pValue = new StringType( "Custom4", "" );
        return pValue;
      }

      if( sIdentifier == "Custom5" )
      {
        pValue = new StringType( "Custom5", "" );
        return pValue;
      }

      if( sIdentifier == "DictationHistory" )
      {
        pValue = new StringType( "DictationHistory", "" );
        return pValue;
      }

      if( sIdentifier == "MainDocumentFileName" )
      {
        // The main document default is a DocumentType with an empty file name.
        pValue = new DocumentType( "MainDocumentFileName", "" );
        return pValue;
      }

      if( sIdentifier == "RecordedWith" )
      {
        // RecordedWith, DictationType and NumberOfSpeakers pass the literals 0, 0 and 1 to
        // EnumerationType along with their enum identifiers.
        pValue = new EnumerationType( "TRecordingSources", "RecordedWith", 0 );
        return pValue;
      }

      if( sIdentifier == "WordAnalyzingDone" )
      {
        pValue = new BoolType( "WordAnalyzingDone", false );
        return pValue;
      }

      if( sIdentifier == "SRDictation" )
      {
        pValue = new BoolType( "SRDictation", false );
        return pValue;
      }

      if( sIdentifier == "QueuedForRecognition" )
      {
        pValue = new BoolType( "QueuedForRecognition", false );
        return pValue;
      }

      if( sIdentifier == "AuthorDocumentFilePosition" )
      {
        pValue = new IntegerType( "AuthorDocumentFilePosition", 0 );
        return pValue;
      }

      if( sIdentifier == "TransDocumentFilePosition" )
      {
        pValue = new IntegerType( "TransDocumentFilePosition", 0 );
        return pValue;
      }

      if( sIdentifier == "QueuedForRecognitionBy" )
      {
        pValue = new StringType( "QueuedForRecognitionBy", "" );
        return pValue;
      }

      if( sIdentifier == "SRInformation" )
      {
        pValue = new StringType( "SRInformation", "" );
        return pValue;
      }

      if( sIdentifier == "Category" )
      {
        pValue = new StringType( "Category", "" );
        return pValue;
      }

      if( sIdentifier == "DictationType" )
      {
        pValue = new EnumerationType( "TDictationTypes", "DictationType", 0 );
        return pValue;
      }

      if( sIdentifier == "EncryptedFields" )
      {
        pValue = new StringType( "EncryptedFields", "" );
        return pValue;
      }

      if( sIdentifier == "DictationPluginID" )
      {
        pValue = new StringType( "DictationPluginID", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn1Content" )
      {
        pValue = new StringType( "ListColumn1Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn2Content" )
      {
        pValue = new StringType( "ListColumn2Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn3Content" )
      {
        pValue = new StringType( "ListColumn3Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn4Content" )
      {
        pValue = new StringType( "ListColumn4Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn5Content" )
      {
        pValue = new StringType( "ListColumn5Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn6Content" )
      {
        pValue = new StringType( "ListColumn6Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn7Content" )
      {
        pValue = new StringType( "ListColumn7Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn8Content" )
      {
        pValue = new StringType( "ListColumn8Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn9Content" )
      {
        pValue = new StringType( "ListColumn9Content", "" );
        return pValue;
      }

      if( sIdentifier == "ListColumn10Content" )
      {
        pValue = new StringType( "ListColumn10Content", "" );
        return pValue;
      }

      if( sIdentifier == "SRServerRecognitionResultCode" )
      {
        pValue = new IntegerType( "SRServerRecognitionResultCode", 0);
        return pValue;
      }

      if( sIdentifier == "SRServerRecognitionResultText" )
      {
        pValue = new StringType( "SRServerRecognitionResultText", "" );
        return pValue;
      }

      if (sIdentifier == "NumberOfSpeakers")
      {
        pValue = new EnumerationType("TSpeakerTypes", "NumberOfSpeakers", 1);
        return pValue;
      }

      if( sIdentifier == "SELiveLastDictationErrorText" )
      {
        pValue = new StringType( "SELiveLastDictationErrorText", "" );
        return pValue;
      }

      if( sIdentifier == "SELiveLastDictationErrorCode" )
      {
        pValue = new IntegerType( "SELiveLastDictationErrorCode", 0 );
        return pValue;
      }

      if( sIdentifier == "SELiveSpeechRecLanguageCode6Char" )
      {
        pValue = new StringType( "SELiveSpeechRecLanguageCode6Char", "" );
        return pValue;
      }

			if( sIdentifier == "MasterdataImport.StatusCode" )
			{
				pValue = new IntegerType( "MasterdataImport.StatusCode", 0 );
				return pValue;
			}

			if( sIdentifier == "MasterdataImport.AtDateTime" )
			{
				// Valid is not set for MasterdataImport.AtDateTime or the SpeechKit timestamps, so
				// it keeps whatever DateTimeType's constructor assigns.
				pValue = new DateTimeType( "MasterdataImport.AtDateTime", new DateTime(0) );
				return pValue;
			}

			if( sIdentifier == "MasterdataImport.SEOperation" )
			{
				pValue = new StringType( "MasterdataImport.SEOperation", "" );
				return pValue;
			}

			if( sIdentifier == "MasterdataImport.ExtraInfo" )
			{
				pValue = new StringType( "MasterdataImport.ExtraInfo", "" );
				return pValue;
			}

			if( sIdentifier == "SpeechKit_CreationLanguageAndTopic" )
			{
				pValue = new StringType( "SpeechKit_CreationLanguageAndTopic", "" );
				return pValue;
			}

			if( sIdentifier == "SpeechKit_CreationProfileName" )
			{
				pValue = new StringType( "SpeechKit_CreationProfileName", "" );
				return pValue;
			}

			if( sIdentifier == "SpeechKit_OfflineSR_RetryCount" )
			{
				pValue = new IntegerType( "SpeechKit_OfflineSR_RetryCount", 0 );
				return pValue;
			}

			if( sIdentifier == "SpeechKit_OfflineSR_LastResultText" )
			{
				pValue = new StringType( "SpeechKit_OfflineSR_LastResultText", "" );
				return pValue;
			}

			if( sIdentifier == "SpeechKit_OfflineSR_LastRecognitionServerHostName" )
			{
				pValue = new StringType( "SpeechKit_OfflineSR_LastRecognitionServerHostName", "" );
				return pValue;
			}

			if( sIdentifier == "SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime" )
			{
				pValue = new DateTimeType( "SpeechKit_OfflineSR_LastRecognitionStartedAtUTCDateTime", new DateTime(0) );
				return pValue;
			}

      if( sIdentifier == "SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime" )
      {
        pValue = new DateTimeType( "SpeechKit_OfflineSR_LastRecognitionFinishedAtUTCDateTime", new DateTime(0) );
        return pValue;
      }

      if( sIdentifier == "SpeechKit_DocumentID" )
      {
        pValue = new StringType( "SpeechKit_DocumentID", "" );
        return pValue;
      }

			// This point is reached only for identifiers that have no hard-coded default above.
			if( DictPropConfig == null )
			{
				ExArgumentNull ex = new ExArgumentNull( "Object for accessing meta data is NULL." );
				Trace.LogError ( ex );
				throw ex;
			}

			// A configuration entry whose identifier differs from the requested one means the
			// property is not configured, so it is rejected as unknown.
			if( pci.sIdentifier != sIdentifier )
			{
				// Unknown dictation property
				ExArgument ex = new ExArgument( "Unknown dictation property: " + sIdentifier );
				Trace.LogError ( ex );
				throw ex;
			}

			switch( pci.nType )
			{
				// A property configured with type UNKNOWN has no default and always throws.
				case ValdeZa.SpeechExec.Shared.enBasicTypes.UNKNOWN:
					{
						ExArgument ex = new ExArgument( "Invalid type --> no default value." );
						Trace.LogError ( ex );
						throw ex;
					}

				case ValdeZa.SpeechExec.Shared.enBasicTypes.BOOL:
					// The empty string goes through BoolType.SetValueAsString, which sets false
					// and marks the value empty. ToString then returns an empty string, unlike the
					// hard-coded flags above.
					pValue = new BoolType( sIdentifier, "" );
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.DATETIME:
					// DATETIME and DATE both start at the zero date with Valid cleared.
					pValue = new DateTimeType( sIdentifier, new DateTime(0) );
					pValue.Valid = false;
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.DATE:
					pValue = new DateType( sIdentifier, new DateTime(0) );
					pValue.Valid = false;
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.DIRECTORY:
					pValue = new DirectoryType( sIdentifier, "" );
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.ENUM:
					// The items are fetched only to confirm the enum is not empty. The default
					// itself is built from an empty string, not from the first item.
					EnumItems = DictPropConfig.GetEnumItems( pci.sIdentifier, pci.sEnumIdentifier );
					if( EnumItems == null  ||  EnumItems.GetLength( 0 ) <= 0 )
					{
						ExArgument ex = new ExArgument( "No enum items found. No default value for: " + sIdentifier );
						Trace.LogError ( ex );
						throw ex;
					}
					pValue = new EnumerationType( pci.sEnumIdentifier, sIdentifier, "" );
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.FILE:
					pValue = new FileType( sIdentifier, "" );
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.FLOAT:
					// The minimum is preferred over the maximum, and 0 is used only when both are
					// NaN. For example, dfMin NaN and dfMax 10 gives 10.
					if( !Double.IsNaN( pci.dfMin ) )
					{
						pValue = new FloatType( sIdentifier, pci.dfMin );
					}
					else if( !Double.IsNaN( pci.dfMax ) )
					{
						pValue = new FloatType( sIdentifier, pci.dfMax );
					}
					else
					{
						pValue = new FloatType( sIdentifier, 0 );
					}
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.INTEGER:
					if( !Double.IsNaN( pci.dfMin ) )
					{
						// The cast truncates toward zero: dfMin 2.7 gives 2, and dfMin -2.7 gives
						// -2.
						pValue = new IntegerType( sIdentifier, (Int32)pci.dfMin );
					}
					else if( !Double.IsNaN( pci.dfMax ) )
					{
						pValue = new IntegerType( sIdentifier, (Int32)pci.dfMax );
					}
					else
					{
						pValue = new IntegerType( sIdentifier, 0 );
					}
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.MULTIENUM:
					EnumItems = DictPropConfig.GetEnumItems( pci.sIdentifier, pci.sEnumIdentifier );
					if( EnumItems == null  ||  EnumItems.GetLength( 0 ) <= 0 )
					{
						ExArgument ex = new ExArgument( "No enum items found. No default value for: " + sIdentifier );
						Trace.LogError ( ex );
						throw ex;
					}
					// The cast to Int32[] picks the constructor overload that takes an array, with
					// null as the initial selection.
					pValue = new MultipleChoiceEnumType( pci.sEnumIdentifier, sIdentifier,( Int32[] )null );
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.STRING:
					pValue = new StringType( sIdentifier, "" );
					break;

				case ValdeZa.SpeechExec.Shared.enBasicTypes.DOCUMENT:
					pValue = new DocumentType( sIdentifier, "" );
					break;

				// Any basic type not handled above is logged and rejected.
				default:
					ExArgument exd = new ExArgument( "Could not create default value for: " + sIdentifier );
					Trace.LogError ( exd );
					throw exd;

			}

			return pValue;
		}


    /// <summary>
    /// Converts a DPM2 formatted dictation length which is in seconds to the integer format
    /// used by DCTL-extensions which is given in milliseconds.
    /// </summary>
    /// <param name="sDPM2FileLength">Length string in DPM2 format.</param>
    /// <returns>Length in milliseconds as integer value.</returns>
    public static int ConvertDPM2DictationLengthToMs(string sDPM2FileLength)
    {
      Trace.LogEnter("Utilities", "ConvertDPM2DictationLengthToMs", "{0}", sDPM2FileLength);
      
      // Exactly six characters are required, read as two digits each for hours, minutes and
      // seconds. A null string fails here with NullReferenceException, which the try below does
      // not cover.
      if(sDPM2FileLength.Length != 6)
      {
        ExArgumentOutOfRange ex = 
          new ExArgumentOutOfRange("ConvertDPM2DictationLengthToMs(): Passed DPM2 length item does not have the correct length: " + sDPM2FileLength);
        Trace.LogError ( ex );
        throw ex;
      }

      int nReturnValue = 0;
      string sHours;
      string sMinutes;
      string sSeconds;
      try
      {
        sHours   = sDPM2FileLength.Substring(0, 2);
        sMinutes = sDPM2FileLength.Substring(2, 2);
        sSeconds = sDPM2FileLength.Substring(4, 2);

        int nHours   = Convert.ToInt32(sHours);
        int nMinutes = Convert.ToInt32(sMinutes);
        int nSeconds = Convert.ToInt32(sSeconds);

        // Example: 012345 gives 1 h, 23 min and 45 s, so 1000 * (3600 + 1380 + 45) = 5,025,000 ms.
        // Fields are not range-checked, so 000090 gives 90,000. 999999 gives 362,439,000, which
        // still fits in an int.
        nReturnValue = 1000 * ( (nHours*(60*60)) + (nMinutes*60) + nSeconds ); 
      }
      catch
      {
        // Any parse failure, such as a letter in 01A000, returns 0 instead of throwing. Callers
        // cannot tell that result apart from a real zero length.
        nReturnValue = 0; 
      }

      return nReturnValue;
    }
    
    #endregion
	}
}
