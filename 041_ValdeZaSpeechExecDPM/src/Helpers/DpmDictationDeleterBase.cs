/*
 * Decides whether a dictation file on a DPM may be deleted or its source written to, and deletes a
 * set of files through the DPM handler. Subclasses supply the file list through GetDictationFiles,
 * and DeleteDictation passes each file to IDpmHandler.DeleteFile in order. Deletion needs three
 * things: the file is on the DPM, it sits directly in the DPM path, and a DPM3 is connected with
 * mass-storage write protection reported.
 */
using
ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DPM.Interfaces;

namespace ValdeZa.SpeechExec.DPM.Helpers
{
    public abstract class DpmDictationDeleterBase
    {
        #region abstract method

        public abstract string[] GetDictationFiles();

        #endregion

        #region public method

        public bool IsDictationOnDpm(IDpmHandler dpmHandler, string audioFileName)
        {
            return dpmHandler.IsDpmFile(audioFileName);
        }

        public bool IsDictationInSubdir(string audioFileName, string dpmPath)
        {
            // Both directories go through the same backslash helper before comparison, so any
            // folder other than dpmPath itself, whether deeper or elsewhere, counts as a
            // subdirectory.
            return !StringHelper.compare(DirectoryHelper.addMissingBackslash(System.IO.Path.GetDirectoryName(audioFileName)),
                DirectoryHelper.addMissingBackslash(dpmPath), true);
        }

        public bool IsSupportedDpm3Connected(IDpmHandler dpmHandler)
        {
            return dpmHandler.IsDpm3Connected && dpmHandler.MassStorageWriteProtection;
        }

        public bool DictationCanBeDeleted(IDpmHandler dpmHandler, string audioFileName, string dpmPath)
        {
            return IsDictationOnDpm(dpmHandler, audioFileName)
                && !IsDictationInSubdir(audioFileName, dpmPath)
                && IsSupportedDpm3Connected(dpmHandler);
        }

        public bool IsDictationSourceWritable(IDpmHandler dpmHandler, string sourcePath)
        {
            VolumeInfo volumeInfo = ObjectFactory.GetInstance<VolumeInfo>(false, sourcePath);
            // A read-only volume still counts as writable when the path is a DPM file and a
            // supported DPM3 is connected.
            if (volumeInfo.ReadOnly == false)
            {
                return true;
            }
            else
            {
                //Check if the sourceconnection is a connected DPM3 device
                if (dpmHandler.IsDpmFile(sourcePath))
                {
                    return IsSupportedDpm3Connected(dpmHandler);
                }
                else
                {
                    return false;
                }
            }
        }

        public void DeleteDictation(IDpmHandler dpmHandler)
        {
            string[] filesToDelete = GetDictationFiles();
            foreach (string file in filesToDelete)
            {
                dpmHandler.DeleteFile(file);
            }
        }

        #endregion
    }
}
