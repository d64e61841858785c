using System;
using System.Globalization;

namespace SpExec.Core.UI.Wpf.Localization.Engine
{
    /// <summary>
    /// The culture the WPF windows show their texts in; setting it tells the windows to take their
    /// texts again.
    /// </summary>
    public class LocalizeDictionary
    {
        private static LocalizeDictionary instance;
        private CultureInfo culture = CultureInfo.CurrentUICulture;

        /// <summary>The one dictionary of the program; set to null at shut-down, created again when next asked.</summary>
        public static LocalizeDictionary Instance
        {
            get => instance ?? (instance = new LocalizeDictionary());
            set => instance = value;
        }

        public event EventHandler CultureChanged;

        public CultureInfo Culture
        {
            get => culture;
            set
            {
                if (value == null || Equals(culture, value)) return;
                culture = value;
                CultureChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
