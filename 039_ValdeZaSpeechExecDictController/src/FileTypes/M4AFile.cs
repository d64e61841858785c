namespace ValdeZa.SpeechExec.DictController.FileTypes
{
    /// <summary>
    /// class M4AFile
    /// <para>Represents a "Mp4 Audio File" (.m4a).</para>
    /// <para>Implements the <see cref="ValdeZa.SpeechExec.DictController.FileTypes.SoundFile" />.</para>
    /// </summary>
    /// <seealso cref="ValdeZa.SpeechExec.DictController.FileTypes.SoundFile" />
    /// <inheritdoc />
    internal class M4AFile : SoundFile
    {
        /// <summary>
        /// The m peg4 audio format name
        /// </summary>
        private const string MpegAudioFormatName = "MPEG-4 Audio";

        /// <summary>
        /// Initializes a new instance of the <see cref="M4AFile" /> class.
        /// </summary>
        /// <inheritdoc />
        public M4AFile()
            : this(false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="M4AFile" /> class.
        /// </summary>
        /// <param name="bIsSpeechExecEncrypted">if set to <c>true</c> [b is speech exec encrypted].</param>
        public M4AFile(bool bIsSpeechExecEncrypted)
            : this(bIsSpeechExecEncrypted, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="M4AFile"/> class.
        /// </summary>
        /// <param name="bIsSpeechExecEncrypted">if set to <c>true</c> [b is speech exec encrypted].</param>
        /// <param name="bIsSpeechExecEncryptionDetermined">if set to <c>true</c> [b is speech exec encryption determined].</param>
        private M4AFile(bool bIsSpeechExecEncrypted, bool bIsSpeechExecEncryptionDetermined)
            : base(bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined)
        {
			// Both public constructors end here. The parameterless one passes false for both
			// flags, so encryption is left undetermined; the one-argument one marks the caller's
			// encryption flag as already determined.
			Trace.LogEnter("M4AFile", "M4AFile", "{0}, {1}",  bIsSpeechExecEncrypted, bIsSpeechExecEncryptionDetermined);
        }

        /// <summary>
        /// <para>Gets a boolean value, that indicates, whether the <see cref="ValdeZa.SpeechExec.DictController.FileTypes.SoundFile">file</see> is a recognized DictationProperties carrier (e.g. DPAT-compatible sound file or TEF1-file).</para>
        /// <para>use this function to determine whether the <see cref="ValdeZa.SpeechExec.DictController.FileTypes.SoundFile.DictationProperties">.DictationProperties</see>-property can be read.</para>
        /// </summary>
        /// <value>
        ///   <c>true</c> if [contains dictation properties]; otherwise, <c>false</c>.
        /// </value>
        public override bool ContainsDictationProperties
        {
            get
            {
				// Always true for this type, so callers treat the DictationProperties property as
				// readable without the file contents being checked first.
				return true;
            }
        }

        /// <summary>
        /// <para>Gets a boolean value, that indicates, whether the <see cref="ValdeZa.SpeechExec.DictController.FileTypes.SoundFile">file</see> looks like a DPM2-file or not.</para>
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dpm2 file; otherwise, <c>false</c>.
        /// </value>
        /// <inheritdoc />
        public override bool IsDPM2File
        {
            // Fixed false, whatever the file holds, so this type is never handled as a DPM2 file.
            get { return false; }
        }

        /// <summary>
        /// <para>Gets a boolean value, that indicates, whether the <see cref="ValdeZa.SpeechExec.DictController.FileTypes.SoundFile">file</see> looks like an Olympus-file or not.</para>
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is olympus file; otherwise, <c>false</c>.
        /// </value>
        /// <inheritdoc />
        public override bool IsOlympusFile
        {
            // Fixed false, so this type is never handled as an Olympus file.
            get { return false; }
        }

        /// <summary>
        /// <para>Reads the dictation properties of this file.</para>
        /// </summary>
        /// <inheritdoc />
        internal override void ReadDictationProperties()
        {
            Trace.LogEnter("M4AFile", "ReadDictationProperties");
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        /// <inheritdoc />
        public override void ReadAudioProperties()
        {
            Trace.LogEnter("M4AFile", "ReadAudioProperties");
            // Only the format name is set here; no other audio property is read from the file, so
            // this call cannot fail on the file's contents.
            m_AudioProperties.FormatName = MpegAudioFormatName;
            // Valid and the initialized flag are set after the name, so the properties are
            // reported ready only once FormatName holds its value.
            m_AudioProperties.Valid = true;
            m_bAudioPropertiesInitialized = true;
        }
    }
}
