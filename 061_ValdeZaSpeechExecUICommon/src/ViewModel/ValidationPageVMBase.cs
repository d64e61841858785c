/*
 * Base view model offering a field check for pages that edit UserProperty lists. ValidateFields
 * returns whether every item passed and moves focus to the first item flagged for attention.
 */
using LPCommon = ValdeZa.SpeechExec.Common.Resources.CommonStrings;
using LP = ValdeZa.SpeechExec.UICommon.Properties.Resources;


using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Validation;
using SpExec.Property.UI.UserProperty;

using System.Collections.Generic;
using System.Linq;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    public class ValidationPageVMBase : ObservableObject
    {
        /// <summary>
        /// items must not be null. A null string value counts as invalid. With setStringValues it
        /// is also replaced by an empty string and focused; without it, it is not focused. For
        /// example, with [null string A, enum B with errors] and setStringValues false, the result
        /// is false and B gets focus.
        /// </summary>
        protected bool ValidateFields(List<UserProperty> items, bool setStringValues = true)
        {
            Trace.LogEnter(nameof(ValidationPageVMBase), nameof(ValidateFields));

            bool fieldsValid = true;
            bool focusSet = false;
            // Once set, this stays true, but focusSet already limits focus to the first flagged
            // item.
            bool markFieldValid = false;

            // All focus is cleared first, so at most one field ends up focused.
            items.ForEach(x => x.IsFocused = false);

            foreach (var item in items)
            {
                if (item.Type == UserPropertyType.String && item.Value == null)
                {
                    if (setStringValues)
                    {
                        markFieldValid = true;
                        item.Value = "";
                    }
                    fieldsValid = false;
                }
                else
                {
                    if (item.Type == UserPropertyType.Enum)
                    {
                        // Enum values are revalidated before the Errors check, so that check sees
                        // the result of this call.
                        item.ValidateEnumValue();
                    }

                    if (item.Errors.Any())
                    {
                        markFieldValid = true;
                        fieldsValid = false;
                    }
                }

                // focus the first field that needs attention
                if (markFieldValid && !focusSet)
                {
                    item.IsFocused = true;
                    focusSet = true;
                }
            }

            return fieldsValid;
        }
    }
}
