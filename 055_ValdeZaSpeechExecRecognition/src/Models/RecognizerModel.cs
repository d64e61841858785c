using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;
using RecognitionState = SpeechExec.Recognition.Common.Enums.RecognitionState;

namespace ValdeZa.SpeechExec.Recognition.Models
{
    /// <summary>
    /// Base of the recognizer models: the recognition state with its change event, and the initialization
    /// that the models add their engine event handlers in.
    /// </summary>
    public abstract class RecognizerModel
    {
        private RecognitionState _recognitionState = RecognitionState.None;

        public event RecognitionStateChanged StateChanged;

        public bool IsInitialized { get; private set; }

        public virtual RecognitionState RecognitionState
        {
            get { return _recognitionState; }
            set
            {
                if (_recognitionState != value)
                {
                    _recognitionState = value;
                    OnRecognitionStateChanged();
                }
            }
        }

        public virtual void Initialize()
        {
            Trace.LogEnter("RecognizerModel", "Initialize");
            if (!IsInitialized)
            {
                SpecialInitialize();
                IsInitialized = true;
            }
        }

        internal abstract void SpecialInitialize();

        public virtual void Deinitialize()
        {
            Trace.LogEnter("RecognizerModel", "Deinitialize");
            IsInitialized = false;
            _recognitionState = RecognitionState.None;
        }

        protected void OnRecognitionStateChanged()
        {
            StateChanged?.Invoke();
        }

        protected void CheckInitialized()
        {
            if (!IsInitialized)
            {
                throw new DragonNotInitializedException("The recognizer model is not initialized.", RecognitionErrorStrings.DRAGON_NOT_INITIALIZED);
            }
        }

        /// <summary>
        /// Opens the Dragon user profile of the settings when another one is open.
        /// </summary>
        protected void CheckUserSettings()
        {
            SingletonManager.DragonWrapper.CheckDragonProfileChanged();
        }
    }
}
