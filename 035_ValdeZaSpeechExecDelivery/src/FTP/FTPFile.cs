using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.Delivery.FTP
{
    /// <summary>
    /// This class encapsulates information about a file on an FTP server.
    /// </summary>
    public class FTPFile
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FTPFile()
        {
            Trace.LogEnter("FTPFile", "FTPFile");
        }

        private string fileName;
        /// <summary>
        /// Filled by a narrowing cast from the library's size value.
        /// </summary>
        private uint fileSize;
        private string fileDate;
        private string fileOwner;
        private string fileGroup;
        private bool isDirectory;
        private ushort filePerms;

        /// <summary>
        /// Property: File Permission Constants.
        /// </summary>
        public ushort FilePerms
        {
            get { return filePerms; }
            set { filePerms = value; }
        }
        /// <summary>
        /// Property: Directory flag.
        /// </summary>
        public bool IsDirectory
        {
            get { return isDirectory; }
            set { isDirectory = value; }
        }
        /// <summary>
        /// Property: File date.
        /// </summary>
        public string FileDate
        {
            get { return fileDate; }
            set { fileDate = value; }
        }
        /// <summary>
        /// Property: File size.
        /// </summary>
        public uint FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }
        /// <summary>
        /// Property: File name.
        /// </summary>
        public string FileName
        {
            get
            {
                // Null is reported as an empty string, so callers can compare or call ToLower
                // without a null check.
                if (fileName != null)
                    return (fileName);
                else
                    return ("");
            }
            set { fileName = value; }
        }
        /// <summary>
        /// Property: File owner.
        /// </summary>
        public string FileOwner
        {
            get
            {
                // Same rule as FileName: null reads back as an empty string.
                if (fileOwner != null)
                    return (fileOwner);
                else
                    return ("");
            }
            set { fileOwner = value; }
        }
        /// <summary>
        /// Property: File group.
        /// </summary>
        public string FileGroup
        {
            get
            {
                // Same rule as FileName: null reads back as an empty string.
                if (fileGroup != null)
                    return (fileGroup);
                else
                    return ("");
            }
            set { fileGroup = value; }
        }
    }
}
