/*
 * Keeps WinForms control properties in step with plain objects by reflection. PropertyOf takes
 * both properties from lambda expressions, Convert adapts each value to the other property's type,
 * and SetOnUiThread does the control-side set. BindOneWay follows the source's
 * INotifyPropertyChanged and unsubscribes when the control is disposed. BindTwoWay adds a handler
 * on the control's matching Changed event that writes values back. Both directions compare before
 * setting, which keeps a change from bouncing back and forth.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Extensions
{
    /// <summary>
    /// Binds a control property to a view model property: one way (the view model's changes are put
    /// on the control) or two way (the control's changes go back too).
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>Sets the control property from the source property now and on each change of it.</summary>
        public static void BindOneWay<TControl, TSource, TControlValue, TSourceValue>(this TControl control,
            Expression<Func<TControl, TControlValue>> controlProperty, TSource source, Expression<Func<TSource, TSourceValue>> sourceProperty)
            where TControl : Control
        {
            var target = PropertyOf(controlProperty);
            var from = PropertyOf(sourceProperty);
            Action update = () => SetOnUiThread(control, target, from.GetValue(source, null));
            // A source without INotifyPropertyChanged is copied once and never updated afterwards.
            var notifier = source as INotifyPropertyChanged;
            if (notifier != null)
            {
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    // An empty or null PropertyName means all properties changed, so the control
                    // is refreshed then too.
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == from.Name) update();
                };
                notifier.PropertyChanged += handler;
                // Removing the handler on Disposed keeps a longer-lived source from holding and
                // updating a disposed control.
                control.Disposed += (s, e) => notifier.PropertyChanged -= handler;
            }
            // The first copy is made now, so the control shows the source value before any change.
            update();
        }

        /// <summary>As BindOneWay, and the control's changes (its "...Changed" event) are written to the source.</summary>
        public static void BindTwoWay<TControl, TSource, TControlValue, TSourceValue>(this TControl control,
            Expression<Func<TControl, TControlValue>> controlProperty, TSource source, Expression<Func<TSource, TSourceValue>> sourceProperty)
            where TControl : Control
        {
            BindOneWay(control, controlProperty, source, sourceProperty);
            var target = PropertyOf(controlProperty);
            var from = PropertyOf(sourceProperty);
            // The event is looked up by name, so binding Text needs TextChanged; a control without
            // that event throws.
            var changed = TypeDescriptor.GetEvents(control)[target.Name + "Changed"];
            if (changed == null) throw new ArgumentException("The control raises no " + target.Name + "Changed event.", nameof(controlProperty));
            EventHandler handler = (s, e) =>
            {
                object value = Convert(target.GetValue(control, null), from.PropertyType);
                // Writing only when the value differs keeps the source's PropertyChanged from
                // starting another round trip to the control.
                if (!Equals(from.GetValue(source, null), value)) from.SetValue(source, value, null);
            };
            changed.AddEventHandler(control, handler);
        }

        private static PropertyInfo PropertyOf(LambdaExpression expression)
        {
            // A conversion node, as when the lambda's result type differs from the property's, is
            // unwrapped first. A field or method call is rejected.
            var body = expression.Body is UnaryExpression u ? u.Operand : expression.Body;
            var member = body as MemberExpression;
            var property = member?.Member as PropertyInfo;
            if (property == null) throw new ArgumentException("The expression names no property: " + expression, nameof(expression));
            return property;
        }

        private static void SetOnUiThread(Control control, PropertyInfo property, object value)
        {
            if (control.IsDisposed) return;
            // From another thread the set is posted with BeginInvoke and repeated on the UI
            // thread. Before the handle exists, it is set directly on the calling thread.
            if (control.InvokeRequired && control.IsHandleCreated)
            {
                control.BeginInvoke((Action)(() => SetOnUiThread(control, property, value)));
                return;
            }
            object converted = Convert(value, property.PropertyType);
            if (!Equals(property.GetValue(control, null), converted)) property.SetValue(control, converted, null);
        }

        /// <summary>
        /// Nulls and values of the right type pass through. Enums go through Enum.ToObject, so 2
        /// becomes the member with value 2. IConvertible values go through ChangeType to the
        /// non-nullable type, so an int 5 becomes 5.0 for a double? property. Anything else uses
        /// the type's TypeConverter.
        /// </summary>
        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum) return Enum.ToObject(underlying, value);
            if (value is IConvertible) return System.Convert.ChangeType(value, underlying);
            return TypeDescriptor.GetConverter(underlying).ConvertFrom(value);
        }
    }
}
