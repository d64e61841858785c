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

        protected override object GetBoundPropertyValue()
        {
            Trace.LogEnter("IndexerBinding<T>", "GetBoundPropertyValue");
            return _propInfo.GetValue(_bindingSource, _indexerValues);
        }

        protected override void SetBoundPropertyValue(object value)
        {
            Trace.LogEnter("IndexerBinding<T>", "SetBoundPropertyValue");
            _propInfo.SetValue(_bindingSource, value, _indexerValues);
        }
    }
}
