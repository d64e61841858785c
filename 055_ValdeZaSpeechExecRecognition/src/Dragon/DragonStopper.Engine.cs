/*
 * Wires the stopper to the engine's utterance begin and end events and to a registered microphone
 * button's state changes. Each Initialize method has a matching Deinitialize that removes the same
 * handlers and drops the reference. A Deinitialize does nothing once its object is null, so
 * calling it twice is harmless.
 */
using DNSTools;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// The engine's utterance events and the microphone switch that the stopper follows.
    /// </summary>
    public partial class DragonStopper
    {
        private void InitializeEngine(DgnEngineControl engine)
        {
            Trace.LogEnter("DragonStopper", "InitializeEngine");
            // The engine is passed in, not created here, so DeinitilizeEngine only unsubscribes
            // and never unregisters it.
            _engine = engine;
            _engine.UtteranceBegin += _engine_UtteranceBegin;
            _engine.UtteranceEnd += _engine_UtteranceEnd;
        }

        private void DeinitilizeEngine()
        {
            Trace.LogEnter("DragonStopper", "DeinitilizeEngine");
            if (_engine != null)
            {
                _engine.UtteranceBegin -= _engine_UtteranceBegin;
                _engine.UtteranceEnd -= _engine_UtteranceEnd;
                _engine = null;
            }
        }

        private void InitializeMic()
        {
            Trace.LogEnter("DragonStopper", "InitializeMic");
            // The microphone object is created and registered here, so DeinitializeMic also
            // unregisters it.
            _mic = ObjectFactory.GetInstance<DgnMicBtn, DgnMicBtnClass>(false);
            _mic.Register(0);
            _mic.MicStateChanged += _mic_MicStateChanged;
        }

        private void DeinitializeMic()
        {
            Trace.LogEnter("DragonStopper", "DeinitializeMic");
            if (_mic != null)
            {
                _mic.MicStateChanged -= _mic_MicStateChanged;
                _mic.UnRegister();
                _mic = null;
            }
        }
    }
}
