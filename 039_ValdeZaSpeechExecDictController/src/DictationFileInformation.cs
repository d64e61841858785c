/*
 * Wraps an SFileProperties value and exposes its attributes, three timestamps and byte length as
 * read-only properties. Instances can only be created inside this assembly, through the internal
 * constructor.
 */
namespace ValdeZa.SpeechExec.DictController {
    using System;
    using System.IO;

    internal class DictationFileInformation : IDictationFileInformation {
        /// <summary>
        /// Assigned only in the constructor; no code here reassigns it or queries the file system
        /// again.
        /// </summary>
        private SFileProperties m_FileProperties;

        internal DictationFileInformation(SFileProperties fileProps) {
            m_FileProperties = fileProps;
        }

        public FileAttributes Attributes {
            get {
                return m_FileProperties.Attributes;
            }
        }

        public DateTime CreationTime {
            get {
                return m_FileProperties.CreationTime;
            }
        }

        public DateTime LastAccessTime {
            get {
                return m_FileProperties.LastAccessTime;
            }
        }

        public DateTime LastWriteTime {
            get {
                return m_FileProperties.LastWriteTime;
            }
        }

        public Int64 Length {
            get {
                return m_FileProperties.Length;
            }
        }
    }
}
