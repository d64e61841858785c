using System.Collections.Generic;
using System.Linq;

namespace SpeechExec.WorkflowManager.Client.UI.Mvvm
{
    /// <summary>A separator that may stand between the date and the time part of a path variable's value.</summary>
    public class DateTimeFormatPartSeparator
    {
        public DateTimeFormatPartSeparator(string separator, string name)
        {
            Separator = separator;
            Name = name;
        }

        /// <summary>The text put between the date and the time ("" for none).</summary>
        public string Separator { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The item of the list whose separator is the given text; null when none is.</summary>
        public static DateTimeFormatPartSeparator GetItemBySeparatorString(IEnumerable<DateTimeFormatPartSeparator> items, string separator)
        {
            return items.FirstOrDefault(item => item.Separator == (separator ?? string.Empty));
        }
    }
}
