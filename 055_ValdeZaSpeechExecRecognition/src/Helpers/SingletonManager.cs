/*
 * Holds one shared instance each of the Dragon wrapper, profile manager, environment and profile
 * export manager in static fields, and creates each lazily on the first read of its property.
 * Setters replace a stored instance. ResetManagers and ClearDragonWrapper null the fields, so the
 * next read builds a fresh object. Of the four, only the environment runs an extra step when
 * created: it loads the Dragon information right away.
 */
namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// Provider for singleton object instances.
    /// </summary>
    public static class SingletonManager
    {
        #region Fields

        private static ValdeZa.SpeechExec.Recognition.Dragon.DragonWrapper _DragonWrapper;
        private static ValdeZa.SpeechExec.Recognition.Dragon.DragonProfileManager _DragonProfileManager;
        private static ValdeZa.SpeechExec.Recognition.Dragon.DragonEnvironment _DragonEnvironment;
        private static DragonProfileExportManager _DragonProfileExportManager;

        #endregion

        #region Public static methods

        /// <summary>
        /// Sets all singeltons to null
        /// </summary>
        public static void ResetManagers()
        {
            // After this call every lazy property builds a new instance on its next read.
            // DragonProfileManagerGetter returns null until DragonProfileManager is read again.
            Trace.LogEnter("SingletonManager", "ResetManagers");
            _DragonProfileManager = null;
            _DragonWrapper = null;
            _DragonEnvironment = null;
            _DragonProfileExportManager = null;
        }

        /// <summary>
        /// Clears the DragonWrapper.
        /// </summary>
        public static void ClearDragonWrapper()
        {
            // Only the wrapper is dropped; the other three cached instances stay in place.
            Trace.LogEnter("SingletonManager", "ClearDragonWrapper");
            _DragonWrapper = null;
        }
        #endregion

        #region Public static properties

        /// <summary>
        /// Gets or sets DragonProfileExportManager
        /// </summary>
        public static DragonProfileExportManager DragonProfileExportManager
        {
            get
            {
                if (_DragonProfileExportManager == null)
                {
                    _DragonProfileExportManager = new DragonProfileExportManager();
                }
                return _DragonProfileExportManager;
            }
            set
            {
                // Assigning null makes the next read create a new export manager.
                _DragonProfileExportManager = value;
            }
        }

        /// <summary>
        /// Gets singleton DragonWrapper instance
        /// </summary>
        public static ValdeZa.SpeechExec.Recognition.Dragon.DragonWrapper DragonWrapper
        {
            get
            {
                if (_DragonWrapper == null)
                {
                    _DragonWrapper = new ValdeZa.SpeechExec.Recognition.Dragon.DragonWrapper();
                }
                return _DragonWrapper;
            }
            set
            {
                _DragonWrapper = value;
            }
        }

        /// <summary>
        /// Returns the cached profile manager without creating one. It yields null before the first
        /// DragonProfileManager read or after a reset.
        /// </summary>
        public static ValdeZa.SpeechExec.Recognition.Dragon.DragonProfileManager DragonProfileManagerGetter
        {
            get
            {
                return _DragonProfileManager;
            }
        }
        /// <summary>
        /// Gets singleton DragonProfileManager instance
        /// </summary>
        public static ValdeZa.SpeechExec.Recognition.Dragon.DragonProfileManager DragonProfileManager
        {
            get
            {
                if (_DragonProfileManager == null)
                {
                    _DragonProfileManager = new ValdeZa.SpeechExec.Recognition.Dragon.DragonProfileManager();
                }
                return _DragonProfileManager;
            }
            set
            {
                _DragonProfileManager = value;
            }
        }

        /// <summary>
        /// Gets singleton DragonEnvironment instance
        /// </summary>
        public static ValdeZa.SpeechExec.Recognition.Dragon.DragonEnvironment DragonEnvironment
        {
            get
            {
                if (_DragonEnvironment == null)
                {
                    _DragonEnvironment = new ValdeZa.SpeechExec.Recognition.Dragon.DragonEnvironment();
                    // Dragon information is loaded once, right after construction. An environment
                    // assigned through the setter is stored as given, without this call.
                    _DragonEnvironment.GetDragonInformation();
                }
                return _DragonEnvironment;
            }
            set
            {
                _DragonEnvironment = value;
            }
        }
        #endregion
    }
}
