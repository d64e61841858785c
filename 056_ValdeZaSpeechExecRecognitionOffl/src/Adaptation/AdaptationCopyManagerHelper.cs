/*
 * Thin wrapper whose virtual methods pass dictation copying, property loading and saving, and file
 * and folder checks on to DictationPropertyControl and DirectoryHelper. DictPropControl must be
 * set before the dictation methods are used, and AdaptFolderPath before the writability check.
 * Both setters are public and both getters private.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Core;
using Convenience;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    public class AdaptationCopyManagerHelper
    {
        public AdaptationCopyManagerHelper()
        {
            Trace.LogEnter();
        }

        public virtual void SaveDictationProperties(IDictationProperty prop)
        {
            Trace.LogEnter();

            if (prop != null)
            {
                // A null property object is ignored. Otherwise the state is set first and then
                // persisted, so the saved dictation is marked as waiting for adaptation.
                prop.State = enDictationState.WAITING_FOR_ADAPTATION;
                prop.SaveDictationProperties();
            }
        }

        public virtual void CopyAndRenameDictation(string dictationFileName, string targetFileName)
        {
            Trace.LogEnter("{0}, {1}", dictationFileName, targetFileName);

            IDictationFileManager fileMgr = null;
            // The file manager comes back through the ref argument. If it stays null, the copy is
            // skipped without any error.
            DictPropControl.GetDictationFileManager(ref fileMgr);
            if (fileMgr != null)
                fileMgr.CopyAndRename(dictationFileName, targetFileName);
        }

        public virtual IDictationProperty GetDictPropObject(string dictFilePath)
        {
            Trace.LogEnter("{0}", dictFilePath);
            IDictationProperty prop = null;
            DictPropControl.GetDictationProperty(dictFilePath, ref prop);
            return prop;
        }

        public virtual bool IsAdaptationFolderPathExistsAndWritable()
        {
            Trace.LogEnter();
            
            // Check if adapt dir is available
            return DirectoryHelper.directoryWritable(AdaptFolderPath);
        }

        public virtual bool IsFileExists(string filePath)
        {
            Trace.LogEnter("{0}", filePath);
            // The check uses the FileExists method, with no directory lookup.
            return DirectoryHelper.CommonFastFileExists(filePath, SpeechExec.Common.Enums.FileExistsCheckMethod.FileExists);
        }

        public DictationPropertyControl DictPropControl
        {
            private get;
            set;
        }

        public string AdaptFolderPath
        {
            private get;
            set;
        }
    }
}
