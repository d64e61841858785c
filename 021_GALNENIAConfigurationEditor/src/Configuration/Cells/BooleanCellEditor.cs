namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
    using System;

    /// <summary>
    /// Editor (to be used in e.g. <see cref="Rows.EditorRow{DATATYPE, LASTKNOWNVALUETYPE}"/>)
    /// for displaying/editing a single setting
    /// which store a <see cref="bool"/> value.
    /// </summary>
    internal class BooleanCellEditor : CellEditorWithDropdownBase<bool>
    {
        private Func<bool, string> _GetWarningMessageFunc;

        public BooleanCellEditor(string prefixText, string propertyName, Func<bool, string> getDisplayTextFunc = null, Func<bool, string> getWarningMessageFunc = null)
            : base(prefixText, propertyName, new bool[] { true, false }, getDisplayTextFunc)
        {
            _GetWarningMessageFunc = getWarningMessageFunc;
        }

        /// <summary>
        /// Gets an explanation why the cell value is a sensitive value and
        /// other settings may be implicitly changed. Shown in the row's tooltip.
        /// </summary>
        public override string WarningText
        {
            get
            {
                if (_GetWarningMessageFunc != null)
                {
                    // The warning is computed from the current value on each read, so it follows
                    // value changes without being stored.
                    return _GetWarningMessageFunc(Value);
                }

                // use default value (no warning)
                return null;
            }
        }
    }
}
