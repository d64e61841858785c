/*
 * Stages offline speech recognition work in a temporary audio directory. It copies a dictation
 * there, creating the directory first if it is missing, and derives the path of the RTF document
 * the recognizer will produce for it. It also copies a template document alongside, reads the
 * dictation's sound length through the native wrapper and starts an asynchronous Dragon profile
 * opening. Every instance method is virtual, and each one traces its entry before delegating to
 * the file and directory helpers.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Dragon.Helpers;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.AudioManager;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    /// <summary>
    /// Holds no state, so any instance works. The virtual members let a subclass replace single
    /// file or recognizer steps.
    /// </summary>
    public class OfflineRecognizerHelper
    {
         public OfflineRecognizerHelper()
        {
            Trace.LogEnter("OfflineRecognizerHelper", "OfflineRecognizerHelper");
        }

         
        /// <summary>
        /// Keeps only the dictation's file name and places it under the model's temporary audio
        /// directory, so dictations from different network folders map to the same flat directory.
        /// </summary>
        public static string DetermineSrTempDictationPathForNetworkDictation(string dictationFilePath)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "DetermineSrTempDictationPathForNetworkDictation", "{0}", new object[] { dictationFilePath });
            return Path.Combine(OfflineRecognizerModel.SRAudioTempDirectoryPath, DirectoryHelper.getFileName(dictationFilePath, true));
        }

        #region Methods

        /// <summary>
        /// Appends ".rtf" to the full file name, keeping the audio extension, so "a.dss" becomes
        /// "a.dss.rtf" in the directory that DirectoryHelper reports.
        /// </summary>
        public virtual string GenerateRecognizedDocumentPath(string dictationFilePath)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "GenerateRecognizedDocumentPath", "{0}", new object[] { dictationFilePath });
            string fileName = Path.GetFileName(dictationFilePath);
            string srDocumentPath = Path.Combine(DirectoryHelper.SRAudioTempDirectoryPath, fileName + ".rtf");
            return srDocumentPath;
        }


        public virtual string CopyDictationIntoSrTemp(string dictationFilePath)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "CopyDictationIntoSrTemp", "{0}", new object[] { dictationFilePath });
            
            // The target path is computed before the directory check and does not depend on the
            // directory existing.
            string srAudioTempDictationPath = OfflineRecognizerHelper.DetermineSrTempDictationPathForNetworkDictation(dictationFilePath); 
            // Creating the directory first means the copy below does not fail for a missing folder
            // on first use.
            if (!DoesSrTempDirectoryExist())
            {
                CreateSrTempDirectory();
            }
            DirectoryHelper.copyFile(dictationFilePath, srAudioTempDictationPath);
            return srAudioTempDictationPath;
        }

        public virtual bool DoesSrTempDirectoryExist()
        {
            Trace.LogEnter("OfflineRecognizerHelper", "DoesSrTempDirectoryExist");
            return DirectoryHelper.directoryExists(OfflineRecognizerModel.SRAudioTempDirectoryPath);
        }

        public virtual void CreateSrTempDirectory()
        {
            Trace.LogEnter("OfflineRecognizerHelper", "CreateSrTempDirectory");
            DirectoryHelper.createDirectory(OfflineRecognizerModel.SRAudioTempDirectoryPath);
        }

        public virtual void DeleteSrTempFiles(string dictationPath)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "DeleteSrTempFiles", "{0}", new object[] { dictationPath });
            DirectoryHelper.deleteFileSafe(dictationPath);
        }

        public virtual int GetDictationAudioLength(string dictationPath)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "GetDictationAudioLength", "{0}", new object[] { dictationPath });
            // Starts at 0 and is filled in by the native call through the ref argument.
            int lLength = 0;
            try
            {
                // A non-zero return code is treated as failure, so callers get an exception
                // instead of a length of 0.
                if (SpcApiWrapper.SMSPCWAVGetSndDataLength(dictationPath, ref lLength) != 0)
                {
                    throw new ApplicationException(string.Format("Couldn't read sound length of dictation '{0}'", dictationPath));
                }
            }
            catch
            {
                throw;
            }
            return lLength;
        }

        public virtual void StartProfileOpening(AsyncCallback completedCallback)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "StartProfileOpening");
            // The profile helper comes from the object factory and is not kept; the callback
            // passed to its begin call is the only link to the result.
            DragonProfileOpenHelper dragonProfileOpenHelper = ObjectFactory.GetInstance<DragonProfileOpenHelper>(true);
            dragonProfileOpenHelper.BeginAsyncStartProfileOpening(completedCallback);
        }

        public virtual void CopyTemplateDocumentToSrTemp(string originalTemplatePath, string resultDocumentFilePath)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "CopyTemplateDocumentToSrTemp", "{0}, {1}", new object[] { originalTemplatePath, resultDocumentFilePath });
            // The explicit check reports the missing template path in a FileNotFoundException
            // before any copy is attempted.
            if (!File.Exists(originalTemplatePath))
            {
                throw new FileNotFoundException("File not found", originalTemplatePath);
            }
            DirectoryHelper.copyFileWithReadOnlyClear(originalTemplatePath, resultDocumentFilePath);
        }

      

        public virtual void ClearOfflineContent(RichTextBox rtfContent)
        {
            Trace.LogEnter("OfflineRecognizerHelper", "ClearOfflineContent");
            // Only the control's text is emptied; the RichTextBox itself stays owned and usable by
            // the caller.
            rtfContent.Clear();


        }

        #endregion Methods
    }   
}
