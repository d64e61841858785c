using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class ConfigurationEditorInt32ToEnumDisplayConverter : Int32ToEnumDisplayConverter
    {
        public static Int32ToEnumDisplayConverter I { get; } = new ConfigurationEditorInt32ToEnumDisplayConverter();

        /// <summary>
        /// Passes prefix, enum type name and member name separately to the ConfigurationEditor
        /// resource lookup.
        /// </summary>
        protected override string GetSting(params string[] args)
        {
            return GALNENIA.ConfigurationEditor.Res.GetString(args);
        }
    }

    public class CommonInt32ToEnumDisplayConverter : Int32ToEnumDisplayConverter
    {
        public static Int32ToEnumDisplayConverter I { get; } = new CommonInt32ToEnumDisplayConverter();

        protected override string GetSting(params string[] args)
        {
            // Leading empty parts are skipped before joining with underscores. With no prefix,
            // ImageType and Header, the key is "ImageType_Header"; with prefix "X" it becomes
            // "X_ImageType_Header".
            return Res.ResourceManager.GetString(string.Join("_", args.SkipWhile(string.IsNullOrEmpty)));
        }
    }

    public class Int32ToEnumDisplayConverterParameter
    {
        public Type EnumType { get; set; }
        public string ResourcePrefix { get; set; }
    }

    public abstract class Int32ToEnumDisplayConverter : IValueConverter
    {
        protected abstract string GetSting(params string[] args);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The exact type must be int, so a boxed enum or long returns this text instead of a
            // converted value.
            if (value.GetType() != typeof(int))
            {
                return "INTERNAL ERROR: Int32 value expected";
            }

            if (!(parameter is Int32ToEnumDisplayConverterParameter param) || param.EnumType == null || !param.EnumType.IsEnum)
            {
                return "INTERNAL ERROR: enum type parameter expected";
            }

            // Returns null when no member of the enum has this value.
            string name = Enum.GetName(param.EnumType, value);
            return GetSting(param.ResourcePrefix ?? string.Empty, param.EnumType.Name, name);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; converting back is not supported.
            throw new NotImplementedException();
        }
    }
}
