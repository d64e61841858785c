using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.DictController.FileTypes
{
    /// <summary>
    /// class DRAFile.
    /// <para>Represents a "Dictation Recognition Audio File" (.dra-file), which contains uncompressed (PCM) audio data and complete dictation properties as XML data.</para>
    /// </summary>
    /// <inheritdoc />
    internal class DRAFile : SoundFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DRAFile" /> class.
        /// </summary>
        /// <inheritdoc />
        public DRAFile()
            : this(false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DRAFile" /> class.
        /// </summary>
        /// <param name="bIsSpeechExecEncrypted">if set to <c>true</c> [b is speech exec encrypted].</param>
        public DRAFile(bool bIsSpeechExecEncrypted)
            : this(bIsSpeechExecEncrypted, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DRAFile"/> class.
        /// </summary>
        /// <param name="bIsSpeechExecEncrypted">if set to <c>true</c> [b is speech exec encrypted].</param>
        /// <param name="bIsSpeechExecEncryptionDetermined">if set to <c>true</c> [b is speech exec encryption determined].</param>
        private DRAFile(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined)
            : base(bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
        {
			// Both public constructors end here; the parameterless one leaves encryption
			// undetermined, the other marks it determined.
			Trace.LogEnter("DRAFile", "DRAFile", "{0}, {1}",  bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);
        }

        /// <summary>
        /// <para>Gets a boolean value, that indicates, whether the <see cref="SoundFile">file</see> is a recognized DictationProperties carrier (e.g. DPAT-compatible sound file or TEF1-file).</para>
        /// <para>use this function to determine whether the <see cref="SoundFile.DictationProperties">.DictationProperties</see>-property can be read.</para>
        /// </summary>
        /// <value>
        ///   <c>true</c> if [contains dictation properties]; otherwise, <c>false</c>.
        /// </value>
        public override bool ContainsDictationProperties
        {
            get
            {
                // Always true, so callers may read DictationProperties; its values are filled by
                // ReadDictationProperties below.
                return true;
            }
        }

        /// <summary>
        /// <para>Gets a boolean value, that indicates, whether the <see cref="SoundFile">file</see> looks like a DPM2-file or not.</para>
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dpm2 file; otherwise, <c>false</c>.
        /// </value>
        /// <inheritdoc />
        public override bool IsDPM2File
        {
            // Fixed false, so this type is never handled as a DPM2 or, below, an Olympus file.
            get { return false; }
        }

        /// <summary>
        /// <para>Gets a boolean value, that indicates, whether the <see cref="SoundFile">file</see> looks like an Olympus-file or not.</para>
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is olympus file; otherwise, <c>false</c>.
        /// </value>
        /// <inheritdoc />
        public override bool IsOlympusFile
        {
            get { return false; }
        }

        /// <summary>
        /// <para>Reads the dictation properties of this file.</para>
        /// </summary>
        /// <inheritdoc />
        internal override void ReadDictationProperties()
        {
            Trace.LogEnter("DRAFile", "ReadDictationProperties");
            
            // Cleared first so the properties are not reported as initialized while old values are
            // being reset and replaced.
            m_bDictationPropertiesInitialized = false;
            // Reset before filling so nothing from an earlier read survives; afterwards only the
            // start and end times are set.
            resetDictationProperties();
            // Start and end come from the file's own timestamps. Example: created at 09:00 and
            // last written at 09:05 gives a dictation from 09:00 to 09:05.
            m_DictationProperties.DictationStartDateTime = FileProperties.CreationTime;
            m_DictationProperties.DictationEndDateTime = FileProperties.LastWriteTime;
            
            // Set only after both times are assigned, so a reader never sees half-filled
            // properties as initialized.
            m_bDictationPropertiesInitialized = true;
        }
    }
}
