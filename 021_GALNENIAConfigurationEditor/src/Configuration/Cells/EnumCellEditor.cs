/*
 * Cell editor for enum settings. An EnumSpec built with GetEnumSpec carries the enum type and an
 * optional typed validator. The editor takes its dropdown entries from the spec's values and
 * registers the validator with the base editor.
 */
namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  ///   Editor of an enum setting; the value is the boxed enum member.
  /// </summary>
  internal class EnumCellEditor : CellEditorWithDropdownBase<object>
  {
    /// <summary>The members of an enum and the validator of its values.</summary>
    internal class EnumSpec
    {
      protected EnumSpec(Type enumType)
      {
        EnumType = enumType;
      }

      public Type EnumType { get; private set; }

      public IEnumerable<object> Values
      {
        // Values come in the order Enum.GetValues returns them, boxed as objects.
        get { return Enum.GetValues(EnumType).Cast<object>(); }
      }

      /// <summary>
      /// Gets the property name and the boxed value and returns a string.
      /// </summary>
      internal Func<string, object, string> Validator { get; set; }
    }

    internal class EnumSpec<ENUMTYPE> : EnumSpec
    {
      public EnumSpec()
        : base(typeof(ENUMTYPE))
      {
      }

      public EnumSpec<ENUMTYPE> SetValidator(Func<string, ENUMTYPE, string> validator)
      {
        // Unboxes the value to the enum type, so a value of another type throws
        // InvalidCastException.
        Validator = (propertyName, value) => validator(propertyName, (ENUMTYPE)value);
        return this;
      }
    }

    public static EnumSpec<ENUMTYPE> GetEnumSpec<ENUMTYPE>()
    {
      return new EnumSpec<ENUMTYPE>();
    }

    public EnumCellEditor(string prefixText, string propertyName, EnumSpec enumSpec, Func<object, string> getDisplayTextFunc = null)
      : base(prefixText, propertyName, enumSpec.Values, getDisplayTextFunc)
    {
      Spec = enumSpec;
      // The base validator is only replaced when the spec has one.
      if (enumSpec.Validator != null)
        SetValidator(enumSpec.Validator);
    }

    public EnumSpec Spec { get; private set; }
  }
}
