using System;
using System.IO;
using ValdeZa.SpeechExec;
using System.Threading;
using ValdeZa.SpeechExec.Common.Utility;

namespace SEEConfigServiceForIIS.Helpers
{
    /// <summary>
    /// DirectoryHelper
    /// </summary>
    public class DirectoryHelper
    {
        /// <summary>
        /// Despite the name, this holds a single backslash, the separator GetFileName searches for.
        /// </summary>
        public const string DOUBLE_BACKSLASH = @"\";

        /// <summary>
        /// Returns true only for an existing path that is not a directory; any error, including a
        /// missing path or denied access, yields false.
        /// </summary>
        public bool CommonFastFileExists(string sFileName)
        {
            Trace.LogEnter(nameof(DirectoryHelper), nameof(CommonFastFileExists), "{0}", sFileName);

            bool bRet = false;
            try
            {
                // for whatever reason using of anything else (File / Directory.Exists) is much slower
                bRet = ((File.GetAttributes(sFileName) & FileAttributes.Directory) != FileAttributes.Directory);
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        public bool IsFileAccessible(string sFilePath, FileShare fileShare = FileShare.Read)
        {
            Trace.LogEnter(nameof(DirectoryHelper), "isFileAccessible", "{0}", sFilePath);

            // A new instance is created although this method already runs on one; the check has no
            // instance state either way.
            DirectoryHelper dirHelper = new DirectoryHelper();
            if (!dirHelper.CommonFastFileExists(sFilePath))
            {
                return false;
            }

            FileStream fs = null;

            try
            {
                // Opening for read is the real accessibility test; existence alone does not prove
                // the file can be read with the given sharing mode.
                fs = new FileStream(sFilePath, FileMode.Open, FileAccess.Read, fileShare);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return true;
        }
        /// <summary>
        /// Checks if very naive representation of file path/name is ok
        /// </summary>
        public bool IsPathWellFormed(string dirPath)
        {
            Trace.LogEnter(nameof(DirectoryHelper), "isPathWellFormed", "{0}", dirPath);

            Uri checkUri = null;

            try
            {
                checkUri = new Uri(dirPath);
            }
            catch (UriFormatException)
            {
                return false;
            }

            return (checkUri != null);
        }

        /// <summary>
        /// Splits at the last backslash or directory separator of the platform.
        /// </summary>
        public string GetFileName(string filePath)
        {
            Trace.LogEnter(nameof(DirectoryHelper), "getFileName", "{0}", filePath);

            int findSlash = filePath.LastIndexOfAny(new[] { DOUBLE_BACKSLASH[0], Path.DirectorySeparatorChar });
            if (findSlash == -1)
                return filePath;
            return filePath.Substring(findSlash + 1);
        }

        /// <summary>
        /// Creates and writes a temporary file in the %TEMP% folder and returns its possible filepath.
        /// Does not delete the file after it's ended up in the temp folder.
        /// </summary>
        /// <param name="fileName">Desired filename (without path as well as .xml extension).</param>
        /// <param name="fileStream">The xml text containted by a file stream.</param>
        /// <returns>Possible temp filepath (with filename and .xml extension).</returns>
        public string WriteTextToTempFile(string fileName, Stream fileStream)
        {
            Trace.LogEnter(nameof(DirectoryHelper), nameof(WriteTextToTempFile), "fileName: {0}", fileName);

            //location of the file is in %TEMP% folder, this way we can make sure we have the rights to write inside

            fileStream.Seek(0, SeekOrigin.Begin);
            var xmlText = "";
            using (var sr = ValdeZa.SpeechExec.Common.Utility.StreamReaderHelper.CreateUTF8StreamReader(fileStream)) {
                xmlText = sr.ReadToEnd();
            }

            string fileDocPath = Path.Combine(Path.GetTempPath(), fileName + ".xml");
            int cntr = 0;

            // Retries only errors the shared helper classes as retryable, up to 20 attempts 50 ms
            // apart, about one second in all, then rethrows the last one.
            while (true) {
                try {
                    // Writes over any existing file of the same name in the temp folder.
                    File.WriteAllText(fileDocPath, xmlText);
                    break;
                } catch (Exception e) {
                    if (!ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.isRetryableException(e))
                        throw;

                    cntr++;
                    if (cntr < 20) {
                        Thread.Sleep(50);
                        continue;
                    }
                    throw;
                }
            }

            return fileDocPath;
        }
    }
}
