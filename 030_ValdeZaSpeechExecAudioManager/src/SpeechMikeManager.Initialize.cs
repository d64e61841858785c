/*
 * Creates the SpeechMike COM control and subscribes this class to device connection,
 * disconnection, barcode and remote-control status events.
 */
namespace ValdeZa.SpeechExec.AudioManager
{
    public partial class SpeechMikeManager
    {
        /// <summary>
        /// Creates the SpeechMike COM control and attaches the handlers of its events.
        /// </summary>
        private void Initialize()
        {
            Trace.LogEnter("SpeechMikeManager", "Initialize");

            var control = new PIA.SpMikeCtrl.SpeechMikeControlClass();
            // The single control object is stored in two fields: one for calls, and one that is
            // used for the event subscriptions below.
            m_spMikeCtrl = control;
            m_spMikeCtrlEvents = control;

            m_spMikeCtrlEvents.SPMEventDeviceConnected += OnDeviceConnected;
            m_spMikeCtrlEvents.SPMEventDeviceDisconnected += OnDeviceDisconnected;
            m_spMikeCtrlEvents.SPMEventBarcodeScanned += OnBarcodeScanned;
            m_spMikeCtrlEvents.SPMEventRemoteControlStatusChanged += M_spMikeCtrl_SPMEventRemoteControlStatusChanged;
        }
    }
}
