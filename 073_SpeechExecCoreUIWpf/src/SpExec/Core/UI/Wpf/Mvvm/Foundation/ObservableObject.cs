using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    /// <summary>
    /// Base of the view models: announces property changes through INotifyPropertyChanged.
    /// A property marked [NotNotifyProperty] is never announced.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        private static readonly ConcurrentDictionary<Tuple<Type, string>, bool> notNotified = new ConcurrentDictionary<Tuple<Type, string>, bool>();
        private static bool? isInDesignMode;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event arguments for a property of T, made once and kept by the view model
        /// (for example <c>CreateArgs&lt;MyVM&gt;(o => o.Title)</c>).
        /// </summary>
        public static PropertyChangedEventArgs CreateArgs<T>(Expression<Func<T, object>> propertyExpression)
        {
            return new PropertyChangedEventArgs(GetPropertyName(propertyExpression));
        }

        /// <summary>The name of the property the expression reads.</summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> propertyExpression)
        {
            var body = propertyExpression.Body is UnaryExpression u ? u.Operand : propertyExpression.Body;
            var member = body as MemberExpression;
            if (member == null || !(member.Member is PropertyInfo))
            {
                throw new ArgumentException("The expression does not read a property: " + propertyExpression, nameof(propertyExpression));
            }
            return member.Member.Name;
        }

        /// <summary>Whether the code runs in a designer (Visual Studio, Blend) and not in the program.</summary>
        public static bool IsInDesignModeStatic
        {
            get
            {
                if (!isInDesignMode.HasValue)
                {
                    var prop = DesignerProperties.IsInDesignModeProperty;
                    isInDesignMode = (bool)DependencyPropertyDescriptor.FromProperty(prop, typeof(FrameworkElement)).Metadata.DefaultValue;
                }
                return isInDesignMode.Value;
            }
        }

        public bool IsInDesignMode => IsInDesignModeStatic;

        /// <summary>Raises PropertyChanged, unless the property named is marked [NotNotifyProperty].</summary>
        public void RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            if (e == null) throw new ArgumentNullException(nameof(e));
            if (!string.IsNullOrEmpty(e.PropertyName) && IsNotNotified(GetType(), e.PropertyName)) return;
            OnPropertyChanged(e);
        }

        public void RaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        private static bool IsNotNotified(Type type, string propertyName)
        {
            return notNotified.GetOrAdd(Tuple.Create(type, propertyName), key =>
            {
                for (var t = key.Item1; t != null; t = t.BaseType)
                {
                    var p = t.GetProperty(key.Item2, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (p != null) return p.IsDefined(typeof(NotNotifyPropertyAttribute), true);
                }
                return false;
            });
        }
    }
}
