using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using ValdeZa.SpeechExec.SR;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Recognition.Offline.UI.Adaptation;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.SR.SMPlugIn;
using ValdeZa.SpeechExec.SR.DragonPlugIn;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal sealed class SRController
    {
        /// <summary>
        /// Null until the first call to I, and null again after deinitialize.
        /// </summary>
        private static SRController m_I = null;
        /// <summary>
        /// Names of temporary files made by format conversion. Adding and deleting both lock on its
        /// SyncRoot.
        /// </summary>
        private StringCollection m_collTmpFiles = new StringCollection();
        private SMRecognizer m_smRec = null;
        private DragonRecognizer m_dragonRec = null;
        private bool m_dragonExternalRecognizing = false;

        private bool _isDragonRecognizer;

        private SRController()
        {
            Trace.LogEnter("SRController", "SRController");
        }

        #region methods
        private static void initialize()
        {
            m_I = new SRController();
            AdaptationUIHelper.AdaptationStartingPreview += AdaptationUIHelper_AdaptationStartingPreview;
        }
        /// <summary>
        /// Deinitializes static resource of SRController
        /// </summary>
        internal static void deinitialize()
        {
            Trace.LogEnter("SRController", "deinitialize");
            // Unsubscribing is wrapped so that any failure cannot stop the instance teardown
            // below.
            try
            {
                AdaptationUIHelper.AdaptationStartingPreview -= AdaptationUIHelper_AdaptationStartingPreview;
            }
            catch
            {

            } ;
            if (m_I != null)
            {
                // Deletes remaining temporary files before the reference is dropped.
                m_I.deinitializeInstance();
                m_I = null;
            }
        }

        /// <summary>
        /// Called upon adaptation is about to start.
        /// </summary>
        /// <param name="e"></param>
        private static void AdaptationUIHelper_AdaptationStartingPreview(System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("SRController", "AdaptationUIHelper_AdaptationStartingPreview");
        }

        internal void InitializeOfflineQueue()
        {
            Trace.LogEnter("SRController", "InitializeOfflineQueue");
        }
        /// <summary>
        /// Deinitializes the SR Controller
        /// </summary>
        private void deinitializeInstance()
        {
            Trace.LogEnter("SRController", "deinitializeInstance");
            deleteUnusedTmpFiles();
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets the singleton SRController object.
        /// </summary>
        internal static SRController I
        {
            get
            {
                // The first access creates the instance and attaches the adaptation handler.
                if (m_I == null)
                {
                    initialize();
                }
                return m_I;
            }
        }
        internal bool IsAnySREnabled
        {
            get
            {
                // True if either engine type reports that it is available; no engine object is
                // created to answer this.
                return (SMRecognizer.IsAvailable() || DragonRecognizer.IsAvailable());
            }
        }
        internal bool DragonExternalRecognizing
        {
            get
            {
                return m_dragonExternalRecognizing;
            }
        }
        #endregion

        #region privat methods
        private void createRecognizerEngines(bool bCreateDragon, bool bCreateSM)
        {
            Trace.LogEnter("SRController", "createRecognizerEngines", "{0}, {1}", bCreateDragon, bCreateSM);
            // If both engines already exist, it returns at once, even when the flags ask for
            // Dragon handler re-registration.
            if (m_dragonRec != null && m_smRec != null)
            {
                return;
            }
            // Both engines receive the main window handle as a 32-bit integer.
            int iHandle = FormManager.I.WLMain.Handle.ToInt32();
            if (bCreateDragon)
            {
                // A new Dragon engine gets this controller's handlers attached. An existing one
                // only re-registers its own handlers, so the controller's handlers are not
                // attached twice.
                if (m_dragonRec == null)
                {
                    m_dragonRec = new DragonRecognizer(iHandle);
                    attachRecognizerEventHandlers(m_dragonRec);
                }
                else
                {
                    m_dragonRec.RegisterEventHandlers();
                }
            }
            if (bCreateSM)
            {
                if (m_smRec == null)
                {
                    m_smRec = new SMRecognizer(iHandle);
                    attachRecognizerEventHandlers(m_smRec);
                }
            }
        }
        /// <summary>
        /// Both engine types share the same two handlers, so conversion and cleanup behave the same
        /// for either engine.
        /// </summary>
        private void attachRecognizerEventHandlers(IRecognizerEngine rec)
        {
            Trace.LogEnter("SRController", "attachRecognizerEventHandlers");
            rec.Conversion += new Conversion_EventHandler(onRecognizerConversion);
            rec.RecognitionDone += new RecognitionDone_EventHandler(onRecognizerRecognitionDone);
        }

        /// <summary>
        /// Fills in m_sConvertedFileName for each entry. An entry keeps its existing converted name
        /// if its audio info cannot be read or if conversion returns an empty name without a
        /// cancel.
        /// </summary>
        private void onRecognizerConversion(ref ConversionEventArg a_oEventArg)
        {
            Trace.LogEnter("SRController", "onRecognizerConversion");
            ValdeZa.SpeechExec.SR.SConversionStruct sConvData;
            IRecognizerEngine rec = a_oEventArg.RecognizerEngine;

            IDictationFileAudioInformation info = null;
            for (int i = 0; i < a_oEventArg.m_oConversionDataList.Length; i++)
            {
                sConvData = a_oEventArg.m_oConversionDataList[i];
                info = null;
                info = DictContWrapper.getDictationAudioInfoObject(sConvData.m_sSourceFileName);
                if (info == null)
                {
                    Trace.LogError("onRecognizerConversion: couldn't get audio info object for " + sConvData.m_sSourceFileName, null);
                    continue;
                }
                // Only the format tag and sample rate are filled in. The equality test below
                // compares this partial struct with the format the engine reports.
                Shared.WAVEFORMATEX sSource = Shared.WAVEFORMATEX.Empty;
                sSource.wFormatTag = info.FormatTag;
                sSource.nSamplesPerSec = info.SamplesPerSec;
                Shared.WAVEFORMATEX sConvTo;
                // The engine reports the format it accepts and may update sConvData through the
                // ref parameter.
                rec.GetAcceptedFormat(sSource, out sConvTo, ref sConvData);
                // When the formats match, no conversion happens and the source file itself is used
                // as the converted file.
                if (sSource == sConvTo)
                {
                    a_oEventArg.m_oConversionDataList[i].m_sConvertedFileName = sConvData.m_sSourceFileName;
                    continue;
                }
                ConvertToTempResult result = ConvertHelper.convertToTemp(sConvData.m_sSourceFileName, sConvTo);
                if (result.UserCancelled)
                {
                    // A user cancel marks the whole event cancelled and returns at once, so later
                    // entries are left unprocessed.
                    a_oEventArg.Cancel = true;
                    return;
                }
                if (result.FileSpec != "") // empty string is possible without user cancel
                {
                    // The temporary file is recorded so that deleteUnusedTmpFiles removes it after
                    // recognition or on deinitialize.
                    lock (m_collTmpFiles.SyncRoot)
                    {
                        m_collTmpFiles.Add(result.FileSpec);
                    }
                    a_oEventArg.m_oConversionDataList[i].m_sConvertedFileName = result.FileSpec;
                    continue;
                }
            }
        }

        private void onRecognizerRecognitionDone(RecognitionDoneEventArg a_oEventArg)
        {
            Trace.LogEnter("SRController", "onRecognizerRecognitionDone");
            // Recognition no longer needs the converted copies, so they are deleted here.
            deleteUnusedTmpFiles();
        }

        /// <summary>
        /// Works on a snapshot of the names so that removing entries from m_collTmpFiles does not
        /// change the collection being enumerated. A file whose deletion throws stays listed and is
        /// tried again on the next call.
        /// </summary>
        private void deleteUnusedTmpFiles()
        {
            Trace.LogEnter("SRController", "deleteUnusedTmpFiles");

            try
            {
                lock (m_collTmpFiles.SyncRoot)
                {
                    if (m_collTmpFiles == null || m_collTmpFiles.Count == 0)
                    {
                        return;
                    }
                    StringCollection collDeleted = new StringCollection();
                    // Snapshot of the current names, taken while the lock is held.
                    string[] asToBeDeleted = new string[m_collTmpFiles.Count];
                    m_collTmpFiles.CopyTo(asToBeDeleted, 0);
                    collDeleted.AddRange(asToBeDeleted);
                    foreach (string sTmpFile in collDeleted)
                    {
                        try
                        {
                            DictContWrapper.deleteDictation(sTmpFile);
                            // The name is removed only after deletion succeeds, so a failed delete
                            // keeps the name listed.
                            m_collTmpFiles.Remove(sTmpFile);
                        }
                        catch { }
                    }
                }
            }
            catch
            {
                // could be thread synchronization's problem
                // just ignore for most of the situations
            }
        }

        #region file names not valid for SR
        /// <summary>
        /// Splits files by audio suitability. For example, an 8000 Hz file is excluded, while an
        /// 11025 Hz or 16000 Hz file stays available.
        /// </summary>
        private SRFileLists checkAudioFormats(StringCollection collFiles)
        {
            Trace.LogEnter("SRController", "checkAudioFormats");
            SRFileLists lists = new SRFileLists();
            foreach (string sFileName in collFiles)
            {
                if (isAudioFormatValidForSR(sFileName))
                {
                    lists.AvailableFiles.Add(sFileName);
                }
                else
                {
                    lists.ExcludedFiles.Add(sFileName);
                }
            }
            return lists;
        }
        private bool isAudioFormatValidForSR(string sFileName)
        {
            Trace.LogEnter("SRController", "isAudioFormatValidForSR", "{0}", sFileName);
            IDictationFileAudioInformation info = DictContWrapper.getDictationAudioInfoObject(sFileName);
            // A file whose audio information cannot be read counts as unsuitable.
            if (info == null)
            {
                return false;
            }
            if (info.SamplesPerSec < 11000)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes the input through. Every file counts as available, none is excluded, and
        /// AvailableFiles is the caller's own collection object.
        /// </summary>
        private SRFileLists excludeNotAllowedFileTypes(StringCollection collDictationFiles)
        {
            Trace.LogEnter("SRController", "excludeNotAllowedFileTypes");
            SRFileLists lists = new SRFileLists();
            lists.AvailableFiles = collDictationFiles;
            return lists;
        }

        /// <summary>
        /// Excludes files that are missing, whose properties cannot be read, or that are encrypted.
        /// An empty name that passes these checks ends up in neither list.
        /// </summary>
        private SRFileLists excludeEncryptedFiles(StringCollection collDictationFiles)
        {
            Trace.LogEnter("SRController", "excludeEncryptedFiles");
            Trace.Log("start excludeEncryptedFiles for SR.");
            SRFileLists lists = new SRFileLists();

            foreach (string sFileName in collDictationFiles)
            {
                if (!DirectoryHelper.CommonFastFileExists(sFileName))
                {
                    lists.ExcludedFiles.Add(sFileName);
                    continue;
                }

                IDictationProperty prop = DictContWrapper.getDictationPropertyObject(sFileName);
                if (prop == null)
                {
                    lists.ExcludedFiles.Add(sFileName);
                    continue;
                }

                if (prop.Encrypted)
                {
                    Trace.Log("Encrypted file, not suitable for SR:" + sFileName);
                    lists.ExcludedFiles.Add(sFileName);
                }
                else if (sFileName != "")
                {
                    lists.AvailableFiles.Add(sFileName);
                }
            }
            Trace.Log("end excludeEncryptedFiles for SR.");
            return lists;
        }
        /// <summary>
        /// Same checks as excludeEncryptedFiles without the encryption test, so encrypted files
        /// that exist and are readable count as available.
        /// </summary>
        private SRFileLists excludeUnavailableFiles(StringCollection collDictationFiles)
        {
            Trace.LogEnter("SRController", "excludeUnavailableFiles");
            Trace.Log("start excludeUnavailableFiles for SR.");
            SRFileLists lists = new SRFileLists();

            foreach (string sFileName in collDictationFiles)
            {
                if (!DirectoryHelper.CommonFastFileExists(sFileName))
                {
                    Trace.Log("SR check: " + sFileName + "is unavailable for SR");
                    lists.ExcludedFiles.Add(sFileName);
                    continue;
                }

                if (DictContWrapper.getDictationPropertyObject(sFileName) == null)
                {
                    Trace.Log("SR check: can't get dict. info for " + sFileName);
                    lists.ExcludedFiles.Add(sFileName);
                }
                else if (sFileName != "")
                {
                    lists.AvailableFiles.Add(sFileName);
                }
            }
            Trace.Log("end excludeUnavailableFiles for SR.");
            return lists;
        }
        #endregion

        /// <summary>
        /// Result pair returned by the file checks; both lists start empty.
        /// </summary>
        internal class SRFileLists
        {
            internal StringCollection AvailableFiles = new StringCollection();
            internal StringCollection ExcludedFiles = new StringCollection();
        }
        #endregion
    }
}
