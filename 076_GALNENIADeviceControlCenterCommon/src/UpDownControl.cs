using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>
    /// A number box: the up and down keys step the value; typed text becomes the value with UpdateValue (a text that
    /// is no whole number within the range gives null).
    /// </summary>
    public class UpDownControl : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(int?), typeof(UpDownControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((UpDownControl)d).Text = ((int?)e.NewValue)?.ToString(CultureInfo.CurrentCulture) ?? ""));

        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int Minimum { get; set; } = 0;

        public int Maximum { get; set; } = int.MaxValue;

        public int Increment { get; set; } = 1;

        /// <summary>Takes the typed text as the value.</summary>
        public void UpdateValue()
        {
            int value;
            Value = int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value) && value >= Minimum && value <= Maximum
                ? value
                : (int?)null;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                UpdateValue();
                int step = e.Key == Key.Up ? Increment : -Increment;
                long next = (long)(Value ?? Minimum) + step;
                Value = (int)System.Math.Max(Minimum, System.Math.Min(Maximum, next));
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            UpdateValue();
            base.OnLostFocus(e);
        }
    }
}
