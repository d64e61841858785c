namespace ValdeZa.SpeechExec.UICommon.UIHelper.Relations
{
    using System.Windows.Forms;

    /// <summary>
    /// Describes the relationship between <see cref="Control.Enabled"/> control values.
    /// </summary>
    internal class EnableRelationship : Relationship
    {
        /// <summary>
        /// Creates new EnableRelationship object.
        /// </summary>
        /// <param name="sourceControls">Arrays of source controls.</param>
        /// <param name="destControls">Arrays of dest controls.</param>
        /// <param name="sourceOperator">Operator that should be applied to source controls.</param>
        /// <param name="denyMessage">Deny message might be on-fly defined.</param>
        /// <param name="desiredDestinationPropertyValue">Desired <see cref="Control.Enabled"/> value.</param>
        /// <param name="constraintProperties">Any additional properties that might be of interest.</param>
        internal EnableRelationship(Control[] sourceControls, Control[] destControls, LogicalOperators sourceOperator, string denyMessage, bool desiredDestinationPropertyValue, string[] constraintProperties)
            : base(sourceControls, destControls, sourceOperator, denyMessage, desiredDestinationPropertyValue, constraintProperties)
        {
            // Tells the caller to re-evaluate this rule when a source control's Enabled value
            // changes.
            _watchType = WatchType.EnabledChanged;
        }

        /// <summary>
        /// Evaluates the relationship
        /// </summary>
        /// <returns>False when enabled source controls block the dest controls from being enabled, true otherwise.</returns>
        internal override bool Evaluate()
        {
            // Stays true when there are no source controls, so an empty source list yields the
            // desired value.
            bool enabledControlExists = true;

            foreach (Control sourceControl in _sourceControls)
            {
                // Enabled is read directly here, while Checked in the checkbox rule is read by
                // reflection.
                enabledControlExists = sourceControl.Enabled;
                if (enabledControlExists && _constraintProperties != null)
                {
                    foreach (string propName in _constraintProperties)
                    {
                        // Each constraint property must also be true for this source to count as
                        // enabled.
                        enabledControlExists &= GetBoolPropertyValue(sourceControl, propName);
                    }
                }

                // AND stops at the first disabled source and OR at the first enabled one, so the
                // loop's final value is the combined result.
                if ((!enabledControlExists && _sourceOperator == LogicalOperators.AND)
                    || (enabledControlExists && _sourceOperator == LogicalOperators.OR))
                    break;
            }

            // A failed check returns the opposite of the desired value, so the caller applies that
            // opposite instead.
            if (!enabledControlExists)
                return !_desiredDestinationPropertyValue;
            else
                return _desiredDestinationPropertyValue;
        }
    }
}
