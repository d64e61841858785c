/*
 * Specialises IndexerBindingBase for one indexer argument of type T. The constructors forward the
 * control, property name, update mode, source and indexer argument to the base. The two overrides
 * read and write the source's indexer through reflection. The shorter constructor and
 * CreateNewCheckBoxBinding pass OnPropertyChanged as the update mode.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    /// <summary>
    /// Binds a control property to one entry of the source's indexer, this[indexerValue].
    /// </summary>
    public sealed class IndexerBinding<T> : IndexerBindingBase
    {
        public IndexerBinding(Control control, string controlProperty, INotifyPropertyChanged bindingSource, T indexerValue) :
            base(control, controlProperty, DataSourceUpdateMode.OnPropertyChanged, bindingSource, indexerValue)
        {
        }

        public IndexerBinding(Control control, string controlProperty, DataSourceUpdateMode dataSourceUpdateMode,
            INotifyPropertyChanged bindingSource, T indexerValue) :
            base(control, controlProperty, dataSourceUpdateMode, bindingSource, indexerValue)
        {
        }

        public static IndexerBinding<T> CreateNewBinding(Control control, string controlProperty, DataSourceUpdateMode dataSourceUpdateMode,
            INotifyPropertyChanged bindingSource, T indexerValue)
        {
            return new IndexerBinding<T>(control, controlProperty, dataSourceUpdateMode, bindingSource, indexerValue);
        }

        /// <summary>A check box's Checked bound to this[indexerValue].</summary>
        public static IndexerBinding<T> CreateNewCheckBoxBinding(CheckBox checkBox, INotifyPropertyChanged bindingSource, T indexerValue)
        {
            return new IndexerBinding<T>(checkBox, "Checked", bindingSource, indexerValue);
        }

        protected override object GetBoundPropertyValue()
        {
            Trace.LogEnter("IndexerBinding<T>", "GetBoundPropertyValue");
            // _propInfo and _indexerValues come from the base. PropertyInfo.GetValue with the
            // index array invokes the indexer on _bindingSource, and any exception thrown by the
            // indexer arrives wrapped in TargetInvocationException.
            return _propInfo.GetValue(_bindingSource, _indexerValues);
        }

        protected override void SetBoundPropertyValue(object value)
        {
            Trace.LogEnter("IndexerBinding<T>", "SetBoundPropertyValue");
            // The write goes through the same indexer with the same argument array, so a read-only
            // indexer makes SetValue throw.
            _propInfo.SetValue(_bindingSource, value, _indexerValues);
        }
    }
}
