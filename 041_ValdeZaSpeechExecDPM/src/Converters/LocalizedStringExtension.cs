using System;
using System.Windows.Markup;

namespace ValdeZa.SpeechExec.DPM.Converters
{
    /// <summary>
    /// XAML text from this part's string resources: {LocalizedString DPMStrings.Name} gives the DPMStrings text Name.
    /// </summary>
    public class LocalizedStringExtension : MarkupExtension
    {
        public LocalizedStringExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string name = Key.Substring(Key.IndexOf('.') + 1);
            return Resources.DPMStrings.ResourceManager.GetString(name, Resources.DPMStrings.Culture) ?? name;
        }
    }
}
