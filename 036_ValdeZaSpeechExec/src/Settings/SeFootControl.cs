/*
 * Wraps the foot control values held by a DeviceSettings object. The constructor rejects a null
 * object and logs the current hands-free mode and COM port. Each setter stores the value, calls
 * AutoSave on the shared object, and then logs the stored value read back from it.
 */
using System;

using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Settings
{
    internal class SeFootControl
    {
        private DeviceSettings m_sStorage = null;

        public SeFootControl(DeviceSettings audioSettings)
        {
            Trace.LogEnter("SeFootControl", "SeFootControl");
            if (audioSettings == null)
                throw new ExArgumentNull("SeFootControl: audioSettings param=null");

            // The DeviceSettings object is kept, not copied, so changes made through it elsewhere
            // are visible here.
            m_sStorage = audioSettings;
            Trace.Log(@"FootC_HandsFreeMode = " + m_sStorage.FootC_HandsFreeMode);
            Trace.Log(@"FootC_COMPort = " + m_sStorage.FootC_COMPort);
        }

        public bool HandsFreeMode
        {
            get { return m_sStorage.FootC_HandsFreeMode; }
            set
            {
                m_sStorage.FootC_HandsFreeMode = value;
                // Saving on every assignment persists each change right away, with no separate
                // save step.
                m_sStorage.AutoSave();
                Trace.Log(@"set HandsFreeMode " + m_sStorage.FootC_HandsFreeMode);
            }
        }

        // Pedal COM Port
        public Int32 COMPort
        {
            get { return m_sStorage.FootC_COMPort; }
            set
            {
                // The port number is stored as given, with no range check here.
                m_sStorage.FootC_COMPort = value;
                m_sStorage.AutoSave();
                Trace.Log(@"set COMPort " + m_sStorage.FootC_COMPort);
            }
        }
    }
}
