using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.DictController.Exceptions;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController
{
  /// <summary>
  /// DictationFactory instantiates the very best recording type specific Dicatation object
  /// for recordings/dictations.
  /// </summary>
  public class DictationFactory
  {
    /// <summary>
    /// Both fields are static, so every instance and every static call shares one configuration.
    /// The instance constructor resets both to null and false for everyone.
    /// </summary>
    private static DictationPropertyConfiguration m_DictPropConfig; 
    private static bool m_bSupportMixedEnvironment;	

    public DictationFactory()
    {
      Trace.LogEnter("DictationFactory", "DictationFactory");
      m_DictPropConfig = null;
      m_bSupportMixedEnvironment = false;
    }

    /// <summary>
    /// The field is passed by ref to each Initialize call, so a dictation can replace the shared
    /// configuration reference for all later dictations.
    /// </summary>
    public static void SetDicPropConfig(ref DictationPropertyConfiguration DictPropConfig)
    {
      Trace.LogEnter("DictationFactory", "SetDicPropConfig");
      m_DictPropConfig = DictPropConfig;
    }

    public static void SetSupportMixedEnvironment(bool bSupportMixedEnvironment)
    {
      Trace.LogEnter("DictationFactory","SetSupportMixedEnvironment", "{0}", bSupportMixedEnvironment);
      m_bSupportMixedEnvironment = bSupportMixedEnvironment;
    }

    /// <summary>
    /// Creates a specific dictation object based on the type of the passed file.
    /// </summary>
    public static Dictation CreateDictation(string sFullSoundFilePath)
    {
      Trace.LogEnter("DictationFactory", "CreateDictation", "{0}", sFullSoundFilePath);

      // Use un-optimzed old method 
      // in case someone else wants to use this function instead of the optimized version (with caching file information).
      return CreateDictation(sFullSoundFilePath, null, /*bReadDictPropsImmediately*/false, false);
    }

    /// <summary>
    /// Creates a specific dictation object based on the type from known encryption state.
    /// If 'sFullSoundFilePath' refers to a SpeechExec XML file, we also expect its integrated meta data (if can be created)...
    /// If 'sFullSoundFilePath' refers to an audio file, we open the file and try to determine its file type...
    /// </summary>
    /// <param name="sFullSoundFilePath">Path of media or SpeechExec XML file to process.</param>
    /// <param name="htLowerFileNames">Information of files in same directory as path, saves last time for access tests.</param>
    /// <param name="bIsSpeechExecEncrypted">If media file is protected by SpeechExec encryption this parameter must be true, otherwise false.</param>
    /// <param name="bReadDictPropsImmediately">Specify 'true' if dictation properties shall be read and cached.
    /// 'false' is solely for optimizing sorting tasks.</param>
    /// <exception cref="ExFileNotFound">Thrown if the file deosn't exist.</exception>
    /// <exception cref="ExArgument">Unknown file type.</exception>
    internal static Dictation CreateDictation(string sFullSoundFilePath, FileInfoHashtable htLowerFileNames, bool bReadDictPropsImmediately, bool bIsSpeechExecEncrypted)
    {
        Trace.LogEnter("DictationFactory", "CreateDictation", $"{sFullSoundFilePath}, bReadDictPropsImmediately:{bReadDictPropsImmediately},  bIsSpeechExecEncrypted:{bIsSpeechExecEncrypted}");

        // Only a known "encrypted" state counts as determined. Passing false leaves the state
        // undetermined, so it is detected from the file.
        var encryptionInfo = new IsEncryptedRetVal { IsEncrypted = bIsSpeechExecEncrypted,
                                                     IsEncryptedDetermined = bIsSpeechExecEncrypted };

        return CreateDictationUsingEncryptionInfo(sFullSoundFilePath, htLowerFileNames, bReadDictPropsImmediately, encryptionInfo);
    }

    internal static Dictation CreateDictationUsingEncryptionInfo(	string sFullSoundFilePath, 
                                                                    FileInfoHashtable htLowerFileNames, 
                                                                    bool bReadDictPropsImmediately, 
                                                                    IsEncryptedRetVal encryptionInfo)
    {
        Trace.LogEnter("DictationFactory", "CreateDictationUsingEncryptionInfo", $"{sFullSoundFilePath}, {bReadDictPropsImmediately}, IsEncryptedDetermined:{encryptionInfo?.IsEncryptedDetermined} IsEncrypted:{encryptionInfo?.IsEncrypted}");

        string sExt = Path.GetExtension(sFullSoundFilePath);

        // The comparison ignores case. A pure ".xml" file is handled before the existence check,
        // so a missing XML file is reported by NativeDictWOSound.Initialize rather than by
        // ExFileNotFound.
        if (string.Compare(sExt, ".xml", true) == 0)
        {
            // Create native dictation object w/o audio data for XML files ('.dspNN') 
            // and not for a XML files ('.dspNN.xml') associated to audio files (have '.xml' extensions).
            var dictNoAudio = new NativeDictWOSound();
            dictNoAudio.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately);
            return dictNoAudio;
        }
        if (!Utilities.FileExists(sFullSoundFilePath, htLowerFileNames))
        {
            throw new ExFileNotFound("The sound file does not exist.", sFullSoundFilePath);
        }

        // We prefer known encryption state over determined encryption state.
        bool bIsSpeechExecEncrypted = (encryptionInfo?.IsEncrypted ?? false) ? encryptionInfo.IsEncrypted : Common.Utility.Encryption.I.IsEncrypted(sFullSoundFilePath);

        var sXMLFile = NativeDictation.GetXMLFileName(sFullSoundFilePath);
        // Both an associated XML file and a media extension are needed. If initialization fails,
        // any exception is swallowed and detection continues with the checks below.
        if (Utilities.FileExists(sXMLFile, htLowerFileNames) && ExtensionConstants.fileHasMediaExtension(sFullSoundFilePath))
        {
            // Assumption: A media file with an associated XML file must be a SpeechExec dictation.
            try
            {
                var dict = new NativeDictation();
                dict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, m_bSupportMixedEnvironment, bIsSpeechExecEncrypted);
                return dict;
            }
            catch (Exception)
            {
                // Not SpeechExec dict
            }
        }

        // An encrypted media file might still be an user dictation. Try to load this.
        try
        {
            // An encrypted file that fails as OtherDictation falls through to detection by
            // extension, where it may be tried again as OtherDictation.
            if (bIsSpeechExecEncrypted)
            {
                var dict = new OtherDictation();
                dict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
                return dict;
            }
        }
        catch (Exception)
        {
            // Not an user dictation
        }

		// With the DSS/DS2-Support we might have a DPM2 file.
        if (string.Compare(sExt, ".dss", true) == 0 || string.Compare(sExt, ".ds2", true) == 0)
        {
            int Id = 0;
            var eDPM2Type = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;

            // A nonzero return code throws instead of falling through, so a DSS or DS2 file the
            // SPC API rejects never reaches the final ExArgument.
            Id = SPCAPIWrapper.SMSPCIsValidDPM2File(sFullSoundFilePath, ref eDPM2Type);

            if (Id != 0)
            {
	            throw new ExSPCAPIError(Id, "", sFullSoundFilePath);
            }
			
	        if(eDPM2Type == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_DICT)
	        {
		        var dicDPM2Dict = new DPM2Dictation();
		        dicDPM2Dict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
		        return dicDPM2Dict;
	        }
	        
	        if(eDPM2Type == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_NON_DPM2)
	        {
		        var dicOther = new OtherDictation();
                dicOther.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
                return dicOther;
                
	        }

	        if(eDPM2Type == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_INS)
	        {
		        // DPM2 instruction files give null, not an exception, so callers must handle a
		        // null dictation. Any other file type falls through to ExArgument.
		        return null;
	        }
                
		}

		// Besides SpeechExec proprietary dss/ds2 formats there is also the previously 
		// designed dss/ds2 format used by SpeechMike XPress (DPM) and the other products
		// (GALNENIA LKX for SD card; ...).
		// The first format is based on WAV (media information in 'SpeechXXX.sfd') and
		// might be encrypted, the second format is based SPC (SpeechMike protocol) and
        // is always encrypted. All of them have the same file extension and DPM2 defines
        // a specific file type identifier within their dss/ds2 file. Object discovery goes:

        // 1. Dss/ds2 file must have a valid DPM2 info; 2. distiguish between DPM2 dictation,
        // instruction and others all based on SPC; 3. don't proceed with such a one
        // (skip valid WAV, 'sfd' MS SAPI file information); 
        else if ((string.Compare(sExt, ".wav", true) == 0))
        {
            // 4. using the 'sfd' MS SAPI file information identifies SMEX dictation
            var dssFile = Path.Combine(DirectoryHelper.getDirectory(sFullSoundFilePath), MakeSFDFileName(sFullSoundFilePath));

            // A WAV file with a matching ".sfd" next to it is treated as a classic dictation, and
            // this check comes before any SPC API call.
            if (Utilities.FileExists(dssFile, htLowerFileNames))
            {
                var smexDict = new SMExecClassicDictation();
                smexDict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
                return smexDict;
            }

            int Id = 10; // some def
            var eDPM2Type = SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_OTHER;
            Id = SPCAPIWrapper.SMSPCIsValidDPM2File(sFullSoundFilePath, ref eDPM2Type);

            if (Id != 0)
            {
                throw new ExSPCAPIError(Id, "", sFullSoundFilePath);
            }

            if (eDPM2Type == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_DPM2_DICT)
            {
                var dicDPM2Dict = new DPM2Dictation();
                dicDPM2Dict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
                return dicDPM2Dict;
            }

            // A type value of 0 is also accepted here. SPCFILETYPE_DPM2_INS and any other WAV type
            // fall through to ExArgument.
            if (eDPM2Type == SPCAPIWrapper.SMSPC_DPM2FILETYPE.SPCFILETYPE_NON_DPM2 || eDPM2Type == 0)
            {
                //Else ...   this OtherDictation means that SPC API 
                // could not open the file. This may be regarded as bug because
                // of missunderstanding the specification. Anyway additional
                // actions needs to be taken to ensure the SPC API calls succeed!!

                var dicOther = new OtherDictation();
                dicOther.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
                return dicOther;
            }
        }
        else if ((string.Compare(sExt, ".mp3", true) == 0) ||
                (string.Compare(sExt, ".wma", true) == 0))
        {
            var dict = new OtherDictation();
            dict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
            return dict;
        }
        else if (string.Compare(sExt, ".dra", true) == 0)
        {
            var dict = new OtherDictation();
            dict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
            return dict;
        }
        else if (string.Compare(sExt, ".m4a", true) == 0)
        {
            var dict = new OtherDictation();
            dict.Initialize(sFullSoundFilePath, ref m_DictPropConfig, htLowerFileNames, bReadDictPropsImmediately, bIsSpeechExecEncrypted);
            return dict;
        }

        // Finally for unknown or invalid media file types/extensions.
        throw new ExArgument("Can't create dictation object for passed file. " + sFullSoundFilePath);
    }

    /// <summary>
    /// Creates file name of SMS SDF file given the full path of the audio file.
    /// E.g. '\Patients\Public\Dictation \SpeechXXXX.sfd'.
    /// </summary>
    /// <param name="sFullPath">Full path of the audio file.</param>
    /// <returns>The file name of the SMS SDF file.</returns>
    protected static string MakeSFDFileName(string sFullPath)
    {
        Trace.LogEnter("DictationFactory", "MakeSFDFileName", "{0}", sFullPath);
        // Only the base name is returned. For "C:\\a\\Speech01.wav" this gives "Speech01.sfd", and
        // the caller joins it with the directory.
        var sSFDFileName = Path.GetFileNameWithoutExtension(sFullPath) + ".sfd";
        return sSFDFileName;
    }
  }
}
