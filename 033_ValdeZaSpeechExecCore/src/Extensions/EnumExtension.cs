/*
 * Reflection helpers that read attributes off the field of an enum member, using the member's name
 * as the fallback description.
 */
using System;

namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class EnumExtension
    {
        public static T[] GetAttributes<T>(this Enum enumValue) where T : Attribute
        {
            // ToString names the field. A value that matches no single member, such as an
            // undefined number, finds no field and gets an empty array.
            System.Reflection.FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());
            if (fieldInfo != null)
            {
                return fieldInfo.GetCustomAttributes(typeof(T), false) as T[];
            }

            return new T[0];
        }

        public static string GetDescription(this Enum enumValue)
        {
            System.Reflection.FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());

            if (fieldInfo != null)
            {
                System.ComponentModel.DescriptionAttribute[] descriptionAttributes = enumValue.GetAttributes<System.ComponentModel.DescriptionAttribute>();
                // A null or empty attribute array falls back to the member name, as does a value
                // with no field.
                if (descriptionAttributes == null || descriptionAttributes.Length == 0)
                {
                    return enumValue.ToString();
                }
                return descriptionAttributes[0].Description;
            }
            return enumValue.ToString();
        }
    }
}
