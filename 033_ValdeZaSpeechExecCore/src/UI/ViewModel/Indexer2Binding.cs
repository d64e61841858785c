/*
 * Binds one control property to a two-argument indexer on a change-notifying source. Reads and
 * writes go through the base class's reflected property, with its stored pair of index values
 * passed as the indexer arguments.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    public sealed class Indexer2Binding<T1, T2> : IndexerBindingBase
    {
        [SuppressMessage("Microsoft.Performance", "CA1911:UnreferencedField", Justification = "WE NEED TO DO IT (Instance members are accessed only by reflection)!")]
        public Indexer2Binding(Control control, string controlProperty, DataSourceUpdateMode dataSourceUpdateMode,
                               INotifyPropertyChanged bindingSource, T1 indexerValue1, T2 indexerValue2) :
            base(control, controlProperty, dataSourceUpdateMode, bindingSource, indexerValue1, indexerValue2)
        {
        }

        protected override object GetBoundPropertyValue()
        {
            Trace.LogEnter("Indexer2Binding<T1, T2>", "GetBoundPropertyValue");
            // The two values given to the constructor, in that order, select the indexer slot that
            // is read.
            return _propInfo.GetValue(_bindingSource, _indexerValues);
        }

        protected override void SetBoundPropertyValue(object value)
        {
            Trace.LogEnter("Indexer2Binding<T1, T2>", "SetBoundPropertyValue");
            _propInfo.SetValue(_bindingSource, value, _indexerValues);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's ok!")]
        public static void NewBindings(Control control, string[] controlProperties, DataSourceUpdateMode dataSourceUpdateMode,
                                       INotifyPropertyChanged bindingSource)
        {
            Trace.LogEnter("Indexer2Binding<T1, T2>", "NewBindings");
            foreach (String controlProperty in controlProperties)
            {
                // This always builds the String, String form, whatever this class's T1 and T2 are.
                // Each property is keyed by the control's Name and the property's name: a control
                // named txtAuthor bound on Text uses source["txtAuthor", "Text"]. The new object
                // is not stored here.
                new Indexer2Binding<String, String>(control, controlProperty, dataSourceUpdateMode, bindingSource, control.Name, controlProperty);
            }
        }
    }
}
