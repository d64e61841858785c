/*
 * Signals that a dictation changed on the server, optionally carrying the files to download and
 * the files to delete.
 */
using System;
using SpExec.WebDrive.WebRole.Service;

namespace EMS.Impl.Exceptions
{
    public class DictationChangedOnServerException : ApplicationException
    {
        public WebDriveFileInfoWithHash[] FilesToDownload { get; private set; }
        public WebDriveFileInfoWithHash[] FilesToDelete { get; private set; }

        /// <summary>
        /// With this constructor both FilesToDownload and FilesToDelete stay null, so readers must
        /// check for null.
        /// </summary>
        public DictationChangedOnServerException()
        {
        }

        public DictationChangedOnServerException(WebDriveFileInfoWithHash[] filesToDownload, WebDriveFileInfoWithHash[] filesToDelete)
        {
            FilesToDownload = filesToDownload;
            FilesToDelete = filesToDelete;
        }
    }
}
