/*
 * Carries out file-level operations on dictations: copy, move, delete, recycle, convert, split,
 * join, encryption, read-only flags and document attachments. Most public methods trim the path,
 * build a Dictation through DictationFactory, and hand it to a single shared FileManager or to the
 * Dictation-based overloads near the end. The shared field m_CurrentTask reports the running
 * operation and is set back to Task_None on most exit paths. Around each FileManager call,
 * handlers for its progress and DPM2 delay events are removed, added and removed again, so they
 * forward to this class's public events only while that call runs. Most methods map errors the
 * same way: UnauthorizedAccessException becomes a FileOperationException with a translated
 * access-denied text, ExecBaseException is rethrown without logging, and anything else is wrapped
 * in a logged ExInternalError.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Runtime;

using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.DictController.DirectoryController;

using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.DictController.FileTypes;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;
using ValdeZa.SpeechExec.Common.SystemSettings;

namespace ValdeZa.SpeechExec.DictController
{
    #region CDictationFileManager
	/// <summary>
	/// ComSourceInterfaces names _DFileManagerEvents as the COM event source interface, so COM
	/// clients see the public events below through that interface.
	/// </summary>
	[ComSourceInterfaces(typeof(_DFileManagerEvents))]  
	internal class DictationFileManager: IDictationFileManager, IDictationFileManagerExtension
	{       
        #region Variable declarations
        
        /// <summary>
        /// Starts false and is changed only through CanDeleteReadOnlyFiles. It is passed as the
        /// last argument to FileManager's CopyAndRename, Delete and MoveToRecycleBin calls, and
        /// serves as the overwrite flag for the one-argument CopyToFolder and the two-argument Move
        /// overloads.
        /// </summary>
        private bool m_bCanDeleteReadOnlyFiles;
        /// <summary>
        /// Set just before a FileManager call and read by callers through CurrentTask; the catch
        /// blocks and finally blocks put it back to Task_None so a failed call does not keep
        /// reporting an old task.
        /// </summary>
        private enTask m_CurrentTask;
        /// <summary>
        /// Used only when Convert is called with enAudioFormat.CustomAudioFormat. It stays unset
        /// until CustomAudioFormat is assigned, and Convert then rejects it through
        /// FormatConverter.IsValid.
        /// </summary>
        private WAVEFORMATEX m_AudioProperties;

         /// <summary>
        ///Dictation property configuration instance; is set by the DictationPropertConfiguration object that creates this DFileManager object.
        ///Note: Do not use this variable directly, always use the property!
        /// </summary>
        private DictationPropertyConfiguration m_DictPropConfiguration;
        
        /// <summary>
        ///Directory controller instance; is set by the DirectoryController object that creates this DFileManager object.
        ///Note: Do not use this variable directly, always use the property!
        /// </summary>
        private DirectoryController.DirectoryController m_DirectoryController;

        /// <summary>
        ///Internally used additional file utililty class.
        /// </summary>
        private FileManager m_FileManager;
        #endregion
        #region Events
        /// <summary>
        /// Event Handler for Encrypt Decrypt Progress.
        /// </summary>
        public event EncryptDecryptProgressDelegate EncryptDecryptProgressEvent;

        /// <summary>
        /// Event handled for Converion progress.
        /// </summary>
        public event ConversionProgressDelegate ConversionProgressEvent;

        /// <summary>
        /// Event handler for DPM2 File Operation delay.
        /// </summary>
        public event DPM2FileOperationDelayedDelegate DPM2FileOperationDelayedEvent;
        #endregion
        #region Constructor
        /// <summary>
        /// Both arguments are required; a null one is logged and thrown as ExArgumentNull before
        /// any field is assigned, so a constructed instance never holds a null configuration or
        /// directory controller.
        /// </summary>
        public DictationFileManager(DictationPropertyConfiguration DictPropConfiguration, 
                                    DirectoryController.DirectoryController DirectoryController)
		{
			//Check parameters for null:
			if(DictPropConfiguration == null)
            {
				ExArgumentNull ex = new ExArgumentNull("DictPropConfiguration is null.");
                Trace.LogError(ex);
                throw(ex);
			}
			if(DirectoryController == null)
            {
				ExArgumentNull ex = new ExArgumentNull("DirectoryController is null.");
                Trace.LogError(ex);
                throw(ex);
			}

			m_DictPropConfiguration = DictPropConfiguration;
			m_DirectoryController = DirectoryController;

            // One FileManager is shared by every operation of this instance, which is why the
            // event handlers are attached and detached per call instead of once in the
            // constructor.
            m_FileManager = new FileManager(DirectoryController);
            
            m_bCanDeleteReadOnlyFiles = false;
            m_CurrentTask = enTask.Task_None;
        }
        #endregion
        #region IDictationFileManager Members

        /// <summary>
        /// Checks the extension first, case-insensitively through ToLower, so the DPM2 header is
        /// only read for .ds2 and .dss files; any other file returns false without being opened.
        /// </summary>
        public bool IsZentevikDssFile(string filePath)
        {
            string fileName = Path.GetFileName(filePath).ToLower();
            if (fileName.EndsWith(".ds2") || fileName.EndsWith(".dss"))
            {
                // For "C:\d\Note.DS2" the name becomes "note.ds2", matches ".ds2", and the result
                // is true only when the header's licensee id equals 3.
                if (SPCAPIWrapper.ReadDpm2Header(filePath).dwLicenseeId == 3)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Filtering is done entirely by FileManager; the array is passed through unchanged to it.
        /// </summary>
        public string[] ExcludeDpmVoicePromptDirectories(string[] directories)
        {
            return m_FileManager.ExcludeDpmVoicePromptDirectories(directories);
        }

        /// <summary>
        /// The destination here is a folder: CopyToFolder keeps the sound file's own name and uses
        /// m_bCanDeleteReadOnlyFiles as the overwrite flag.
        /// </summary>
        public void Copy(string sDictationFileName, string sDestinationPath)
        {
            // Only the source name is trimmed; sDestinationPath is passed on as given.
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                Dictation srcDict = DictationFactory.CreateDictation(sDictationFileName);
                CopyToFolder(srcDict, sDestinationPath);
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in Copy";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                // Unexpected exceptions are logged once here and wrapped in ExInternalError with
                // the original as inner exception, so callers only have to handle the product's
                // exception types.
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("Copy has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//Copy

        /// <summary>
        /// Unlike Copy, sTargetFileName is a full target file name rather than a folder, and it is
        /// not trimmed.
        /// </summary>
        public void CopyAndRename(string sDictationFileName, string sTargetFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                Dictation srcDict = DictationFactory.CreateDictation(sDictationFileName);
                // A null dictation ends the call quietly: nothing is copied and no exception
                // reaches the caller.
                if( srcDict == null )
                {
                    m_CurrentTask = enTask.Task_None;
                    return; //ExFileNotFound
                }

                try
                {
                    // Removing first keeps the handler attached at most once. A new delegate for
                    // the same target and method compares equal to one already in the invocation
                    // list, so the removal takes out any copy left from an earlier call.
                    m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                }
                catch
                {
                    //Just make sure only one event handler gets registered...
                }

                // The task is set before the handler is attached so that a delay event raised
                // during the copy is seen alongside Task_Copy.
                m_CurrentTask = enTask.Task_Copy;
                m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent += new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                
                try
                {
                    // m_bCanDeleteReadOnlyFiles is passed as the third argument of the copy.
                    m_FileManager.CopyAndRename(srcDict, sTargetFileName, m_bCanDeleteReadOnlyFiles);
                }
                finally
                {
                    // Detaching in finally ensures the DPM2 delay event stops forwarding as soon
                    // as this copy ends, whether it succeeded or threw.
                    try
                    {
                        m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                    }
                    catch
                    {
                        //Just make sure only one event handler gets registered...
                    }
                }

                m_CurrentTask = enTask.Task_None;
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in CopyAndRename";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("CopyAndRename has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//CopyAndRename

        /// <summary>
        /// Both names are trimmed here. The Dictation overload then uses m_bCanDeleteReadOnlyFiles
        /// as its overwrite flag.
        /// </summary>
        public void Move(string sDictationFileName, string sTargetFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            sTargetFileName = sTargetFileName.Trim();

            try
            {
                Dictation srcDict = DictationFactory.CreateDictation(sDictationFileName);
                Move(srcDict, sTargetFileName);
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in Move";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("Move has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//Move

        /// <summary>
        /// The finally block resets m_CurrentTask on every exit, including the access-denied
        /// branch; the Dictation overload does the same.
        /// </summary>
        public void Delete(string sDictationFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                Dictation dictation = DictationFactory.CreateDictation(sDictationFileName);
                Delete(dictation);
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in Delete";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(Core.Exceptions.SpeechExecLocalizedException ex)
            {
                throw ex;
            }
            catch(ExecBaseException ex)
            {
                throw ex;
            }
            catch(Exception ex)
            {
                //do not internal errro text here
                ExInternalError myEx = new ExInternalError(CommonErrorStrings.ERROR_DELETE_HAS_FAILED, ex);
                Trace.LogError(myEx);
                throw myEx;
            }
            finally
            {
                m_CurrentTask = enTask.Task_None;
            }
        }//Delete

        /// <summary>
        /// No Dictation is built; the folder path goes straight to FileManager while Task_Delete is
        /// reported.
        /// </summary>
        public void MoveFolderContentToRecycleBin(string sFolderPath)
        {
            sFolderPath = sFolderPath.Trim();

            try
            {
                m_CurrentTask = enTask.Task_Delete;
                m_FileManager.MoveFolderContentToRecycleBin(sFolderPath);
                // Returning inside try still runs the finally block, so the task is reset after
                // success too.
                return;
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in MoveFolderContentToRecycleBin";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                ExInternalError myEx = new ExInternalError("MoveFolderToRecycleBin has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
            finally
            {
                m_CurrentTask = enTask.Task_None;
            }
        }//MoveFolderContentToRecycleBin

        /// <summary>
        /// The dictation is created before Task_Delete is set, so a failure to build it never shows
        /// up as a delete in progress.
        /// </summary>
        public void MoveToRecycleBin(string sDictationFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                Dictation dictation = DictationFactory.CreateDictation(sDictationFileName);
                m_CurrentTask = enTask.Task_Delete;
                m_FileManager.MoveToRecycleBin(dictation, m_bCanDeleteReadOnlyFiles);
                return;
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in MoveToRecycleBin";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                ExInternalError myEx = new ExInternalError("MoveToRecycleBin has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
            finally
            {
                m_CurrentTask = enTask.Task_None;
            }
        }//MoveToRecycleBin

        /// <summary>
        /// rsNewDictationFileName is cleared first, so on any exception the caller is left with an
        /// empty string rather than a value from an earlier call.
        /// </summary>
        public void Convert(string sDictationFileName, string sDestPath, enAudioFormat aFormat, ref string rsNewDictationFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            rsNewDictationFileName = "";
            try
            {
                Dictation dict = DictationFactory.CreateDictation(sDictationFileName);

                // Dictations flagged IsOlympusFile get their properties read, are made native if
                // they are not already, and have their properties saved before conversion. A null
                // dictation skips this preparation and is passed on to FileManager.Convert as it
                // is.
                if(dict != null) //ExFileNotFound
				{
					if(dict.IsOlympusFile)
					{
						dict.ReadProperties();
						if(dict.IsNative() == false)
							dict = dict.MakeNative();
						dict.SaveProperties();
					}
                }
                // Both handlers are removed here and again inside each branch; the repeated
                // removals keep the one-subscription rule even if a branch is reordered.
                m_CurrentTask = enTask.Task_Convert;

                try
                {
                    m_FileManager.ConversionProgressInternalEvent -= new ConversionProgressDelegate(m_FileManager_ConversionProgressEvent);
                }
                catch
                {
                    //Just make sure only one event handler gets registered...
                }
                try
                {
                    m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                }
                catch
                {
                    //Just make sure only one event handler gets registered...
                }

                // CustomAudioFormat uses the format set through CustomAudioFormat. Every other
                // enAudioFormat value is treated as a predefined target.
                if(aFormat == enAudioFormat.CustomAudioFormat)
                {
                    // With CustomAudioFormat the stored m_AudioProperties is the target format;
                    // every other enum value is handed to FileManager as a predefined format.
                    Trace.Log("WAVFormatEx structure is to be used.");

                    // The validity check runs before any handler is attached, so a rejected format
                    // leaves no subscriptions behind and nothing is converted.
                    if(!FormatConverter.IsValid(m_AudioProperties))
                    {
                        Trace.LogError("Invalid CustomAudioFormat: " + FormatConverter.AudioFormatString(m_AudioProperties), null);
                        throw new ExInvalidAudioFormat("Invalid audio format or CustomAudioFormat property not set", "WAVEFORMATEX");
                    }

                    m_FileManager.ConversionProgressInternalEvent += new ConversionProgressDelegate(m_FileManager_ConversionProgressEvent);
                    m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent += new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                    try
                    {
                        // m_AudioProperties is passed by ref, so FileManager.Convert can write
                        // back into the stored format that a later custom conversion would reuse.
                        m_FileManager.Convert(dict, sDestPath, ref m_AudioProperties, ref rsNewDictationFileName);
                    }
                    finally
                    {
                        // Both handlers are detached in finally, so progress and delay events
                        // forward only while this conversion runs.
                        try
                        {
                            m_FileManager.ConversionProgressInternalEvent -= new ConversionProgressDelegate(m_FileManager_ConversionProgressEvent);
                        }
                        catch
                        {
                            //Just make sure only one event handler gets registered...
                        }
                        try
                        {
                            m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                        }
                        catch
                        {
                            //Just make sure only one event handler gets registered...
                        }
                    }
                }
                else
                {
                    // This path repeats the subscribe, convert, unsubscribe pattern of the custom
                    // branch, but passes aFormat instead of the stored structure.
                    Trace.Log("Predefined format is to be used.");

                    try
                    {
                        m_FileManager.ConversionProgressInternalEvent -= new ConversionProgressDelegate(m_FileManager_ConversionProgressEvent);
                    }
                    catch
                    {
                        //Just make sure only one event handler gets registered...
                    }
                    try
                    {
                        m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                    }
                    catch
                    {
                        //Just make sure only one event handler gets registered...
                    }

                    m_FileManager.ConversionProgressInternalEvent += new ConversionProgressDelegate(m_FileManager_ConversionProgressEvent);
                    m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent += new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                    try
                    {
                        m_FileManager.Convert(dict, sDestPath, aFormat, ref rsNewDictationFileName);
                    }
                    finally
                    {
                        try
                        {
                            m_FileManager.ConversionProgressInternalEvent -= new ConversionProgressDelegate(m_FileManager_ConversionProgressEvent);
                        }
                        catch
                        {
                            //Just make sure only one event handler gets registered...
                        }
                        try
                        {
                            m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                        }
                        catch
                        {
                            //Just make sure only one event handler gets registered...
                        }
                    }
                }

                // Reached only when the conversion returned normally; failures reset the task in
                // the catch blocks below.
                m_CurrentTask = enTask.Task_None;
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in Convert";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                // The localized ERROR_CONVERSION_HAS_FAILED text is used as the message, so
                // callers can show it directly.
                ExInternalError myEx = new ExInternalError(CommonErrorStrings.ERROR_CONVERSION_HAS_FAILED, ex);

                Trace.LogError(myEx);
                throw myEx;
            }
        }//Convert        

        /// <summary>
        /// No task is set for reading a folder; the catch blocks still reset m_CurrentTask to
        /// Task_None.
        /// </summary>
        public void ReadFolder(ref string[] alFolderContents, string sFolder, bool bRecursive)
        {
            sFolder = sFolder.Trim();
            try
            {
                // The ref array is assigned only after FindDictationFiles returns, so on an
                // exception the caller's array is left unchanged.
                alFolderContents = m_FileManager.FindDictationFiles(sFolder, bRecursive);
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in ReadFolder";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("ReadFolder has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//ReadFolder                                                

        /// <summary>
        /// Builds a property set from the full property configuration. A property counts as
        /// mandatory when its type is STRING, INTEGER or BOOL and input is required for the current
        /// role: the author flag on an author app, the transcriptionist flag otherwise.
        /// </summary>
        public DictationPropertiesXMLFile GetDefaultDictationPropertiesXMLFileObject()
        {
            var mandatory = false;
            var propertyConfigs = m_DictPropConfiguration.GetPropertyConfigurationInformationForAll();
            DictationPropertiesXMLFile defaultDictationProperties = DictationPropertiesXMLFileFactory.Create();

            foreach (var propConfig in propertyConfigs)
            {
                // Example: a STRING property with bAuthorInputRequired set gives "" on an author
                // app. On a transcriptionist app without bTranscriptionistInputRequired and with
                // bIsDPM2Property false, it gets its factory default instead.
                mandatory = (propConfig.nType == enBasicTypes.STRING || propConfig.nType == enBasicTypes.INTEGER || propConfig.nType == enBasicTypes.BOOL)
                            && ((propConfig.bAuthorInputRequired && Common.SystemSettings.AppType.I.IsAuthor) || (propConfig.bTranscriptionistInputRequired && !Common.SystemSettings.AppType.I.IsAuthor));

                if (mandatory)
                {
                    // Mandatory properties get an empty value and skip the rest of the loop, so
                    // they are never given a default.
                    defaultDictationProperties[propConfig.sIdentifier] = "";
                    continue;
                }

                // Non-mandatory DPM2 properties get no entry at all; only non-DPM2 properties
                // receive their factory default.
                if ( !propConfig.bIsDPM2Property)
                {
                    if (mandatory)
                    {
                        defaultDictationProperties[propConfig.sIdentifier] = "";
                        continue;
                    }
                    else
                    {
                        // The factory default is taken from the same configuration and stored as
                        // its string form.
                        var defaultValue = Utilities.GetFactoryDefault(propConfig.sIdentifier, m_DictPropConfiguration);
                        defaultDictationProperties[propConfig.sIdentifier] = defaultValue.ToString();
                    }
                }
            }
            return defaultDictationProperties;
        }

        /// <summary>
        ///Create an XML file for an existing dictation. Is equal to calling Dictation.MakeNative() of the specified dictation.
        ///If the dictation already has its XML file, this method does nothing. 
        /// </summary>
        /// <param name="sDictationFileName">Dictation for that the XML file is to be created.</param>
        public void CreateXMLFile(string sDictationFileName)
        {
            // There are two modes: a missing .xml path creates a new XML file holding only empty
            // mandatory properties, and any other path makes an existing dictation native.
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                // The factory is called even when the .xml file does not exist yet; the branch
                // below then writes it through SaveProperties.
                Dictation dictation = DictationFactory.CreateDictation(sDictationFileName);

                //If an empty XML file is beeing created:
                if( (Path.GetExtension(sDictationFileName).ToLower() == ".xml")
                    && !DirectoryHelper.CommonFastFileExists(sDictationFileName, Common.Enums.FileExistsCheckMethod.GetAttributes)
                    )
                {
                    Trace.Log("An empty XML file is to be created.");

                    //Pass here saveMode = Save_SetMandatoryValueTypeEmpty; this will save XML file with only mandatory properties appearing that have an empty value.
                    dictation.SaveProperties(enPropertySaveMode.Save_SetMandatoryValueTypeEmpty);
                    return;
                }

                //XML file is to be created for an existing dictation: 
                Trace.Log("Create XML file for already existing dictation.");

                // A dictation that is already native is left alone, with a warning logged, and no
                // exception is raised.
                if(dictation.IsNative() == true)
                {
                    Trace.LogWarning("XML file already exists.");
                    return;
                }
                Trace.Log("Create XML file.");
                // The file is created as a side effect of MakeNative; the returned native object
                // is not needed here.
                dictation.MakeNative();
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in CreateXMLFile";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("CreateXMLFile has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//CreateXMLFile

        /// <summary>
        /// Existence is decided only by whether SpecialInsFileName returns a non-empty name; this
        /// method does no separate disk check.
        /// </summary>
        public void SpecialInstructionFileExists(ref bool rbExists, string sDictationFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                if(DictationFactory.CreateDictation(sDictationFileName).SpecialInsFileName() == "")
                {
                    rbExists = false;
                }
                else
                {
                    rbExists = true;
                }
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in SpecialInstructionFileExists";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("SpecialInstructionFileExists has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }

        /// <summary>
        /// The name is returned as SpecialInsFileName gives it; an empty string means there is
        /// none, which is the same rule SpecialInstructionFileExists relies on.
        /// </summary>
        public void GetSpecialInstructionFileName(ref string rsSpecialInsFileName, string sDictationFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                Dictation dictation = DictationFactory.CreateDictation(sDictationFileName);
                rsSpecialInsFileName = dictation.SpecialInsFileName();
            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in GetSpecialInstructionFileName";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("GetSpecialInstructionFileName has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }

        /// <summary>
        /// The path is passed as given, without Trim. The result of CheckExclusiveFileAccess is
        /// logged before returning.
        /// </summary>
        public void CanAccessExclusively(ref bool rbCanAccess, string sDictationFileName)
        {
            try
            {
                Dictation dictation = DictationFactory.CreateDictation(sDictationFileName);

                rbCanAccess = dictation.CheckExclusiveFileAccess();

                Trace.Log("Can Access = " + rbCanAccess.ToString());

            }
            catch(UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in CanAccessExclusively";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch(ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("CanAccessExclusively has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }

        /// <summary>
        /// Collects the FileName of every FileNode belonging to the dictation. Callers below join
        /// each name with the sound file's directory.
        /// </summary>
        public void GetDictationFiles(ref string[] slDictationFiles, string sDictationFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                ArrayList arlFiles = new ArrayList();
                FileNode[] fnInfos = DictationFactory.CreateDictation(sDictationFileName).GetFilenames();
                // A null list from GetFilenames gives an empty array, not null. For example, no
                // nodes gives slDictationFiles of length 0.
                if(fnInfos != null)
                {
                    foreach(FileNode fnInfo in fnInfos)
                    {
                        arlFiles.Add(fnInfo.FileName);
                    }
                }
                // ToArray(typeof(string)) already yields a string[], so the as-cast never produces
                // null here.
                slDictationFiles = arlFiles.ToArray(typeof(string)) as string[];
            }
            catch(ExFileNotFound)
            {
                // ExFileNotFound is rethrown with a plain throw, which keeps its original stack
                // trace; every other exception is wrapped with the dictation name.
                throw;
            }
            catch(Exception ex)
            {
                ExInternalError myEx = new ExInternalError("Can't determine filenames of dictation: " + sDictationFileName, ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//GetDictationFiles

        /// <summary>
        ///Merges the specified sound file properties into the XML file at the specified full path. 
        ///XML file MUST already exist!
        /// </summary>
        /// <param name="sXMLFullPath">Full path of an existing XML file into that the information shall be merged.</param>
        /// <param name="sSoundFileFullPath">Full path to the soundfiles a.k.a. ID file.</param>
        /// <exception cref="ExFileNotFound">ID file could not be read or XML file does not exist.</exception>
        public void UpdateDictationPropertiesWithSoundfileInformation(string sXMLFullPath, string sSoundFileFullPath)
        {
            // This guard sits outside the try, so its ExInternalError reaches the caller as is
            // rather than being wrapped again.
            if(m_DictPropConfiguration == null)
            {
                var ex = new ExInternalError("UpdateDictationPropertiesWithSoundfileInformation(): Dictation property configuration must be available.");
                Trace.LogError(ex);
                throw(ex);
            }

            try
            {
                // The extension test lowercases the whole path, so ".XML" is accepted. Because
                // this throw is inside the try, the final catch wraps the ExArgument in
                // ExInternalError.
                if(Path.GetExtension(sXMLFullPath.ToLower()) != ".xml")
                {
                    var ex = new ExArgument("Specified XML file must have an XML extension. File: " + sXMLFullPath);
                    Trace.LogError(ex);
                    throw(ex);
                }
                
                NativeDictWOSound oDict = new NativeDictWOSound();
                // The XML side is opened as a native dictation without sound, using the shared
                // configuration by reference.
                oDict.Initialize(sXMLFullPath, ref m_DictPropConfiguration, null, true);

                SoundFile oSoundFile = null;
                string sSoundFileExtension = Path.GetExtension(sSoundFileFullPath);

                // The sound file class is chosen from the extension with case-insensitive
                // compares: .dss and .ds2 map to DSSFile, .wav to WAVFile, .mp3 goes through
                // FileFactory, .dra to DRAFile and .m4a to M4AFile. Any other extension throws.
                if( ( string.Compare(sSoundFileExtension, ".dss", true) == 0) 
                    || (string.Compare(sSoundFileExtension, ".ds2", true) == 0)
                )
                {
                    oSoundFile = new DSSFile();
                }
                else if(	string.Compare(sSoundFileExtension, ".wav", true) == 0)
                {
                    oSoundFile = new WAVFile();
                }
                else if(	string.Compare(sSoundFileExtension, ".mp3", true) == 0)
                {
                    oSoundFile = FileFactory.I.createMP3FileObject(sSoundFileFullPath, false, false);
                }
                else if(	string.Compare(sSoundFileExtension, ".dra", true) == 0)
                {
                    oSoundFile = new DRAFile();
                }
                else if(	string.Compare(sSoundFileExtension, ".m4a", true) == 0)
                {
                    oSoundFile = new M4AFile();
                }
                else
                {
                    //Cannot do this. Info will not be saved completely:
                    var ex = new ExArgument("Invalid sound file (extension) has been passed. File: " + sSoundFileFullPath);
                    Trace.LogError(ex);
                    throw(ex);
                }
                
                // Dictation properties are read only if Initialize did not already load them, so
                // they are not read twice.
                oSoundFile.Initialize(sSoundFileFullPath);
                
                if( ! oSoundFile.DictationPropertiesInitialized)
                {
                    oSoundFile.ReadDictationProperties();
                }

                var soundFileDictProps = oSoundFile.DictationProperties;

                //Add properties to match with what was read from the sound file:
                oDict.SetDictationProperty(new DateTimeType("CreationDateTime", soundFileDictProps.DictationStartDateTime));
                // DictationLength normally comes from the sound file's properties as an int number
                // of milliseconds, while .dra files take their length from a separate audio-length
                // helper.
                if( string.Compare(sSoundFileExtension, ".dra", true) != 0)
                {
                    oDict.SetDictationProperty(new IntegerType("DictationLength", (int)soundFileDictProps.ulLengthOfDictationInMSec)); 
                }
                else
                {
                    int draFileAudioLength = DictationFileAudioInformation.GetDRADictationAudioLength(sSoundFileFullPath);
                    oDict.SetDictationProperty(new IntegerType("DictationLength", draFileAudioLength)); 
                }
                
                // LastModified is copied from the sound file's last write time, not from the XML
                // file.
                oDict.SetDictationProperty(new DateTimeType("LastModified", oSoundFile.FileProperties.LastWriteTime));
                
                //Determine special length if there is a special instructions file and no associated special properties XML file:
                int spl = 0; //special instruction file length [ms]
                string spifile = "";
                string xfile = "";
                //Determine expected name of special instructions file:
                spifile = NativeDictation.GetSpecialInsFileName(sSoundFileFullPath);
                //Determine expected XML file name:
                xfile = NativeDictation.GetXMLFileName(spifile);
                
                if(DirectoryHelper.CommonFastFileExists(spifile, Common.Enums.FileExistsCheckMethod.GetAttributes)
                    && !DirectoryHelper.CommonFastFileExists(xfile, Common.Enums.FileExistsCheckMethod.GetAttributes))
                {
                    //check if special instruction has no properties of its own
                    spl = NativeDictation.DetermineSpecialInsFileLengthInMs(spifile);
                }

                // SpecialInstructionsLength is always written, with 0 when no qualifying special
                // instructions file was found, so any old value in the XML is overwritten.
                oDict.SetDictationProperty(new IntegerType("SpecialInstructionsLength", spl));

                //Save XML file because property values have been changed:
                oDict.SaveProperties();
            }
            catch(Exception ex)
            {
                ExInternalError myEx = new ExInternalError("Can't merge soundfile information to XML file. XML: " + sXMLFullPath + " Sound: " + sSoundFileFullPath, ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }

        /// <summary>
        /// Only tests that the path exists, using file attributes; it does not open the file or
        /// check permissions.
        /// </summary>
        public bool CanAccess(string sDictationFileName)
        {
            return DirectoryHelper.CommonFastFileExists(sDictationFileName, Common.Enums.FileExistsCheckMethod.GetAttributes);
        }

        /// <summary>
        /// Splits into a new temporary folder and returns its path, which the caller then owns. The
        /// existence check sits outside the try, so ExFileNotFound reaches the caller unwrapped.
        /// </summary>
        public string SplitDictation(string sDictationFileName, string sPrefix, string sPassword,
                                      int iSplitNumber, int iOverlap)
        {
            sDictationFileName = sDictationFileName.Trim();
            if(!DirectoryHelper.CommonFastFileExists(sDictationFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("SplitDictation() can't be executed because the file was not found: " + sDictationFileName);
                Trace.LogError(ex);
                throw ex;
            }

            string sNewDirectoryPath = "";
            try
            {
                Dictation dictation = DictationFactory.CreateDictation(sDictationFileName);

                // The unique temp name, with the "se_split_" prefix, is used as a directory; it is
                // created if it is not there yet.
                sNewDirectoryPath = UniqueTempFileHelper.CreateUniqueTempFileName("se_split_");

                if( ! Directory.Exists(sNewDirectoryPath))
                {
                    Directory.CreateDirectory(sNewDirectoryPath);
                }

                m_FileManager.SplitDictation(dictation, sNewDirectoryPath, sPrefix, sPassword, iSplitNumber, iOverlap);

                return sNewDirectoryPath;
            }
            catch(Exception ex)
            {
                ExInternalError myEx = new ExInternalError("SplitDictation has failed.", ex);
                Trace.LogError(myEx);
                // On failure the temp directory and whatever parts were already written are
                // removed before the wrapped exception is thrown, so no half-split folder is left
                // behind.
                DirectoryHelper.deleteDirectorySafe(sNewDirectoryPath, true);
                throw myEx;
            }
        }

        /// <summary>
        /// The part list is passed to FileManager as one string joined with "?", a character
        /// Windows does not allow in file names. For example ["a.dss","b.dss"] becomes
        /// "a.dss?b.dss".
        /// </summary>
        public void JoinDictation(System.Collections.Generic.List<string> lstDictationParts,
                                  string sFinalDictFileSpec, JoinProgressDelegate joinProgressCallback)
        {
            try
            {
                string[] joinFileArray = lstDictationParts.ToArray();
                string combinedFileNames = string.Join("?", joinFileArray);
                m_FileManager.JoinDictation(combinedFileNames, sFinalDictFileSpec, joinProgressCallback);
            }
            catch(Exception ex)
            {
                ExInternalError myEx = new ExInternalError("JoinDictation has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }

        #region Encryption/Decryption members

        /// <summary>
        /// Encrypts into a unique temp file, then copies it over the original, so the source path
        /// ends up holding the encrypted data. Progress is forwarded through
        /// oEncrypt_ProgressEvent.
        /// </summary>
        public void EncryptFileWithSpeechExecEncryption(string sFileName, string sPassword)
        {
            sFileName = sFileName.Trim();
            if (!DirectoryHelper.CommonFastFileExists(sFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("EncryptFile() can't be executed because the file was not found: " + sFileName);
                Trace.LogError(ex);
                throw ex;
            }
            string tempFilename = UniqueTempFileHelper.CreateUniqueTempFileName();
            ValdeZa.SpeechExec.Common.Utility.Encryption speechExecEncryption = new ValdeZa.SpeechExec.Common.Utility.Encryption();
            // The handler is attached to a new Encryption instance on each call, so progress
            // subscriptions do not add up across calls.
            speechExecEncryption.ProgressEvent += oEncrypt_ProgressEvent;
            speechExecEncryption.EncryptFile(sFileName, tempFilename, sPassword);

            bool bWasReadOnly = false;
            //Important: if the files RO flag is set, it can't be written with the encrypted file:
            Utilities.RemoveROFlag(sFileName, ref bWasReadOnly);
            DirectoryHelper.copyFile(tempFilename, sFileName);
            if (bWasReadOnly)
                Utilities.SetROFLag(sFileName);
            // The temp file is removed once the encrypted copy has replaced the original.
            DirectoryHelper.deleteFile(tempFilename);
        }

        /// <summary>
        /// Mirrors EncryptFileWithSpeechExecEncryption, but removes the temp file in finally, so it
        /// is deleted even when the password is wrong or the copy fails.
        /// </summary>
        public void DecryptFileWithSpeechExecEncryption(string sFileName, string sPassword)
        {
            sFileName = sFileName.Trim();
            if (!DirectoryHelper.CommonFastFileExists(sFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("DecryptFile() can't be executed because the file was not found: " + sFileName);
                Trace.LogError(ex);
                throw ex;
            }
            string tempFilename = UniqueTempFileHelper.CreateUniqueTempFileName();
            try
            {
                ValdeZa.SpeechExec.Common.Utility.Encryption speechExecEncryption = new ValdeZa.SpeechExec.Common.Utility.Encryption();
                speechExecEncryption.ProgressEvent += oEncrypt_ProgressEvent;
                speechExecEncryption.DecryptFile(sFileName, tempFilename, sPassword);

                bool bWasReadOnly = false;
                //Important: if the files RO flag is set, it can't be written with the decrypted file:
                Utilities.RemoveROFlag(sFileName, ref bWasReadOnly);
                DirectoryHelper.copyFile(tempFilename, sFileName);
                if (bWasReadOnly)
                    Utilities.SetROFLag(sFileName);
            }
            finally
            {
                DirectoryHelper.deleteFileSafe(tempFilename);
            }
        }

        /// <summary>
        /// Unlike the SpeechExec variant, the result goes to sDestFileName, which may differ from
        /// the source; the work is staged in a temp file with a .ds2 extension.
        /// </summary>
        public void EncryptFileWithDSSEncryption(string sFileName, string sDestFileName, string sPassword)
        {
            sFileName = sFileName.Trim();
            if (!DirectoryHelper.CommonFastFileExists(sFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("EncryptFile() can't be executed because the file was not found: " + sFileName);
                Trace.LogError(ex);
                throw ex;
            }
            string destination = Path.ChangeExtension(UniqueTempFileHelper.CreateUniqueTempFileName(), ".ds2");
            SPCAPIWrapper.EncryptDSSFile(sFileName, destination, sPassword);
            // The native encryption call reports no progress, so completion is announced once as
            // 100 after it returns. BeginInvoke runs subscribers asynchronously.
            if (EncryptDecryptProgressEvent != null)
                EncryptDecryptProgressEvent.BeginInvoke(100, null, null);
            bool bWasReadOnly = false;
            //Important: if the files RO flag is set, it can't be written with the encrypted file:
            Utilities.RemoveROFlag(sFileName, ref bWasReadOnly);
            // An existing destination is deleted first so the copy can write the new file.
            if (DirectoryHelper.CommonFastFileExists(sDestFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
                DirectoryHelper.deleteFile(sDestFileName);
            DirectoryHelper.copyFile(destination, sDestFileName);
            if (bWasReadOnly)
                Utilities.SetROFLag(sDestFileName);
            DirectoryHelper.deleteFile(destination);
        }

        public void DecryptFileWithDSSEncryption(string sFileName, string sDestFileName, string sPassword)
        {
            sFileName = sFileName.Trim();
            if (!DirectoryHelper.CommonFastFileExists(sFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("DecryptFile() can't be executed because the file was not found: " + sFileName);
                Trace.LogError(ex);
                throw ex;
            }
            // The temp name takes the destination's lowercased extension; for example, a
            // destination "Out.DSS" yields a temp file ending in ".dss".
            string destination = Path.ChangeExtension(UniqueTempFileHelper.CreateUniqueTempFileName(), Path.GetExtension(sDestFileName).ToLower());
            try
            {
                SPCAPIWrapper.DecryptDSSFile(sFileName, destination, sPassword);
                if (EncryptDecryptProgressEvent != null)
                    EncryptDecryptProgressEvent.BeginInvoke(100, null, null);
                bool bWasReadOnly = false;
                //Important: if the files RO flag is set, it can't be written with the encrypted file:
                Utilities.RemoveROFlag(sFileName, ref bWasReadOnly);
                if (DirectoryHelper.CommonFastFileExists(sDestFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
                    DirectoryHelper.deleteFile(sDestFileName);
                DirectoryHelper.copyFile(destination, sDestFileName);
                if (bWasReadOnly)
                    Utilities.SetROFLag(sDestFileName);
            }
            finally
            {
                // Cleanup runs in finally, so the decrypted temp copy does not remain after a
                // failed password or copy.
                DirectoryHelper.deleteFileSafe(destination);
            }
        }
        /// <summary>
        /// No existence check is made here; the file name is trimmed and passed straight to the
        /// password check.
        /// </summary>
        public bool IsPasswordValidForFileWithSpeechExecEncryption(string sFileName, string sPassword)
        {
            sFileName = sFileName.Trim();
            return Common.Utility.Encryption.I.CheckPassword(sFileName, sPassword);
        }
        public bool IsPasswordValidForFileWithDSSEncryption(string sFileName, string sPassword)
        {
            sFileName = sFileName.Trim();
            return SPCAPIWrapper.CheckDSSFilePassword(sFileName, sPassword);
        }

        /// <summary>
        /// A missing file throws ExFileNotFound instead of returning false, so callers can tell
        /// "not found" apart from "not encrypted".
        /// </summary>
        public bool IsFileSpeechExecEncrypted(string sFileName)
        {
            sFileName = sFileName.Trim();
            if (!DirectoryHelper.CommonFastFileExists(sFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("IsFileSpeechExecEncrypted() can't be executed because the file was not found: " + sFileName);
                Trace.LogError(ex);
                throw ex;
            }
            return Common.Utility.Encryption.I.IsEncrypted(sFileName);
        }

        public bool IsFileDSSEncrypted(string sFileName)
        {
            sFileName = sFileName.Trim();
            if (!DirectoryHelper.CommonFastFileExists(sFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("IsFileDSSEncrypted() can't be executed because the file was not found: " + sFileName);
                Trace.LogError(ex);
                throw ex;
            }
            return SPCAPIWrapper.IsEncryptedDSSFile(sFileName);
        }

        /// <summary>
        /// The SpeechExec test runs first and short-circuits, so the DSS test runs only for files
        /// that are not SpeechExec-encrypted. A missing file throws from the first test.
        /// </summary>
        public bool IsFileEncrypted(string sFileName)
		{
            return IsFileSpeechExecEncrypted(sFileName) || IsFileDSSEncrypted(sFileName);
		}

        #endregion
        #region Read-only handling members
        /// <summary>
        /// Returns true as soon as any file of the dictation has its read-only flag set. For
        /// [a.dss, a.xml] with only a.xml read-only, the loop gives false, then true, then stops.
        /// </summary>
        public bool IsDictationReadOnly(string sDictationFileName)
        {
            sDictationFileName = sDictationFileName.Trim();
            if(!DirectoryHelper.CommonFastFileExists(sDictationFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("IsDictationReadOnly() can't be executed because the soundfile was not found: " + sDictationFileName);
                Trace.LogError(ex);
                throw ex;
            }

            string[] filenames = null;
            try
            {
                // Any failure while listing the files, including ExFileNotFound, is reported as
                // ExInvalidFile.
                GetDictationFiles(ref filenames, sDictationFileName);
            }
            catch(Exception ex)
            {
                ExInvalidFile myEx = new ExInvalidFile("IsDictationReadOnly(): Could not determine accompanying files. DictationFileName: " + sDictationFileName, ex);
                Trace.LogError(myEx);
                throw myEx;
            }

            if(filenames == null)
            {
                ExFileNotFound ex = new ExFileNotFound("No files have been found that make up the dictation: " + sDictationFileName);
                Trace.LogError(ex);
                throw ex;
            }

            // An empty file list leaves result false, so the dictation is reported as writable.
            bool result = false;
            foreach(string s in filenames)
            {
                result = DirectoryHelper.isFileReadOnly(Path.Combine(DirectoryHelper.getDirectory(sDictationFileName), s));
                if (result)
                    break;
            }
            return result;
        }

        /// <summary>
        /// This method (un)sets the read-only flag for all files that belong to the specified dictation.
        /// </summary>
        /// <param name="sDictationFileName">Full path to soundfile.</param>
        /// <param name="bMakeReadOnly">TRUE=Set read-only flags | FALSE=Remove read-only flags</param>
        public void HandleReadOnlyFlag(string sDictationFileName,
                                       bool bMakeReadOnly)
        {
            // A missing sound file throws ExFileNotFound, and a failure to list its files throws
            // ExInvalidFile, just as in IsDictationReadOnly.
            sDictationFileName = sDictationFileName.Trim();
            if(!DirectoryHelper.CommonFastFileExists(sDictationFileName, Common.Enums.FileExistsCheckMethod.GetAttributes))
            {
                ExFileNotFound ex = new ExFileNotFound("HandleReadOnlyFlag() can't be executed because the soundfile was not found: " + sDictationFileName);
                Trace.LogError(ex);
                throw ex;
            }

            string[] filenames = null;
            try
            {
                GetDictationFiles(ref filenames, sDictationFileName);
            }
            catch(Exception ex)
            {
                ExInvalidFile myEx = new ExInvalidFile("HandleReadOnlyFlag(): Could not determine accompanying files. DictationFileName: " + sDictationFileName, ex);
                Trace.LogError(myEx);
                throw myEx;
            }

            if(filenames == null)
                return;

            // Each name is joined with the sound file's directory. bDummy receives the previous
            // read-only state, which is not needed when clearing.
            foreach(string s in filenames)
            {
				bool bDummy = false;
				string sPath = Path.Combine(DirectoryHelper.getDirectory(sDictationFileName), s);
                if(bMakeReadOnly)
                    Utilities.SetROFLag(sPath);
                else
                    Utilities.RemoveROFlag(sPath, ref bDummy);
            }
        }
        #endregion

        #endregion
        #region Additional DFileManager interface members

        /// <summary>
        /// Changing this affects every later operation of this instance that passes
        /// m_bCanDeleteReadOnlyFiles.
        /// </summary>
        public bool CanDeleteReadOnlyFiles
        {
            get
            {
                return m_bCanDeleteReadOnlyFiles;
            }
            set
            {
                m_bCanDeleteReadOnlyFiles= value;
            }
        }

        /// <summary>
        /// Write-only. The value is read only by Convert with CustomAudioFormat.
        /// </summary>
        public WAVEFORMATEX CustomAudioFormat
        {
            set
            {
                m_AudioProperties = value;
            }
        }

        /// <summary>
        /// Read-only view of m_CurrentTask, so callers can poll it while an operation is running.
        /// </summary>
        public enTask CurrentTask
        {
            get
            {
                return m_CurrentTask;
            }
        }

        /// <summary>
        /// Read live from the shared FileManager, so it reflects whatever operation FileManager is
        /// currently running.
        /// </summary>
        public string CurrentSrcFilePath
        {
            get
            {
                return m_FileManager.CurrentSourcePath;
            }
        }

        public string CurrentFileName
        {
            get
            {
                return m_FileManager.CurrentFile;
            }
        }

        /// <summary>
        /// Stored in FileManager, not here; setting it changes the value used by FileManager's own
        /// operations.
        /// </summary>
        public string DPM2Path
        {
            get
            {
                return m_FileManager.DPM2Path;
            }
            set
            {
                m_FileManager.DPM2Path = value;
            }
        }
        /// <summary>
        /// Optional. When it is set, Delete(Dictation) asks it first and falls back to
        /// FileManager.Delete when it returns false.
        /// </summary>
        public IDpmDictationDeleter DpmDictationDeleter { get; set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Plain concatenation with "i" before the extension, so sDirectory must already end with a
        /// separator. For example ("C:\d\", "a", ".dss") gives "C:\d\ai.dss".
        /// </summary>
        internal static string MakeSpecialInstructionFileName(string sDirectory,
                                                               string sFileName,
                                                               string sFileExtension)
        {
            return (sDirectory + sFileName + "i" + sFileExtension);
        }
        internal static string MakeSpecialInstructionFileName(string sFileName)
        {
            // Splits a full path into its directory, its file name without extension and its
            // extension. "C:\d\a.dss" yields "C:\d\ai.dss" when getDirectory returns the trailing
            // backslash.
            return MakeSpecialInstructionFileName(DirectoryHelper.getDirectory(sFileName, true), Path.GetFileNameWithoutExtension(sFileName), Path.GetExtension(sFileName));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Forwarded with BeginInvoke, so subscribers run on a thread-pool thread and encryption
        /// does not wait for them.
        /// </summary>
        private void oEncrypt_ProgressEvent(int iPercentCompleted)
        {
            if(EncryptDecryptProgressEvent != null)
                EncryptDecryptProgressEvent.BeginInvoke(iPercentCompleted, null, null);
        }

        /// <summary>
        /// Unlike the other two forwarders, conversion progress is raised synchronously on the
        /// thread that runs the conversion.
        /// </summary>
        private void m_FileManager_ConversionProgressEvent(ConversionProgressEventArgs e)
        {
            if(ConversionProgressEvent != null)
            {
                ConversionProgressEvent(e);
            }
        }

        /// <summary>
        /// The delay notification is forwarded asynchronously, like encryption progress.
        /// </summary>
        void m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent()
        {
            if (DPM2FileOperationDelayedEvent != null)
            {
                DPM2FileOperationDelayedEvent.BeginInvoke(null, null);
            }
        }

        #endregion

        #region internal methods

        public void CopyToFolder(Dictation dict, string sDestinationFolderPath)
        {
            // The overwrite flag comes from CanDeleteReadOnlyFiles when the caller does not pass
            // one.
            CopyToFolder(dict, sDestinationFolderPath, this.m_bCanDeleteReadOnlyFiles);
        }
        public void CopyToFolder(Dictation dict, string sDestinationFolderPath, bool overwrite)
        {
            //Target file with full path:
            var sTargetFileWithPath = Path.Combine(sDestinationFolderPath, System.IO.Path.GetFileName(dict.SoundFileName));

            Copy(dict, sTargetFileWithPath, overwrite);
        }

        /// <summary>
        /// Here sDestinationFilePath is a full file path. Task_Copy is reported and the DPM2 delay
        /// handler is attached only while FileManager.Copy runs.
        /// </summary>
        public void Copy(Dictation dict, string sDestinationFilePath, bool overwrite)
        {
            try
            {
                try
                {
                    m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                }
                catch
                {
                    //Just make sure only one event handler gets registered...
                }

                m_CurrentTask = enTask.Task_Copy;
                m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent += new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                
                try
                {
                    m_FileManager.Copy(dict, sDestinationFilePath, overwrite);
                }
                finally
                {
                    try
                    {
                        m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                    }
                    catch
                    {
                        //Just make sure only one event handler gets registered...
                    }
                }

                m_CurrentTask = enTask.Task_None;
            }
            catch (UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in Copy";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch (ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch (Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("Copy has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//Copy

        /// <summary>
        /// Tries the optional DpmDictationDeleter first; the task is reset in finally on every
        /// exit.
        /// </summary>
        public void Delete(Dictation dict)
        {
            try
            {
                try
                {
                    m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                }
                catch
                {
                    //Just make sure only one event handler gets registered...
                }

                m_CurrentTask = enTask.Task_Delete;

                m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent += new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                try
                {
                    bool deleteResult = false;

                    if (DpmDictationDeleter != null)
                    {
                        deleteResult = DpmDictationDeleter.DeleteDictation(dict);
                    }
                    // deleteResult stays false when no deleter is set or the deleter declines, and
                    // in both cases FileManager.Delete removes the files using
                    // m_bCanDeleteReadOnlyFiles.
                    if (deleteResult == false)
                    {
                        m_FileManager.Delete(dict, m_bCanDeleteReadOnlyFiles);
                    }
                }
                finally
                {
                    try
                    {
                        m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                    }
                    catch
                    {
                        //Just make sure only one event handler gets registered...
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in Delete";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch (Core.Exceptions.SpeechExecLocalizedException ex)
            {
                throw ex;
            }
            catch (ExecBaseException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                //do not use internal error text here
                ExInternalError myEx = new ExInternalError(CommonErrorStrings.ERROR_DELETE_HAS_FAILED, ex);
                Trace.LogError(myEx);
                throw myEx;
            }
            finally
            {
                m_CurrentTask = enTask.Task_None;
            }
        }//Delete

        public void Move(Dictation dict, string sTargetFileName)
        {
            // Uses CanDeleteReadOnlyFiles as the overwrite flag.
            Move(dict, sTargetFileName, m_bCanDeleteReadOnlyFiles);
        }

        public void Move(Dictation dict, string sTargetFileName, bool overwrite)
        {
            try
            {
                try
                {
                    m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                }
                catch
                {
                    //Just make sure only one event handler gets registered...
                }

                // Task_Move is set before subscribing, and the handler is removed in finally, as
                // in Copy.
                m_CurrentTask = enTask.Task_Move;
                m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent += new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                
                try
                {
                    m_FileManager.Move(dict, sTargetFileName, overwrite);
                }
                finally
                {
                    try
                    {
                        m_FileManager.DPM2FileOperationPerformedThatNeedsDelayEvent -= new DPM2FileOperationPerformedThatNeedsDelayDelegate(m_FileManager_DPM2FileOperationPerformedThatNeedsDelayEvent);
                    }
                    catch
                    {
                        //Just make sure only one event handler gets registered...
                    }
                }
                m_CurrentTask = enTask.Task_None;
            }
            catch (UnauthorizedAccessException)
            {
                var method = nameof(Move);
                var message = $"UnauthorizedAccessException in {method}";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch (ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch (Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("Move has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }//Move


        #region Add/Get/Detach Document property

        /// <summary>
        /// Copies the document that is located at the given path into the dictation's folder.
        /// This makes the dictation a native one, if it was foreign before this method is called.
        /// NOTE: This operation only makes sense if the document path and the dictation's path
        ///       point to different locations! Otherwise this method simply removes any alternative document filenames.
        /// </summary>
        /// <param name="sDictationFileName">The dictation to attach the document to.</param>
        /// <param name="sPropID">The name of the property. Should be one of the DocumentType properites.</param>
        /// <param name="sDocumentFilePath">Full path to the document to be attached.</param>
        public void AttachDocument(string sDictationFileName, string sPropID, string sDocumentFilePath)
        {
            AttachDocument(sDictationFileName, sPropID, sDocumentFilePath, null);
        }

        /// <summary>
        /// Rejects empty or whitespace extensions, predefined extensions, and executable ones; the
        /// dot is removed before the executable test, so ".exe" is checked as "exe".
        /// </summary>
        private bool isDeniedAttachmentExtension(string extension) => string.IsNullOrWhiteSpace(extension)
            || ExtensionConstants.isAPredefinedExtension(extension)
            || DirectoryHelper.isFileExtensionExecutable(extension.Replace(".",""));

        public void AttachDocument(string sDictationFileName, string sPropID, string sDocumentFilePath, string password)
        {
            sDictationFileName = sDictationFileName.Trim();

            var fileExtension = Path.GetExtension(sDocumentFilePath);
            // Checked before any dictation work and outside the try, so a denied extension reaches
            // the caller as ExInvalidFile. A file without an extension is denied.
            if (isDeniedAttachmentExtension(fileExtension))
            {
                throw new ExInvalidFile();
            }

            try
            {
                Dictation dict = DictationFactory.CreateDictation(sDictationFileName);
                NativeDictation ndict = dict as NativeDictation;

                // Properties are read before a foreign dictation is made native. The object is
                // then rebuilt through the factory to obtain a NativeDictation; if that still
                // fails, nothing is attached.
                dict.ReadProperties();

                if (ndict == null)
                {
                    dict.MakeNative();
                    ndict = DictationFactory.CreateDictation(sDictationFileName) as NativeDictation;
                }

                if(ndict != null)
                {
                    // The attachment sits next to the sound file with the document's extension
                    // appended. For example "C:\d\a.dss" and ".docx" give "C:\d\a.dss.docx".
                    string sPath = ndict.SoundFileName + Path.GetExtension(sDocumentFilePath);

                    //Check if there is another (older) document that is already attached to the dictation.
                    if(ndict.MainDocumentExtension != "")
                    {
                        //Yes. Remove any old attachment, because only one document is allowed per dictation.
                        string sOldDocFilePath = ndict.SoundFileName + ndict.MainDocumentExtension;
                        // If the old attachment is the same file (case-insensitive), the method
                        // returns before the property is saved or anything is encrypted.
                        if(sOldDocFilePath.ToLower() == sDocumentFilePath.ToLower())
                        {
                            return; //We are not changing anything, all fine
                        }
                        else if(DirectoryHelper.CommonFastFileExists(sOldDocFilePath, Common.Enums.FileExistsCheckMethod.GetAttributes))
                        {
                            DirectoryHelper.deleteFileSafe(sOldDocFilePath);
                        }
                    }

                    //Now attach the new document.
                    if(DirectoryHelper.CommonFastFileExists(sDocumentFilePath, Common.Enums.FileExistsCheckMethod.GetAttributes))
                    {
                        // The copy is skipped when dirCompareByPath reports source and target as
                        // the same path; a missing source document is not copied.
                        if(!DirectoryHelper.dirCompareByPath(sDocumentFilePath, sPath))
                        {
                            DirectoryHelper.copyFile(sDocumentFilePath, sPath, true);
                        }
                    }
                    //Encrypt the attachment file if the file is set to encrypted or if password is set
                    if ( !string.IsNullOrEmpty(password) && !IsFileSpeechExecEncrypted(sPath))
                    {
                        EncryptFileWithSpeechExecEncryption(sPath, password);
                    }
                    // The property stores only the file name of the attachment, not its directory.
                    DocumentType newDoc = new DocumentType(sPropID, DirectoryHelper.getFileName(sPath));

                    ndict.SetDictationProperty(newDoc);
                    ndict.SaveProperties(); //replace present save guard...
                }
            }
            catch (UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in AttachDocument";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch (ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex)
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("Attach document has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }

        /// <summary>
        /// Detaches a document from a native dictation and copies the document into the given folder.
        /// </summary>
        /// <param name="sDictationFileName">The dictation from which the document shall be detached.</param>
        /// <param name="sPropID">The name of the property. Should be one of the DocumentType properties.</param>
        public void DetachDocument(string sDictationFileName, string sPropID, string sPathToSaveDetachedDocument)
        {
            DetachDocument(sDictationFileName, sPropID, sPathToSaveDetachedDocument, null);
        }

        /// <summary>
        /// Acts only on native dictations. When MainDocumentExtension is empty, sDocFile equals
        /// SoundFileName and nothing is changed.
        /// </summary>
        public void DetachDocument(string sDictationFileName, string sPropID, string sPathToSaveDetachedDocument, string password)
        {
            sDictationFileName = sDictationFileName.Trim();
            try
            {
                Dictation dict = DictationFactory.CreateDictation(sDictationFileName);

                if(dict is NativeDictation)
                {
                    NativeDictation ndict = (NativeDictation)dict;
                    string sDocFile = ndict.SoundFileName + ndict.MainDocumentExtension;
                    if(sDocFile != ndict.SoundFileName)
                    {
                        // A null target folder deletes the attached document instead of moving it.
                        if(sPathToSaveDetachedDocument == null)
                        {
                            DirectoryHelper.deleteFile(sDocFile);
                        }
                        else
                        {
                            // The comparison is case-insensitive, with a trailing backslash added.
                            // When the target folder is the dictation's own folder, the file stays
                            // in place and only the property is cleared.
                            if( DirectoryHelper.addMissingBackslash(sPathToSaveDetachedDocument).ToLower() != DirectoryHelper.getDirectory(sDocFile, true).ToLower())
                            {
                                string sPath = Path.Combine(sPathToSaveDetachedDocument, Path.GetFileName(sDocFile));
                                DirectoryHelper.moveFile(sDocFile, sPath);

                                if (!string.IsNullOrEmpty(password) && IsFileSpeechExecEncrypted(sPath))
                                {
                                    // After the move, a SpeechExec-encrypted document is decrypted
                                    // in place when a password is given.
                                    DecryptFileWithSpeechExecEncryption(sPath, password);
                                }
                            }
                        }
                        
                        // The document property is emptied in every branch that had a document, so
                        // the dictation no longer points at it.
                        DocumentType newDoc = new DocumentType(sPropID, "");
                        ndict.SetDictationProperty(newDoc);
                        ndict.SaveProperties(); //replace present save guard...
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                var message = "UnauthorizedAccessException in DictationFileManager.DetachDocument";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch (System.IO.IOException)
            {
                var message = "IOException in DictationFileManager.DetachDocument";
                var translatedMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                throw new FileOperationException(message, translatedMessage);
            }
            catch (ExecBaseException ex)
            {
                m_CurrentTask = enTask.Task_None;
                //Do not log because somebody else (closer to the bottom line) already did and this caused troubles in the past because it sometimes is an expected excption!
                throw ex;
            }
            catch(Exception ex) 
            {
                m_CurrentTask = enTask.Task_None;
                ExInternalError myEx = new ExInternalError("Detach document has failed.", ex);
                Trace.LogError(myEx);
                throw myEx;
            }
        }

        #endregion

        #endregion

    }//class CDictationFileManager
    #endregion
}
