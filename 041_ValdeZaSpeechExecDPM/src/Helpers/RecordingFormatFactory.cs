/*
 * Gives lazy single-instance access to recording-format lookup and forwards each request to a
 * RecordingFormatFactoryHelper obtained from ObjectFactory when the instance is built.
 */
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.Helpers
{
    public class RecordingFormatFactory
    {
        private static RecordingFormatFactory _instance = null;
        private RecordingFormatFactoryHelper _helper;
        private RecordingFormatFactory()
        {
            _helper = ObjectFactory.GetInstance<RecordingFormatFactoryHelper>();
        }

        public static RecordingFormatFactory I {
            get {
                if (_instance == null) {
                    _instance = new RecordingFormatFactory();
                }
                return _instance; 
            }
            // The setter replaces the shared instance so another factory can be substituted.
            // Setting null makes the next read build a fresh one.
            set { _instance = value; }
        }

        public EnumValueCollection GetRecordingFormats(enDpmDeviceType deviceType, bool dssProModeEnabled, bool pcmEnabled, bool isDpmConnected, double firmwareVersion)
        {
            return _helper.GetRecordingFormats(deviceType, dssProModeEnabled, pcmEnabled, isDpmConnected, firmwareVersion);
        }
    }
}
