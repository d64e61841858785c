using ValdeZa.SpeechExec.Internal.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    /// <summary>
    /// Class to provide binding for the Controls to sub-properties in the Object model
    /// </summary>
    public abstract class IndexerBindingBase : INotifyPropertyChanged
    {

        #region Fields

        protected INotifyPropertyChanged _bindingSource;
        protected PropertyInfo _propInfo;
        protected object[] _indexerValues;
        protected abstract object GetBoundPropertyValue();
        protected abstract void SetBoundPropertyValue(object value);
        /// <summary>
        /// Cached per binding source type only. The indexer parameter types of the first binding
        /// for a type decide the PropertyInfo that every later binding of that type reuses.
        /// </summary>
        protected static Dictionary<Type, PropertyInfo> _propertyInfos = new Dictionary<Type, PropertyInfo>();
        /// <summary>
        /// This is the name C# gives an indexer by default, and the source must raise its changes
        /// under it.
        /// </summary>
        protected string INDEXER_NAME = "Item";
        /// <summary>
        /// Must equal the name of the BoundProperty property, because data binding finds the member
        /// by this string.
        /// </summary>
        protected string BOUND_PROPERTY_NAME = "BoundProperty";

        #endregion

        #region Constructor

        /// <summary>
        /// Hides Control data bindings from user.
        /// </summary>
        /// <param name="control">Control for which to bind</param>
        /// <param name="controlProperty">Property on the control onto which to bind (eg: .Text)</param>
        /// <param name="dataSourceUpdateMode">How to push messages to the underlying data source</param>
        /// <param name="bindingSource">INotifyPropertyChanged object to bind to</param>
        /// <param name="indexerValues">Indexer values to replace the indexer with in the binded item</param>
        public IndexerBindingBase(Control control, string controlProperty, DataSourceUpdateMode dataSourceUpdateMode,
            INotifyPropertyChanged bindingSource, params object[] indexerValues)
        {
            Trace.LogEnter("IndexerBindingBase", "IndexerBindingBase", "{0}", controlProperty);

            _bindingSource = bindingSource;
            _indexerValues = indexerValues;

            Type type = _bindingSource.GetType();
            if (!_propertyInfos.ContainsKey(type))
            {
                // Parameter types come from the runtime types of the indexer values, so no value
                // may be null. An empty array looks up an Item property that takes no index.
                Type[] parameterTypes = new Type[_indexerValues.Length];
                for (int tel = 0; tel < _indexerValues.Length; tel++)
                {
                    parameterTypes[tel] = _indexerValues[tel].GetType();
                }
                _propInfo = type.GetProperty(INDEXER_NAME, parameterTypes);
                _propertyInfos.Add(type, _propInfo);
            }
            else
            {
                _propInfo = _propertyInfos[type];
            }

            // Any "Item" change on the source, whatever index changed, is passed on as a
            // BoundProperty change so the control rereads its value.
            bindingSource.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == INDEXER_NAME)
                    OnPropertyChanged(BOUND_PROPERTY_NAME);
            };

            // Create the actual binding between the control and the bound property
            control.DataBindings.Add(controlProperty, this, BOUND_PROPERTY_NAME, false, dataSourceUpdateMode);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get/Set the property to bind. Pass-through to user provided setter/getter
        /// </summary>
        public object BoundProperty
        {
            get
            {
                return GetBoundPropertyValue();
            }
            set
            {
                SetBoundPropertyValue(value);
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private methods

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
