using System;
using System.Collections.Generic;
using System.Linq;
using SpExec.Functionality.Main;

namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// Class to bind WorkList Client toolber button to global common function
    /// </summary>
    public class FolderToolbarFunctionalityBindings
    {
        /// <summary>
        /// This dictionary is used to hold functionality bindings
        /// </summary>
        public static readonly Dictionary<MainFunctionality, FunctionalityBinding> FunctionalityBindings;

        /// <summary>
        /// Function to check if a given id has a binding or not
        /// </summary>
        /// <param name="functionalityID">Funtionality ID string of the button</param>
        /// <returns>True if there is a binding</returns>
        public static bool HasFunctionalityBinding(string functionalityID)
        {
            Trace.LogEnter("FolderToolbarFunctionalityBindings",
                "HasFunctionalityBinding",
                "{0}", functionalityID);
            // Every binding is compared, so the lookup cost grows with the size of the dictionary;
            // the comparison is ordinal and case-sensitive.
            return FunctionalityBindings.Where(x => x.Value.FunctionalityID == functionalityID).Count() > 0;
        }

        /// <summary>
        /// Function that returns a Functionality enum type for the given id 
        /// </summary>
        /// <param name="functionalityID">Funtionality ID string of the button</param>
        /// <returns>Main functionality type</returns>
        public static MainFunctionality GetFunctionality(string functionalityID)
        {
            Trace.LogEnter("FolderToolbarFunctionalityBindings",
                "GetFunctionality",
                "{0}", functionalityID);
            // First throws InvalidOperationException when no binding matches, so call
            // HasFunctionalityBinding before this. If several bindings share the ID, the one
            // returned depends on the dictionary's enumeration order.
            return FunctionalityBindings.Where(x => x.Value.FunctionalityID == functionalityID).First().Key;
        }
    }
}
