using System;

namespace SpExec.Functionality.Main
{
    /// <summary>Binds a toolbar function to the application's functionality ID and to what a click on its tool runs.</summary>
    public class FunctionalityBinding
    {
        public FunctionalityBinding(string functionalityID, Action handler)
        {
            FunctionalityID = functionalityID;
            Handler = handler;
        }

        /// <summary>The ID under which the application knows the function (its menu item's key).</summary>
        public string FunctionalityID { get; }

        public Action Handler { get; }
    }
}
