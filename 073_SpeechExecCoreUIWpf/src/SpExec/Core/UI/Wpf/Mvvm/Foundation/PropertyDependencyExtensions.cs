using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    public static class PropertyDependencyExtensions
    {
        /// <summary>
        /// Makes a property of the object depend on another of its own properties.
        /// </summary>
        public static void AddPropertyDependecy<T>(this T target, Expression<Func<T, object>> sourceProperty, Expression<Func<T, object>> dependentProperty)
            where T : ObservableObject
        {
            target.AddPropertyDependecy(target, sourceProperty, dependentProperty);
        }

        /// <summary>
        /// Makes a property of the target depend on a property of the source: whenever the source
        /// announces the one, the target announces the other.
        /// </summary>
        public static void AddPropertyDependecy<TTarget, TSource>(this TTarget target, TSource source,
            Expression<Func<TSource, object>> sourceProperty, Expression<Func<TTarget, object>> dependentProperty)
            where TTarget : ObservableObject
            where TSource : INotifyPropertyChanged
        {
            string from = ObservableObject.GetPropertyName(sourceProperty);
            var args = new PropertyChangedEventArgs(ObservableObject.GetPropertyName(dependentProperty));
            source.PropertyChanged += (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == from) target.RaisePropertyChanged(args);
            };
        }
    }
}
