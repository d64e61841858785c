/*
 * Wraps the SpeechMike options held by a DeviceSettings object. The constructor rejects a null
 * object and logs two of the three flags. Each property reads straight from the shared object.
 * Each setter writes the flag, calls AutoSave, and logs the stored value, so every change is
 * persisted at the moment it is assigned.
 */
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Settings
{
    internal class SeSpeechMike
    {
        private DeviceSettings m_sStorage = null;

        public SeSpeechMike(DeviceSettings audioSettings)
        {
            Trace.LogEnter("SeSpeechMike", "SeSpeechMike");
            if (audioSettings == null)
                throw new ExArgumentNull("SeSpeechMike: audioSettings param=null");

            // The same DeviceSettings object may also be shared with the foot control wrapper, and
            // each AutoSave there saves it too.
            m_sStorage = audioSettings;
            Trace.Log(@"EnableCMDForSpokenInstruction = " + m_sStorage.SpeechM_EnableCMDForSpokenInstruction);
            Trace.Log(@"EOLDoubleClick = " + m_sStorage.SpeechM_EOLDoubleClick);
        }

        public bool EnableCMDForSpokenInstruction
        {
            get { return m_sStorage.SpeechM_EnableCMDForSpokenInstruction; }
            set
            {
                m_sStorage.SpeechM_EnableCMDForSpokenInstruction = value;
                // The value is saved before it is logged, so the log shows the value read back
                // after saving.
                m_sStorage.AutoSave();
                Trace.Log(@"set EnableCMDForSpokenInstruction " + m_sStorage.SpeechM_EnableCMDForSpokenInstruction);
            }
        }

        public bool EOLDoubleClick
        {
            get { return m_sStorage.SpeechM_EOLDoubleClick; }
            set
            {
                m_sStorage.SpeechM_EOLDoubleClick = value;
                m_sStorage.AutoSave();
                Trace.Log(@"set EOLDoubleClick " + m_sStorage.SpeechM_EOLDoubleClick);
            }
        }
		
        /// <summary>
        /// This flag is not logged by the constructor, unlike the other two.
        /// </summary>
        public bool Premium_AutoStopAfterPutOnDesk
		{
			get { return m_sStorage.SpeechM_PremiumAutoStopAfterPutOnDesk; }
			set
			{
				m_sStorage.SpeechM_PremiumAutoStopAfterPutOnDesk = value;
				// The same set-then-save order applies here as in the other two setters.
				m_sStorage.AutoSave();
				Trace.Log(@"set Premium_AutoStopAfterPutOnDesk " + m_sStorage.SpeechM_PremiumAutoStopAfterPutOnDesk);
			}
		}
    }
}
