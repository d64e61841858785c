namespace FendaVik
{
    /// <summary>
    /// Application callback target for audio notifications. The abstract members must be
    /// implemented. The device and wake-up word handlers are optional, and their default bodies
    /// ignore the call.
    /// </summary>
    public abstract class INotifySink
    {
        /// <summary>
        /// Method to be implemented to receive audio data.
        /// </summary>
        /// <param name="data">
        /// byte[] 
        /// </param>
        /// <param name="sizeBytes">
        /// Size of data in Bytes
        /// </param>
        /// <param name="sizeMs">
        /// Length of audio time in Milliseconds
        /// </param>
        /// <param name="timeStamp">
        /// Timestamp of audio data
        /// </param>
        public abstract void OnData(byte[] data,int sizeBytes, int sizeMs, long timeStamp);
        /// <summary>
        /// Method to be implemented to indicate the current position 
        /// while reading/writing audio from stream.
        /// </summary>
        /// <param name="position">
        /// Position in Bytes
        /// </param>
        public abstract void OnPosition(int position);
        /// <summary>
        /// Method to be implemented to indicate the total number of 
        /// bytes read/written to/from stream.
        /// </summary>
        /// <param name="length">
        /// Length in Bytes.
        /// </param>
        public abstract void OnLength(int length);
        /// <summary>
        /// Method to the called at regular interval to indicate the 
        /// audio level.
        /// </summary>
        /// <param name="level">
        /// Audio Level
        /// </param>
        public abstract void OnLevel(int level);
        /// <summary>
        /// Method to indicate any error condition.
        /// </summary>
        /// <param name="error">
        /// Error code in RetError.
        /// </param>
        public abstract void OnError(int error);
        /// <summary>
        /// Method to indiate the player state.
        /// </summary>
        public abstract void OnState(State state);
        /// <summary>
        /// Method to indicate the audio quality.
        /// </summary>
        public abstract void OnQuality(Quality quality);
        /// <summary>
        /// Method to indicate the end of current recording.
        /// </summary>
        public abstract void OnEOS();
        /// <summary>
        /// Method to indicate the completion of current playback.
        /// </summary>
        /// <param name="id">
        /// Playback Id value
        /// </param>
        public abstract void OnBlockPlayed(long id);

        /// <summary>
        /// Optional. The default ignores device connection changes.
        /// </summary>
        public virtual void OnDeviceStateChanged(string deviceName, DeviceState state)
        {
        }

        /// <summary>
        /// Optional. The default ignores audio device activity changes.
        /// </summary>
        public virtual void OnAudioDeviceStateChanged(AudioDeviceState state, int deviceID)
        {
        }

        /// <summary>
        /// Optional. The positions give the word's start and end in milliseconds within the audio.
        /// </summary>
        public virtual void OnWakeUpWordDetected(string wakeUpWord, int startPosMs, int endPosMs)
        {
        }
    }
}
