namespace ValdeZa.SpeechExec.UICommon.UIHelper.Relations
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Abstract class that implements basic functionality for any further relationship inheritans.
    /// </summary>
    internal abstract class Relationship
    {
        /// <summary>
        /// Holds current watch type for relationship.
        /// </summary>
        protected WatchType _watchType;

        /// <summary>
        /// Holds the source controls for the relationship.
        /// </summary>
        protected Control[] _sourceControls;
        /// <summary>
        /// Destination controls for the relationship.
        /// </summary>
        protected Control[] _destControls;
        /// <summary>
        /// <see cref="LogicalOperators"/> to evaluate the source controls by.
        /// </summary>
        protected LogicalOperators _sourceOperator;
        /// <summary>
        /// Deny message
        /// </summary>
        protected string _denyMessage;
        /// <summary>
        /// Desired value of <see cref="Control.Enabled"/> property for destination controls.
        /// </summary>
        protected bool _desiredDestinationPropertyValue;
        /// <summary>
        /// Any additional properties that might be of interest.
        /// </summary>
        protected string[] _constraintProperties;

        /// <summary>
        /// Evaluates values of source controles and determines whether <see cref="_desiredDestinationPropertyValue"/>
        /// can be applied to destination controls at all.
        /// </summary>
        /// <returns>True when value of <see cref="_desiredDestinationPropertyValue"/>
        /// should be applied, false when opposite value shoud be applied.</returns>
        internal abstract bool Evaluate();

        /// <summary>
        /// Creates new instance of a Relationship object.
        /// </summary>
        /// <param name="sourceControls">Source controls.</param>
        /// <param name="destControls">Destination controls.</param>
        /// <param name="sourceOperator">How to treat multiple source controls.</param>
        /// <param name="denyMessage">Denial message.</param>
        /// <param name="desiredDestinationPropertyValue">Desired value of relationship property.</param>
        /// <param name="constraintProperties">Custom src control properties that might be responded upon.</param>
        internal Relationship(Control[] sourceControls, Control[] destControls, LogicalOperators sourceOperator, string denyMessage, bool desiredDestinationPropertyValue, string[] constraintProperties)
        {
            // The arrays are stored as given, so later changes to the caller's arrays also change
            // this rule.
            _sourceControls = sourceControls;
            _destControls = destControls;
            _sourceOperator = sourceOperator;
            _denyMessage = denyMessage;
            _desiredDestinationPropertyValue = desiredDestinationPropertyValue;
            // A null array means no extra conditions; each name must be a public boolean property
            // on the source control type.
            _constraintProperties = constraintProperties;
        }

        /// <summary>
        /// Gets an array of source controls.
        /// </summary>
        internal Control[] SourceControls
        {
            get
            {
                return _sourceControls;
            }
        }

        /// <summary>
        /// Gets an array of destination controls.
        /// </summary>
        internal Control[] DestinationControls
        {
            get
            {
                return _destControls;
            }
        }

        /// <summary>
        /// Gets a <see cref="WatchType"/> for relationship.
        /// </summary>
        internal WatchType WatchType
        {
            get
            {
                return _watchType;
            }
        }

        /// <summary>
        /// Gets a <see cref="LogicalOperators"/> to evaluate source controls by.
        /// </summary>
        internal LogicalOperators SourceOperator
        {
            get
            {
                return _sourceOperator;
            }
        }

        /// <summary>
        /// Gets any additional properties that might be of interest.
        /// </summary>
        public string[] ConstraintProperties
        {
            get
            {
                return _constraintProperties;
            }
        }

        /// <summary>
        /// Gets the deny message of the relationship.
        /// </summary>
        public string DenyMessage
        {
            get
            {
                return _denyMessage;
            }
        }

        /// <summary>
        /// Gets the desired <see cref="Control.Enabled"/> value for destination controls.
        /// </summary>
        public bool DesiredDestinationPropertyValue
        {
            get
            {
                return _desiredDestinationPropertyValue;
            }
        }

        /// <summary>
        /// Retrieves any boolean property value by its name.
        /// </summary>
        /// <param name="control">Control to query.</param>
        /// <param name="propertyName">Property name.</param>
        protected bool GetBoolPropertyValue(Control control, string propertyName)
        {
            // The runtime type is used, so properties declared on derived control classes are
            // found.
            Type t = control.GetType();
            // The lookup is case sensitive, and an ambiguous name throws instead of returning
            // null.
            System.Reflection.PropertyInfo propInfo = t.GetProperty(propertyName);

            // A property that is missing or not exactly bool reads as false, which makes that
            // source fail its check.
            if (propInfo != null
                && propInfo.PropertyType == typeof(bool))
            {
                // A property that needs an index argument, or whose getter throws, raises an
                // exception here.
                return (bool)propInfo.GetValue(control, null);
            }
            return false;
        }
    }
}
