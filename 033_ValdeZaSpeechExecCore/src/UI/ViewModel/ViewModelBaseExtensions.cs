using System;
using System.ComponentModel;
using System.Linq.Expressions;
using ValdeZa.SpeechExec.Core.Extensions;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    /// <summary>
    /// Change notifications of a view model named by a property expression (x => x.Name) instead of a string.
    /// </summary>
    public static class ViewModelBaseExtensions
    {
        /// <summary>Announces the change of the property.</summary>
        public static void OnPropertyChanged<TViewModel>(this TViewModel viewModel, Expression<Func<TViewModel, object>> property)
            where TViewModel : ViewModelBase
        {
            viewModel.OnPropertyChanged(ObjectExtension.GetPropertyName(property));
        }

        /// <summary>
        /// Makes a property of the target depend on a property of the source: whenever the source
        /// announces the one (or all), the target announces the other.
        /// </summary>
        public static void AddPropertyDependecy<TTarget, TSource>(this TTarget target, TSource source,
            Expression<Func<TSource, object>> sourceProperty, Expression<Func<TTarget, object>> dependentProperty)
            where TTarget : ViewModelBase
            where TSource : INotifyPropertyChanged
        {
            string from = ObjectExtension.GetPropertyName(sourceProperty);
            string dependent = ObjectExtension.GetPropertyName(dependentProperty);
            source.PropertyChanged += (sender, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == from)
                {
                    target.OnPropertyChanged(dependent);
                }
            };
        }
    }
}
