/*
 * Describes variables that may appear in a destination folder path and keeps them in a sorted
 * lookup that ignores letter case. A DestinationPathVariable wraps a base property identifier in
 * percent signs, so Date becomes %Date%. It also carries a format, a description and a basic type.
 * DestinationPathVariableCollection stores each variable under its lowercased wrapped name. A
 * later Add with the same name in any letter case therefore replaces the earlier entry, and arrays
 * and enumeration follow the SortedDictionary key order.
 */
using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables
{
    /// <summary>
    /// This class holds information for destination folder path variable
    /// </summary>
    [Serializable]
    public class DestinationPathVariable
    {
        /// <summary>
        /// Tag placed before and after each variable name; CreateVariableName adds it only on the
        /// sides where it is missing.
        /// </summary>
        public const string PLACE_HOLDER_TAG = "%";

        /// <summary>
        /// Always holds the wrapped form, because the VariableName setter passes the value through
        /// CreateVariableName.
        /// </summary>
        private string _variableName;
        private string _basePropertyIdentifier;
        private string _localizedDescription;

        #region Constructors

        /// <summary>
        /// The setters run in this order and each checks its own input. A null or empty name or
        /// base identifier throws ArgumentNullException. LocalizedDescription is set after
        /// BasePropertyIdentifier, so its fallback for an empty description finds a value.
        /// </summary>
        public DestinationPathVariable(string variableName, string basePropertyIdentifier, string format, string localizedDescription, enBasicTypes type)
        {
            Trace.LogEnter("DestinationPathVariable", "DestinationPathVariable", "{0}, {1}, {2}, {3}", variableName, basePropertyIdentifier, format, localizedDescription);
            this.VariableName = variableName;
            this.BasePropertyIdentifier = basePropertyIdentifier;
            this.Format = format;
            this.LocalizedDescription = localizedDescription;
            this.Type = type;
        }

        /// <summary>
        /// Uses the base identifier as the variable name as well, so an identifier Date gives
        /// VariableName %Date% and BasePropertyIdentifier Date.
        /// </summary>
        public DestinationPathVariable(string basePropertyIdentifier, string format, string localizedDescription, enBasicTypes type)
            : this(basePropertyIdentifier, basePropertyIdentifier, format, localizedDescription, type)
        {
            Trace.LogEnter("DestinationPathVariable", "DestinationPathVariable", "{0}, {1}, {2}", basePropertyIdentifier, format, localizedDescription);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Becomes the name of the variable. Will get placeholder tags.
        /// </summary>
        public string VariableName
        {
            get
            {
                return _variableName;
            }
            private set
            {
                // Rejects null and empty before wrapping; StartsWith would throw
                // NullReferenceException on null, and an empty string would otherwise become %%.
                this.CheckArgumentIsNullOrEmpty(value, "'DestinationPathVariable.VariableName' cannot be null!");
                _variableName = this.CreateVariableName(value);
            }
        }

        /// <summary>
        /// Adds the tag only where it is absent: Date gives %Date%, %Date also gives %Date%, and
        /// %Date% comes back unchanged. A lone % both starts and ends with the tag, so it stays %.
        /// </summary>
        internal string CreateVariableName(string propertyIdentifier)
        {
            Trace.LogEnter("DestinationPathVariable", "CreateVariableName", "{0}", propertyIdentifier);
            string variableName = string.Empty;
            if (!propertyIdentifier.StartsWith(DestinationPathVariable.PLACE_HOLDER_TAG))
            {
                variableName += DestinationPathVariable.PLACE_HOLDER_TAG;
            }

            variableName += propertyIdentifier;

            if (!propertyIdentifier.EndsWith(DestinationPathVariable.PLACE_HOLDER_TAG))
            {
                variableName += DestinationPathVariable.PLACE_HOLDER_TAG;
            }

            return variableName;
        }

        public string BasePropertyIdentifier
        {
            get
            {
                return _basePropertyIdentifier;
            }
            private set
            {
                this.CheckArgumentIsNullOrEmpty(value, "'DestinationPathVariable.BasePropertyIdentifier' cannot be null!");
                // Stored as given, without placeholder tags, unlike VariableName.
                _basePropertyIdentifier = value;
            }
        }

        public string Format { get; set; }

        public string LocalizedDescription
        {
            get { return _localizedDescription; }
            set
            {
                // An empty description falls back to the base identifier. If this ran before
                // BasePropertyIdentifier was set, the fallback would be null.
                _localizedDescription = (string.IsNullOrEmpty(value)) ? BasePropertyIdentifier : value;
            }
        }

        public enBasicTypes Type { get; private set; }

        #endregion

        #region Private methods

        private void CheckArgumentIsNullOrEmpty(string arg, string exMessage)
        {
            Trace.LogEnter("DestinationPathVariable", "CheckArgumentIsNullOrEmpty", "{0}, {1}", arg, exMessage);
            if (string.IsNullOrEmpty(arg))
            {
                throw new ArgumentNullException(exMessage);
            }
        }

        #endregion Private methods
    }

    /// <summary>
    /// This class holds a collection of available destination folder path variables
    /// </summary>
    [Serializable]
    public class DestinationPathVariableCollection : IEnumerable<KeyValuePair<string, DestinationPathVariable>>
    {
        /// <summary>
        /// Keyed by the lowercased wrapped name, such as %date%, which makes lookups ignore letter
        /// case.
        /// </summary>
        private SortedDictionary<string, DestinationPathVariable> _coll = new SortedDictionary<string, DestinationPathVariable>();

        #region Public properties

        public int Count
        {
            get
            {
                return _coll.Count;
            }
        }

        #endregion Public properties

        #region Public methods

        public void Add(DestinationPathVariable newVariable)
        {
            Trace.LogEnter("DestinationPathVariableCollection", "Add");
            if (newVariable == null)
            {
                throw new ArgumentNullException();
            }

            // Indexer assignment rather than Add, so a duplicate name overwrites the stored
            // variable instead of throwing. ToLower uses the current culture.
            _coll[newVariable.VariableName.ToLower()] = newVariable;
        }

        public void Add(List<DestinationPathVariable> newVariables)
        {
            Trace.LogEnter("DestinationPathVariableCollection", "Add");
            if (newVariables == null)
            {
                throw new ArgumentNullException();
            }

            // Each element goes through the single-item Add. A null element throws
            // ArgumentNullException midway, after the earlier elements have already been stored.
            foreach (DestinationPathVariable var in newVariables)
            {
                this.Add(var);
            }
        }

        public DestinationPathVariable GetByVariableName(string variableName)
        {
            Trace.LogEnter("DestinationPathVariableCollection", "GetByVariableName", "{0}", variableName);
            if (variableName == null)
            {
                throw new ArgumentNullException();
            }

            // The caller must pass the wrapped name such as %Date%, since the key is lowercased
            // here but not wrapped. A name that is not stored makes the dictionary indexer throw
            // KeyNotFoundException.
            return _coll[variableName.ToLower()];
        }

        public DestinationPathVariable[] GetVariableArray()
        {
            Trace.LogEnter("DestinationPathVariableCollection", "GetVariableArray");
            // Returns a new array in key order; replacing its elements does not change the
            // collection, though the variable objects are shared.
            DestinationPathVariable[] variables = new DestinationPathVariable[_coll.Count];
            _coll.Values.CopyTo(variables, 0);
            return variables;
        }

        #endregion Public methods

        #region IEnumerable<KeyValuePair<string,DestinationPathVariable>> Members

        /// <summary>
        /// Yields the lowercased keys with their variables in key order.
        /// </summary>
        public IEnumerator<KeyValuePair<string, DestinationPathVariable>> GetEnumerator()
        {
            Trace.LogEnter("DestinationPathVariableCollection", "GetEnumerator");
            return _coll.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _coll.GetEnumerator();
        }

        #endregion
    }
}
