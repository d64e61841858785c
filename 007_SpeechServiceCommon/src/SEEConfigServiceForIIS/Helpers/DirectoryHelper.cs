/*
 * File-system helpers that check that a path names an existing file that can be opened for
 * reading, test whether a string parses as a URI, and take the part of a path after its last
 * backslash. A further helper copies a stream's text into a .xml file in the temp directory with
 * retries. The existence and access checks turn exceptions into false, while the temp-file write
 * retries some failures and rethrows the rest.
 */
using System;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Utility;

namespace SEEConfigServiceForIIS.Helpers
{
    public class DirectoryHelper
    {
        /// <summary>
        /// Separator searched for by GetFileName; the literal is a single backslash character.
        /// </summary>
        public const string DOUBLE_BACKSLASH = "\\";

        // This is used temporarily instead of DirectoryHelper.CommonFastFileExists because ACTransportAgent.exe
        // uses different version of DirectoryIO than SpeechConfigurationService and it breaks things
        public bool CommonFastFileExists(string sFileName)
        {
            Trace.LogEnter("DirectoryHelper", "CommonFastFileExists", "{0}", sFileName);
            bool retVal = false;

            try
            {
                // GetAttributes throws for a missing or unreadable path, which the catch turns
                // into false. An existing directory also gives false because its Directory flag is
                // set.
                retVal = (File.GetAttributes(sFileName) & FileAttributes.Directory) != FileAttributes.Directory;
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }

        public bool IsFileAccessible(string sFilePath, FileShare fileShare = FileShare.Read)
        {
            Trace.LogEnter("DirectoryHelper", "isFileAccessible", "{0}", sFilePath);

            // Missing paths and directories return false before any open is attempted.
            if (!new SEEConfigServiceForIIS.Helpers.DirectoryHelper().CommonFastFileExists(sFilePath))
            {
                return false;
            }

            FileStream fileStream = null;
            try
            {
                // The open fails if another handle holds the file in a way that conflicts with the
                // requested share mode. With the default FileShare.Read, a file open for writing
                // elsewhere counts as inaccessible.
                fileStream = new FileStream(sFilePath, FileMode.Open, FileAccess.Read, fileShare);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                return false;
            }
            finally
            {
                // The stream is only used to test the open, so it is closed right away.
                fileStream?.Close();
            }

            return true;
        }

        public bool IsPathWellFormed(string dirPath)
        {
            Trace.LogEnter("DirectoryHelper", "isPathWellFormed", "{0}", dirPath);

            Uri uri = null;
            try
            {
                uri = new Uri(dirPath);
            }
            catch (UriFormatException )
            {
                return false;
            }

            return uri != null;
        }

        public string GetFileName(string filePath)
        {
            Trace.LogEnter("DirectoryHelper", "getFileName", "{0}", filePath);

            int nLocation = 0;
            // Splits at the last backslash, so "C:\jobs\a.wav" gives "a.wav" and a path ending in
            // a backslash gives an empty string.
            nLocation = filePath.LastIndexOf(DOUBLE_BACKSLASH);

            if (nLocation == -1)
            {
                return filePath; // if there is no '\' then we must already have a pure file name
            }

            return filePath.Substring(nLocation + 1);
        }

        public string WriteTextToTempFile(string fileName, Stream fileStream)
        {
            Trace.LogEnter("DirectoryHelper", "WriteTextToTempFile", "fileName: {0}", fileName);

            // Rewinds first so the whole stream is read even if the caller already read from it;
            // this requires a seekable stream.
            fileStream.Seek(0, SeekOrigin.Begin);
            string textContent = "";
            using (StreamReader reader = StreamReaderHelper.CreateUTF8StreamReader(fileStream))
            {
                textContent = reader.ReadToEnd();
            }

            //Create temp file F111793
            var tempXmlFile = Path.Combine(Path.GetTempPath(), fileName + ".xml");

            int retriesCount = 0;
            while (true)
            {
                try
                {
                    // WriteAllText overwrites any existing file of the same name, so repeated
                    // calls with one fileName replace the earlier content.
                    File.WriteAllText(tempXmlFile, textContent);
                }
                catch(Exception e)
                {
                    if (!ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.isRetryableException(e))
                        throw;

                    // Allows up to 20 write attempts in total, 50 ms apart. That is at most 19
                    // sleeps, about 950 ms, before the last failure is rethrown. Exceptions the
                    // utility does not class as retryable are rethrown at once.
                    if (++retriesCount < 20)
                    {
                        Thread.Sleep(50);
                        continue;
                    }

                    throw;
                }

                break;
            }

            return tempXmlFile;
        }

    }
}
