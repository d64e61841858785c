/*
 * Bundles one header and one body into the single object stored per file in the directory cache.
 * Each constructor builds a new header from the given timestamps and a body from its parameterless
 * constructor, so neither part is null after normal construction. Serialization stores the two
 * parts under the keys "h" and "b", and each part then writes itself through its own serialization
 * code. The deserialization constructor reads them back under the same keys.
 */
using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.DictController.Caching.Cache
{
    /// <summary>
    /// Item class supposed to hold the file information
    /// caching data as one object.
    /// </summary>
    [Serializable]
    internal class FileInfoCacheItem : ISerializable
    {
        internal FileInfoCacheItem(DateTime datSoundFileTimeStamp)
        {
            Trace.LogEnter( "FileInfoCacheItem",
                            "FileInfoCacheItem",
                            "{0}",
                            datSoundFileTimeStamp);
            // Without a transcription timestamp the header's flag stays false, so this item
            // records only the sound file's time.
            m_header = new FileInfoCacheHeader(datSoundFileTimeStamp);
            m_body = new FileInfoCacheBody();
        }

        internal FileInfoCacheItem(
            DateTime datSoundFileTimeStamp,
            DateTime datXmlFileTimeStamp)
        {
            Trace.LogEnter( "FileInfoCacheItem",
                            "FileInfoCacheItem",
                            "{0}, {1}",
                            datSoundFileTimeStamp,
                            datXmlFileTimeStamp);
            // Both timestamps go to the two-argument header constructor, which also sets the flag
            // so the transcription time survives a save and load.
            m_header = new FileInfoCacheHeader(
                    datSoundFileTimeStamp,
                    datXmlFileTimeStamp);
            m_body = new FileInfoCacheBody();
        }

        #region deserialization

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">The serializationInfo object 
        /// containing the deserialization tokens</param>
        /// <param name="context">Unused, currently</param>
        protected FileInfoCacheItem(SerializationInfo info,
            StreamingContext context)
        {
            Trace.LogEnter("FileInfoCacheItem", "FileInfoCacheItem");
            // The keys "h" and "b" must match GetObjectData, and a missing key makes GetValue
            // throw. The as casts leave Header or Body null only when null was stored.
            m_header = info.GetValue("h", 
                    typeof(FileInfoCacheHeader)) as FileInfoCacheHeader;
            m_body = info.GetValue("b", 
                    typeof(FileInfoCacheBody)) as FileInfoCacheBody;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Read-only access to the header.
        /// </summary>
        internal FileInfoCacheHeader Header
        {
            get
            {
                return m_header;
            }
        } // public FileInfoCacheHeader Header

        /// <summary>
        /// Read-only access to the body.
        /// </summary>
        internal FileInfoCacheBody Body
        {
            get
            {
                return m_body;
            }
        } // public FileInfoCacheBody Body

        #endregion

        #region ISerializable implementation

        /// <summary>
        /// Adds the header and body information for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(
            SerializationInfo info, 
            StreamingContext context)
        {
            Trace.LogEnter("FileInfoCacheItem", "GetObjectData");
            // Adding the header object here makes the formatter call the header's own
            // GetObjectData, so its timestamps end up nested under this key.
            info.AddValue("h", m_header);
            info.AddValue("b", m_body);
        } // public void GetObjectData

        #endregion

        private FileInfoCacheHeader m_header;
        private FileInfoCacheBody m_body;
    } // internal class FileInfoCacheItem
} // namespace ValdeZa.SpeechExec.DictController.Caching.Cache
