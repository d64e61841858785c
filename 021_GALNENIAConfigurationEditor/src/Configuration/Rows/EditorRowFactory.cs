using GALNENIA.ConfigurationEditor.Configuration.Cells;

namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    /// <summary>
    /// Factory for generic EditorRows such that the initial value can be obtained from
    /// the default value source automatically.
    /// </summary>
    internal class EditorRowFactory
    {
        public static EditorRow<DATATYPE, string> Create<DATATYPE>(ICellEditor<DATATYPE> cellEditor, IConfigurationRepository defaultValueSource, bool loadLastKnownValueAsDATATYPE = true, bool hideUnlockCheckbox = false)
        {
            // Without a default value source the editor keeps whatever DefaultValue it already
            // has.
            if (defaultValueSource != null)
            {
                cellEditor.DefaultValue = defaultValueSource.LoadValue<DATATYPE>(cellEditor.PropertyName);
            }

            // These rows always use string as the last known value type; the lock checkbox shows unless hidden.
            var row = new EditorRow<DATATYPE, string>(cellEditor, hideUnlockCheckbox);
            row.LoadLastKnownValueAsDATATYPE = loadLastKnownValueAsDATATYPE;
            return row;
        }

        public static EditorRow<DATATYPE, LASTKNOWNVALUETYPE> CreateWithoutLocked<DATATYPE, LASTKNOWNVALUETYPE>(ICellEditor<DATATYPE> cellEditor)
        {
            // Rows without a lock checkbox read the last known value as its own type instead of as
            // display text.
            var row = new EditorRow<DATATYPE, LASTKNOWNVALUETYPE>(cellEditor, true);
            row.LoadLastKnownValueAsDATATYPE = false;
            return row;
        }

        public static EditorRow<DATATYPE, LASTKNOWNVALUETYPE> Create<DATATYPE, LASTKNOWNVALUETYPE>(ICellEditor<DATATYPE> cellEditor)
        {
            return new EditorRow<DATATYPE, LASTKNOWNVALUETYPE>(cellEditor, false);
        }
    }
}
