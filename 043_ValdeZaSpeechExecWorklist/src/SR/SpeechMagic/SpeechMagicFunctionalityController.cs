using System;
using System.Collections.Generic;
using System.Reflection;

using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Session;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.LocalCache;
using SpeechExec.Recognition.SpeechMagic.Remote;

namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic
{
    /// <summary>
    /// Provides access to all SpeechMagic actions for Worklist.
    /// </summary>
    public class SpeechMagicFunctionalityController
    {
        #region Members

        /// <summary>
        /// Holds one functionality per FunctionalityType, keyed by the type each instance reports.
        /// </summary>
        private Dictionary<FunctionalityType, ISpeechMagicFunctionality> _functionalityMappings;

        #endregion

        #region Constructor
        static SpeechMagicFunctionalityController()
        {
            CreateNewController();
        }

        /// <summary>
        /// Returns the singleton instance of this object.
        /// </summary>
        public static SpeechMagicFunctionalityController I { get; private set; }

        internal static void CreateNewController()
        {
            Trace.LogEnter(nameof(SpeechMagicFunctionalityController), nameof(CreateNewController));

            // An instance registered in ObjectFactory takes precedence. Otherwise a new one is
            // built, which triggers the assembly scan.
            if (ObjectFactory.ContainsInstance<SpeechMagicFunctionalityController>())
            {
                I = ObjectFactory.GetInstance<SpeechMagicFunctionalityController>();
            }
            else
            {
                I = new SpeechMagicFunctionalityController();
            }
        }

        internal SpeechMagicFunctionalityController()
        {
            Trace.LogEnter(nameof(SpeechMagicFunctionalityController), nameof(SpeechMagicFunctionalityController));

            _functionalityMappings = new Dictionary<FunctionalityType, ISpeechMagicFunctionality>();
            // Virtual call made from the constructor, so an override runs before any derived
            // constructor body.
            Initialize();
        }

        protected virtual void Initialize()
        {
            Trace.LogEnter(nameof(SpeechMagicFunctionalityController), nameof(Initialize));

            // Every concrete class implementing ISpeechMagicFunctionality in the assembly that
            // defines the interface is instantiated once.
            var target = Assembly.GetAssembly(typeof(ISpeechMagicFunctionality));
            Type[] functionalities;
            try
            {
                functionalities = target.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Under Mono a type whose field is a WPF host (the main window) can't load once tried; the rest can.
                functionalities = Array.FindAll(ex.Types, t => t != null);
            }
            foreach (var type in functionalities)
            {
                if (type.IsClass && !type.IsAbstract && Array.IndexOf(type.GetInterfaces(), typeof(ISpeechMagicFunctionality)) >= 0)
                {
                    // Each type needs a public parameterless constructor. Two types reporting the
                    // same FunctionalityType make Add throw, which aborts construction.
                    var functionality = Activator.CreateInstance(type) as ISpeechMagicFunctionality;
                    _functionalityMappings.Add(functionality.FunctionalityType, functionality);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This check the group setting if SpeechMagic is used.
        /// </summary>
        /// <returns>True if SpeechMagic is used, otherwise false.</returns>
        public bool CheckIfServerDefined()
        {
            Trace.LogEnter(nameof(SpeechMagicFunctionalityController), nameof(CheckIfServerDefined));

            // Reflects only the group setting; no server is contacted.
            if (!GroupSettingsManager.I.CanExecuteSpeechMagicServerActions())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if a functionality is registered for the given type.
        /// </summary>
        /// <param name="funcType">The funcType, which has to be checked.</param>
        /// <returns>True if a functionality is registered for the given type, otherwise false.</returns> 
        public bool CanExecuteFunctionality(FunctionalityType funcType)
        {
            Trace.LogEnter(nameof(SpeechMagicFunctionalityController), nameof(CanExecuteFunctionality), "funcType = {0}", funcType);

            ISpeechMagicFunctionality speechMagicFunctionality;
            // Checks registration only, not whether a server is reachable.
            return _functionalityMappings.TryGetValue(funcType, out speechMagicFunctionality);
        }

        /// <summary>
        /// This method executes a given SpeechMagic functionality.
        /// </summary>
        /// <param name="args">The arguments, with which the functionality should be executed.</param>
        public virtual void ExecuteFunctionality(SpeechMagicArgs args)
        {
            Trace.LogEnter(nameof(SpeechMagicFunctionalityController), nameof(ExecuteFunctionality), "args.FunctionalityType = {0}", args.FunctionalityType);

            ISpeechMagicFunctionality speechMagicFunctionality;
            // An unregistered type is ignored without error, and the args are left unchanged.
            if (_functionalityMappings.TryGetValue(args.FunctionalityType, out speechMagicFunctionality))
            {
                speechMagicFunctionality.Execute(args);
            }
        }

        #endregion
    }
}
