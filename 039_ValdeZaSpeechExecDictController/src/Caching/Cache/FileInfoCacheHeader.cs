/*
 * Holds the per-file freshness data of a cache entry: the sound file's timestamp, an optional
 * transcription timestamp with a flag telling whether one was stored, and a file name. The two
 * internal constructors set the timestamps once, and the read-only properties expose them
 * afterwards. Custom serialization always writes the sound timestamp and the flag, but writes the
 * transcription timestamp only when the flag is true. The deserialization constructor reads the
 * same keys with the same condition, so the two methods must stay in step.
 */
using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.DictController.Caching.Cache
{
    /// <summary>
    /// Saves basic information per sound/transcription 
    /// file pair and provides enough functionality for
    /// query operations.
    /// </summary>
    [Serializable]
    internal class FileInfoCacheHeader : ISerializable
    {

        /// <summary>
        /// The timestamp of the original sound file,
        /// this is used in ensuring that the cache
        /// copy is reused only if the source file was
        /// not changed yet.
        /// </summary>
        private DateTime m_datSoundFileTimeStamp;

        /// <summary>
        /// The timestamp of the original transcription file,
        /// this is used in ensuring that the cache
        /// copy is reused only if the source file was
        /// not changed yet.
        /// </summary>
        private DateTime m_datXMLFileTimeStamp = DateTime.MinValue;

        /// <summary>
        /// Identifies whether the stored timestamp information
        /// belonged to a transcription or an audiodata file.
        /// The current value only indicates whether some
        /// xml timestamp data has been saved in the cache
        /// (and not whether the timestamp was set, as it is
        /// only being set when the objects are saved to the cache).
        /// </summary>
        private bool m_bSavedXMLFileTimeStamp;

        /// <summary>
        /// The file name including path and extension.
        /// </summary>
        private string m_sFileName;

        #region internal interface

        /// <summary>
        /// Constructor which copy the provided timestamp
        /// value to be used when storing the information
        /// about a transcription or an audio file.
        /// Note that the timestamps saved are supposed to
        /// be in the UTC time zone!
        /// </summary>
        /// <param name="datSoundFileTimeStamp"></param>
        internal FileInfoCacheHeader(
                DateTime datSoundFileTimeStamp)
        {
            Trace.LogEnter("FileInfoCacheHeader", 
                "FileInfoCacheHeader",
                "{0}",
                datSoundFileTimeStamp);
            // Only the sound timestamp is set here; the transcription timestamp keeps
            // DateTime.MinValue and the flag stays false, so this header serializes without the
            // "dx" entry.
            m_datSoundFileTimeStamp = datSoundFileTimeStamp;
        }

        /// <summary>
        /// Constructor which copy the provided timestamp values
        /// to be used when storing the information about a
        /// transcription and an audio file. Note that the
        /// timestamps saved are supposed to be in the UTC
        /// time zone!
        /// </summary>
        /// <param name="datSoundFileTimeStamp"></param>
        /// <param name="datXMLFileTimeStamp"></param>
        internal FileInfoCacheHeader(
                DateTime datSoundFileTimeStamp,
                DateTime datXMLFileTimeStamp)
            : this(datSoundFileTimeStamp)
        {
            // This body runs after the one-argument constructor has already stored the sound
            // timestamp and logged its own entry, so a call through this overload produces two
            // entry traces.
            Trace.LogEnter("FileInfoCacheHeader",
                "FileInfoCacheHeader",
                "{0}, {1}",
                datSoundFileTimeStamp,
                datXMLFileTimeStamp);
            m_datXMLFileTimeStamp = datXMLFileTimeStamp;
            // Setting the flag is what makes GetObjectData write the transcription timestamp;
            // without it the value given here would be lost on the next save and load.
            m_bSavedXMLFileTimeStamp = true;
        }

        #endregion // internal interface

        #region deserialization

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">The serializationInfo object 
        /// containing the deserialization tokens</param>
        /// <param name="context">Unused, currently</param>
        protected FileInfoCacheHeader(
            SerializationInfo info,
            StreamingContext context)
        {
            Trace.LogEnter("FileInfoCacheHeader", "FileInfoCacheHeader");

            // The keys must match those written by GetObjectData. SerializationInfo throws a
            // SerializationException when a requested key is absent, so renaming a token makes
            // existing cache files unreadable.
            m_datSoundFileTimeStamp = info.GetDateTime(
                    SND_TIMESTAMP_SERTOKEN);
            m_bSavedXMLFileTimeStamp = info.GetBoolean(
                    SAVED_XML_TIMESTAMP_SERTOKEN);
            // The transcription timestamp is read only when the flag says it was written,
            // mirroring GetObjectData; otherwise it keeps its initializer value DateTime.MinValue.
            // FileName is not among the stored keys, so after deserialization it is null until it
            // is set.
            if (m_bSavedXMLFileTimeStamp)
            {
                m_datXMLFileTimeStamp = info.GetDateTime(
                    XML_TIMESTAMP_SERTOKEN);
            }
        }

        #endregion // deserialization

        #region public interface

        /// <summary>
        /// Read-only access to the sound file's timestamp.
        /// </summary>
        internal DateTime SoundFileTimeStamp
        {
            get
            {
                return m_datSoundFileTimeStamp;
            }
        } // public DateTime SoundFileTimeStamp {get}


        /// <summary>
        /// Read-only access to the transcription file's timestamp.
        /// </summary>
        internal DateTime XMLFileTimeStamp
        {
            get
            {
                if (!SavedXMLFileTimeStamp)
                {
                    new MemberAccessException(
                        "XMLFileTimeStamp value has not been set!");
                }

                // When no transcription timestamp was stored this returns DateTime.MinValue, so
                // callers need to check SavedXMLFileTimeStamp to tell a real value from the
                // default.
                return m_datXMLFileTimeStamp;
            }
        } // public DateTime XMLFileTimeStamp


        /// <summary>
        /// Read-only flag for whether the xml timestamp has been
        /// stored (=true) or not (=false).
        /// </summary>
        internal bool SavedXMLFileTimeStamp
        {
            get
            {
                return m_bSavedXMLFileTimeStamp;
            }
        } // public bool SavedXMLFileTimeStamp {get}


        /// <summary>
        /// Read/write access to the filename, including path
        /// and extension.
        /// </summary>
        internal string FileName
        {
            get
            {
                return m_sFileName;
            }
            set
            {
                // The name is stored as given and kept only in memory, because GetObjectData does
                // not write it.
                m_sFileName = value;
            }
        } // public string FileName {get, set}

        #endregion public interface

        #region ISerializable	Members

        /// <summary>
        /// Adds the header information for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            Trace.LogEnter("FileInfoCacheHeader", "GetObjectData");

            // The flag is always written, even when false, because the deserialization constructor
            // reads it unconditionally to decide whether the "dx" key exists.
            info.AddValue(SND_TIMESTAMP_SERTOKEN, m_datSoundFileTimeStamp);
            info.AddValue(SAVED_XML_TIMESTAMP_SERTOKEN, 
                    m_bSavedXMLFileTimeStamp);
            if (m_bSavedXMLFileTimeStamp)
            {
                info.AddValue(XML_TIMESTAMP_SERTOKEN, m_datXMLFileTimeStamp);
            }
        } // public virtual void GetObjectData

        #endregion // ISerializable	Members

        #region private section

        /// <summary>
        /// String token uses during serialization/deserialization
        /// for the audio file's timestamp, as a date.
        /// </summary>
        private const string SND_TIMESTAMP_SERTOKEN = "ds";

        /// <summary>
        /// String token uses during serialization/deserialization
        /// for the transcription file's timestamp, as a date.
        /// </summary>
        private const string XML_TIMESTAMP_SERTOKEN = "dx";

        /// <summary>
        /// String token uses during serialization/deserialization
        /// for whether the transcription file's timestamp has been
        /// set (=true), as a boolean.
        /// </summary>
        private const string SAVED_XML_TIMESTAMP_SERTOKEN = "xs";

        #endregion // private section
    } // internal class FileInfoCacheHeader
} // namespace ValdeZa.SpeechExec.DictController.Caching.Cache
