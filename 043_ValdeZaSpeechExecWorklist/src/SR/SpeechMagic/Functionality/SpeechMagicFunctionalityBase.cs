using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.GroupSettings;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using System;
using ValdeZa.SpeechExec.SR;
using System.Linq;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality
{
    /// <summary>
    /// Base class for all the Speech Magic specific functionality.
    /// It gets the server names from group settings.
    /// </summary>
    /// <typeparam name="T">The Speech Magic args that send to the functionality class.</typeparam>
    internal abstract class SpeechMagicFunctionalityBase<T> : ISpeechMagicFunctionality where T : SpeechMagicArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpeechMagicFunctionalityBase{T}"/> class.
        /// </summary>
        public SpeechMagicFunctionalityBase()
        {
            // The functionality type is fixed per subclass by its args type, so it is read once
            // here and never changes afterwards.
            this.FunctionalityType = SpeechMagicArgs.GetImplementedFuntionality(typeof(T));
        }

        /// <summary>
        /// Gets the Type of Functionality
        /// </summary>
        public FunctionalityType FunctionalityType { get; private set; }

        /// <summary>
        /// Executes the functionality with supplied args
        /// </summary>
        /// <param name="args">The args that use the functionality for processing</param>
        public abstract void Execute(T args);

        /// <summary>
        /// Callers holding the interface run the same functionality with its own args type.
        /// </summary>
        void ISpeechMagicFunctionality.Execute(SpeechMagicArgs args)
        {
            this.Execute((T)args);
        }


        /// <summary>
        /// Explicit interface implementation so callers holding the interface see the same value as
        /// the public property.
        /// </summary>
        FunctionalityType ISpeechMagicFunctionality.FunctionalityType
        {
            get
            {
                return this.FunctionalityType;
            }
        }

        /// <summary>
        /// Gets the remote server names from group settings.
        /// Can be used for all functionality of the class
        /// </summary>
        /// <returns>Remote server names from group settings otherwise empty array</returns>
        internal virtual string[] GetRemoteSMAPIServers()
        {
            // Virtual so a subclass can supply servers from elsewhere; this one reads them from
            // group settings on every call, with no caching.
            Trace.LogEnter("SpeechMagicFunctionalityBase", "GetRemoteSMAPIServers");

            return GroupSettingsManager.I.GetSpeechMagicRemoteAPIServers();
        }

        /// <summary>
        /// Gets the Data synchronization server names from group settings.
        /// Can be used for all functionality of the class
        /// </summary>
        /// <returns>Data synchronization server names from group settings otherwise empty array</returns>
        internal virtual string[] GetDataSyncServers()
        {
            // Data synchronization servers are a separate list from the remote API servers and are
            // read from group settings on each call.
            Trace.LogEnter("SpeechMagicFunctionalityBase", "GetDataSyncServers");

            return GroupSettingsManager.I.GetSpeechMagicDataSynchronizationServers();
        }

    }
}
