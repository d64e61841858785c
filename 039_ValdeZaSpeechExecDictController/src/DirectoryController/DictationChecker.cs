namespace ValdeZa.SpeechExec.DictController.DirectoryController
{
    using System;
    using System.IO;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.Utility;

    /// <summary>
    /// Decides whether a file found in a watched folder makes up a dictation and, when it does,
    /// which sound file stands for it. Every check ends with DictationFactory.CreateDictation, and
    /// a file only counts if that call does not throw.
    /// </summary>
    internal class DictationChecker
    {
        private FileManager m_fileManForBelongsToDictation = new FileManager();

        public DictationChecker()
        {
        }

        /// <summary>
        /// Determines whether the file, set in sFullPath, is a members of a dictation.
        /// The rSoundFilePath- property will be set every time BelongsToDictation returns true.
        /// </summary>
        /// <param name="sFullPath">The path of the file to check.</param>
        /// <param name="htLoweredDirectory"> Contains the lower path of available files in the directory</param>
        /// <param name="rSoundFilePath">This ref parameter will set returning the soundfilename, belonging to the dictation. If no dictation could be found,
        /// the string will be empty. </param>
        /// <returns>True if the file, set in sFullPath, belongs the a dictation. This could also
        /// be the case if the processed file is a sound file. </returns>
        internal bool BelongsToDictation(string sFullPath, FileInfoHashtable htLoweredDirectory, ref string rSoundFilePath)
        {
            // All later comparisons and lookups use the lower-cased path, because the directory
            // table keys are lower case. The original sFullPath is kept only for the value handed
            // back to the caller.
            string sFullPathLowered = sFullPath.ToLower();
            string extension = Path.GetExtension(sFullPathLowered);
            rSoundFilePath = string.Empty;

            // Only .xml and the listed sound extensions can belong to a dictation. Any other
            // extension falls through and returns false with rSoundFilePath left empty.
            if (extension == ".xml")
            {
                // The sound file is taken to be the xml path with its extension removed. For
                // example "c:\\in\\a.wav.xml" yields "c:\\in\\a.wav", so the xml name must carry
                // the sound file's full name.
                string sAssumedSoundFile = Path.ChangeExtension(sFullPathLowered, null);

                bool bSoundFileExists = false;
                if(htLoweredDirectory != null)
                {
                    // The table lookup replaces a file system hit when the caller already has the
                    // directory listing. This relies on the keys being lower case, just like
                    // sAssumedSoundFile.
                    bSoundFileExists = htLoweredDirectory.ContainsKey(sAssumedSoundFile);
                }
                else
                {
                    bSoundFileExists = DirectoryHelper.CommonFastFileExists(sAssumedSoundFile.ToLower(), FileExistsCheckMethod.GetAttributes);
                }

                if (bSoundFileExists)
                {
                    try
                    {
                        // The dictation is built only to test it and the object is discarded.
                        // Passing false for the last argument means the companion sound is never
                        // treated as encrypted on this path.
                        DictationFactory.CreateDictation(sAssumedSoundFile, htLoweredDirectory, false,false);
                    }
                    catch (Exception)
                    {
                        Trace.Log("File does not belong to a dictation: " + sAssumedSoundFile);
                        return false;
                    }

                    rSoundFilePath = sAssumedSoundFile;
                    return true;
                }
                else
                {
                    try
                    {
                        // Without a matching sound file the xml itself is tried as the dictation.
                        // On success the caller gets the xml path back in its original case.
                        DictationFactory.CreateDictation(sFullPathLowered, htLoweredDirectory, false,false);
                    }
                    catch (Exception)
                    {
                        Trace.Log("File does not belong to a dictation: " + sFullPathLowered);
                        return false;
                    }

                    rSoundFilePath = sFullPath;
                    return true;
                }
            }
            else if ((extension == ".wav") ||
                     (extension == ".dss") ||
                     (extension == ".ds2") ||
                     (extension == ".mp3") ||
                     (extension == ".wma") ||
                     (extension == ".dra"))
            {
                string specInstrFile = string.Empty;
                FileInfo fileInfo = new FileInfo(sFullPath);
                // The FileInfo supplies a full path for the special-instruction check.
                // specInstrFile is filled only when the sound turns out to be a
                // special-instruction recording.
                IsSpecInstrRetVal specRetVal = m_fileManForBelongsToDictation.IsSpecialInsFile(fileInfo.FullName, htLoweredDirectory, ref specInstrFile);

                // The file which belongs to the dictation is a special instruction file
                if (specRetVal.IsSpecialInstruction)
                {
                    // A special instruction with no resolved owning file cannot be tied to any
                    // dictation, so it is rejected.
                    if (specInstrFile.Length == 0)
                    {
                        return false;
                    }

                    try
                    {
                        // The encryption flag is passed as true only when encryption was both
                        // determined and found. An undetermined result is treated as not
                        // encrypted.
                        DictationFactory.CreateDictation(specInstrFile.ToLower(), htLoweredDirectory, false, (specRetVal.IsEncryptedDetermined && specRetVal.IsEncrypted));
                    }
                    catch (Exception)
                    {
                        Trace.Log("File does not belong to a dictation: " + specInstrFile);
                        return false;
                    }

                    // For a special-instruction recording the caller gets the owning file in place
                    // of the recording itself.
                    rSoundFilePath = specInstrFile;
                    return true;
                }
                try
                {
                    DictationFactory.CreateDictation(sFullPathLowered, htLoweredDirectory, false, (specRetVal.IsEncrypted && specRetVal.IsEncryptedDetermined));
                }
                catch (Exception)
                {
                    Trace.Log("File does not belong to a dictation: " + sFullPathLowered);
                    return false;
                }

                rSoundFilePath = sFullPath;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether a .dir file refers to a sound file and thus forms a dictation.
        /// </summary>
        /// <param name="sFullPath">The full path of the .dir file to be evaluated.</param>
        /// <param name="htLoweredDirectory">A hash table of the directory content. The keys of the hash table are to be lower cased while the file names in the values are kept in their original cases. If null, the file system will be evaluated directly.</param>
        /// <param name="rSoundFilePaths">Contains sound files, if any available and accessible. The array is empty, if no dictation was found.</param>
        /// <returns>The number of sound files found.</returns>
        public int FindDictations(string sFullPath, FileInfoHashtable htLoweredDirectory, ref string[] rSoundFilePaths)
        {
            string sFullPathLowered = sFullPath.ToLower();
            string extension = Path.GetExtension(sFullPathLowered);
            string rSoundFilePath = string.Empty;

            rSoundFilePaths[0] = string.Empty;
            rSoundFilePaths[1] = string.Empty;

            int numberOfDictations = 0;

            if (extension != ".dir")
                return 0;

            string assumedSoundFileCand = DirectoryHelper.getDirectory(sFullPathLowered, true) +
                                          Path.GetFileNameWithoutExtension(sFullPathLowered) + ".wav";

            // rSoundFilePath is reused across the three candidates. It is overwritten only on
            // success, so each slot gets the value from the candidate just found.
            if (FindSoundfile(assumedSoundFileCand, htLoweredDirectory, ref rSoundFilePath))
            {
                rSoundFilePaths[numberOfDictations] = rSoundFilePath;
                numberOfDictations++;
            }

            assumedSoundFileCand = DirectoryHelper.getDirectory(sFullPathLowered, true) +
                                       Path.GetFileNameWithoutExtension(sFullPathLowered) + ".dss";

            if (FindSoundfile(assumedSoundFileCand, htLoweredDirectory, ref rSoundFilePath))
            {
                rSoundFilePaths[numberOfDictations] = rSoundFilePath;
                numberOfDictations++;
            }

            assumedSoundFileCand = DirectoryHelper.getDirectory(sFullPathLowered, true) +
                                       Path.GetFileNameWithoutExtension(sFullPathLowered) + ".ds2";

            if (FindSoundfile(assumedSoundFileCand, htLoweredDirectory, ref rSoundFilePath))
            {
                rSoundFilePaths[numberOfDictations] = rSoundFilePath;
                numberOfDictations++;
            }

            return numberOfDictations;
        }


        /// <summary>
        /// Does several checks for a sound file, not only if the file exists, but also if the soundfile is part of a dictation.
        /// </summary>
        /// <param name="htLoweredDirectory"> Contains the lower path of available files in the directory</param>
        private bool FindSoundfile(string sAssumedSoundFile, FileInfoHashtable htLoweredDirectory, ref string rSoundFilePath)
        {
            bool bFound = false;
            if(htLoweredDirectory != null)
            {
                // This uses Contains while BelongsToDictation uses ContainsKey. Both expect
                // lower-cased keys.
                bFound = htLoweredDirectory.Contains(sAssumedSoundFile.ToLower());
            }
            else
            {
                bFound = DirectoryHelper.CommonFastFileExists(sAssumedSoundFile.ToLower(), FileExistsCheckMethod.GetAttributes);
            }

            if (bFound)
            {
                try
                {
                    // Special instruction recording are a problem (we don't know it now), so ignore them.
                    if ((Path.GetExtension(sAssumedSoundFile).ToLower() == ".wav") && m_fileManForBelongsToDictation.IsSpecialInsFile(sAssumedSoundFile, htLoweredDirectory).IsSpecialInstruction)
                        return false;

                    DictationFactory.CreateDictation(sAssumedSoundFile, htLoweredDirectory, false, false);
                }
                catch (Exception)
                {
                    Trace.Log("File does not belong to a dictation: " + sAssumedSoundFile);
                    return false;
                }

                rSoundFilePath = sAssumedSoundFile;
                return true;
            }
            return false;
        }
    }
}
