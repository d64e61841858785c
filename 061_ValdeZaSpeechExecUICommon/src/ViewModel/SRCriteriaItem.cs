/*
 * Plain holder pairing a property name with its string value; both are set by the constructor and
 * stay writable.
 */
namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    class SRCriteriaItem
    {
        public string PropertyName { get; set; }

        public string PropertyValue { get; set; }

        public SRCriteriaItem(string propName, string propValue)
        {
            PropertyName = propName;
            PropertyValue = propValue;
        }
    }
}
