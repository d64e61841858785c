using Convenience;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Resources;
using System;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    /// <summary>
    /// Copies a dictation into the adaptation folder under a name not already used there, then
    /// saves the copy's properties as idle. DictPropControl must be set before copying.
    /// </summary>
    public class AdaptationCopyManager
    {
        #region Private fields

        /// <summary>
        /// Adaptation folder path
        /// </summary>
        private string _adaptationFolderPath;

        /// <summary>
        /// Dictation file path to copy
        /// </summary>
        private string _dictationFilePath;

        /// <summary>
        /// The computed destination path
        /// </summary>
        private string _destinationFilePath;

        /// <summary>
        /// AdaptationCopyManager helper class
        /// </summary>
        private AdaptationCopyManagerHelper _adaptationCopyManagerHelper;

        #endregion

        #region Constructors

        /// <summary>
        /// AdaptationCopyManager constructor
        /// </summary>
        public AdaptationCopyManager()
        {
            Trace.LogEnter();
            _adaptationCopyManagerHelper = ObjectFactory.GetInstance<AdaptationCopyManagerHelper>(true);
        }
        #endregion

        /// <summary>
        /// Copies the specified dictation to the adaptation folder.
        /// </summary>
        /// <param name="dictationPath">The full filename (incl. path) of the dictation to copy</param>
        /// <param name="adaptationFolderPath">The path of the adaptation folder</param>
        public void CopyDictationForAdaptation(string dictationPath, string adaptationFolderPath)
        {
            Trace.LogEnter("{0}, {1}", dictationPath, adaptationFolderPath);
            _dictationFilePath = dictationPath;
            _adaptationFolderPath = adaptationFolderPath;
            _adaptationCopyManagerHelper.AdaptFolderPath = _adaptationFolderPath;
            
            // Checked before the name is computed so that an unreachable folder gets its own error
            // instead of the generic copy failure.
            if (!_adaptationCopyManagerHelper.IsAdaptationFolderPathExistsAndWritable())
            {
                throw new AdaptationCopyException("The specified Adaptation folder is not accessible.", RecognitionErrorStrings.ADAPTATION_ERROR_ADAPTATION_FOLDER_NOT_ACCESSIBLE);
            }

            DetermineDestinationDictationFilePath();

            try
            {
                // Any failure while copying, or while loading or saving the copy's properties, is
                // wrapped as a copy failure with the cause attached.
                _adaptationCopyManagerHelper.CopyAndRenameDictation(_dictationFilePath, _destinationFilePath);
                IDictationProperty prop = _adaptationCopyManagerHelper.GetDictPropObject(_destinationFilePath);
                _adaptationCopyManagerHelper.SaveDictationProperties(prop);
            }
            catch (Exception ex)
            {
                throw new AdaptationCopyException("An error occured while copying the dictation to the Adaptation folder.",
                    RecognitionErrorStrings.ADAPTATION_ERROR_COPY_TO_ADAPT_FOLDER_FAILED, ex);
            }
        }

        /// <summary>
        /// Computes a destination name which does not yet exist in the adaptation folder
        /// </summary>
        public void DetermineDestinationDictationFilePath()
        {
            Trace.LogEnter();

            // The first choice keeps the dictation's own file name.
            _destinationFilePath = Path.Combine(_adaptationFolderPath, DirectoryHelper.getFileName(_dictationFilePath));

            if (!_adaptationCopyManagerHelper.IsFileExists(_destinationFilePath))
            {
                return;
            }

            // dictation with same agreed name exists already in Adaptation folder => try alternative name
            string newDictationFilePath = "";
            string sOldDestFullNameWithoutExtension = DirectoryHelper.getFullFileNameWithoutExtension(_destinationFilePath);
            string extension = DirectoryHelper.getFileExtension(_destinationFilePath, true);
            
            // maximum count ofr 4 pos counter format -> 10000 values
            for (int i = 2; i < 10000; i++)
            {
                newDictationFilePath = AdaptationCopyManager.GenerateCounteredDictationName(sOldDestFullNameWithoutExtension, extension, i);
                if (!_adaptationCopyManagerHelper.IsFileExists(newDictationFilePath))
                {
                    break;
                }
            }

            // replace _destinationFilePath with a new name
            _destinationFilePath = newDictationFilePath;
        }

        /// <summary>
        /// Standard Dragon solution of incrementing the name for dictation 
        /// doublettes without the need of the open dictation document
        /// </summary>
        /// <param name="_sOldDestFullNameWithoutExtension"></param>
        /// <param name="_sOldExtension"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string GenerateCounteredDictationName(string _sOldDestFullNameWithoutExtension, string _sOldExtension, Int32 i)
        {
            Trace.LogEnter("{0}, {1}, {2}", _sOldDestFullNameWithoutExtension, _sOldExtension, i);
            // Worked example: (..\letter, ".dss", 12) gives ..\letter_0012.dss.
            string counterString = generatePaddedCounterString(4, i);
            return _sOldDestFullNameWithoutExtension + "_" + counterString + _sOldExtension;
        }

        /// <summary>
        /// Pads the counter value with leading zeros to the given width.
        /// </summary>
        /// <param name="iCounterWidth"></param>
        /// <param name="iCounterValue"></param>
        /// <returns></returns>
        private static string generatePaddedCounterString(Int32 iCounterWidth, Int32 iCounterValue)
        {
            Trace.LogEnter("{0}, {1}", iCounterWidth, iCounterValue);
            string counterString = NumberHelper.intToInnerString(iCounterValue);
            // Pads to at least the given width and never truncates: "7" becomes "0007", and
            // "12345" stays "12345".
            return counterString.PadLeft(Math.Max(counterString.Length, iCounterWidth), '0');
        }

        /// <summary>
        /// Write-only; the value is forwarded to the helper, which needs it to copy the file and to
        /// load properties.
        /// </summary>
        public DictationPropertyControl DictPropControl
        {
            set { _adaptationCopyManagerHelper.DictPropControl = value; }
        }

        /// <summary>
        /// Null until CopyDictationForAdaptation or DetermineDestinationDictationFilePath has run.
        /// </summary>
        public string DestinationFilePath
        {
            get
            {
                return _destinationFilePath;
            }
        }
    }
}
