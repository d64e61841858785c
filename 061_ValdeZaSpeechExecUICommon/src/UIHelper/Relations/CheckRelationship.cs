namespace ValdeZa.SpeechExec.UICommon.UIHelper.Relations
{
    using System.Windows.Forms;

    /// <summary>
    /// Describes the relationship between <see cref="CheckBox.Checked"/> control values.
    /// </summary>
    internal sealed class CheckRelationship : Relationship
    {
        /// <summary>
        /// Creates new CheckRelationship object.
        /// </summary>
        /// <param name="sourceControls">Arrays of source controls.</param>
        /// <param name="destControls">Arrays of dest controls.</param>
        /// <param name="sourceOperator">Operator that should be applied to source controls.</param>
        /// <param name="denyMessage">Deny message might be on-fly defined.</param>
        /// <param name="desiredDestinationPropertyValue">Desired <see cref="Control.Enabled"/> value.</param>
        /// <param name="constraintProperties">Any additional properties that might be of interest.</param>
        internal CheckRelationship(Control[] sourceControls, Control[] destControls, LogicalOperators sourceOperator, string denyMessage, bool desiredDestinationPropertyValue, string[] constraintProperties)
            : base(sourceControls, destControls, sourceOperator, denyMessage, desiredDestinationPropertyValue, constraintProperties)
        {
            // Tells the caller to re-evaluate this rule when a source control's checked state
            // changes.
            _watchType = WatchType.CheckedChanged;
        }

        /// <summary>
        /// Evaluates the relationship
        /// </summary>
        /// <returns>False when checked source controls block the dest controls from being enabled, true otherwise.</returns>
        internal override bool Evaluate()
        {
            // Stays true when there are no source controls, so an empty source list yields the
            // desired value.
            bool checkedControlExists = true;

            foreach (Control sourceControl in _sourceControls)
            {
                // Controls with no boolean Checked property count as unchecked.
                checkedControlExists = GetBoolPropertyValue(sourceControl, "Checked");
                if (checkedControlExists && _constraintProperties != null)
                {
                    foreach (string propName in _constraintProperties)
                    {
                        // Every constraint property must also be true for this source to count as
                        // checked.
                        checkedControlExists &= GetBoolPropertyValue(sourceControl, propName);
                    }
                }

                // AND stops at the first failing source and OR at the first passing one; without a
                // break the last source decides the result.
                if ((!checkedControlExists && _sourceOperator == LogicalOperators.AND)
                    || (checkedControlExists && _sourceOperator == LogicalOperators.OR))
                    break;
            }

            // With AND over two sources where the second is unchecked and desired is true, this
            // returns false.
            if (!checkedControlExists)
                return !_desiredDestinationPropertyValue;
            else
                return _desiredDestinationPropertyValue;
        }
    }
}
