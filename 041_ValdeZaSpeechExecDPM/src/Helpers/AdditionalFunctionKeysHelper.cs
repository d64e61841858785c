/*
 * Builds a list of display entries for the additional function keys, pairing each
 * enAdditionalFunctionKeys value's integer with a localized label.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.DPM.Forms;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.Helpers
{
    public class AdditionalFunctionKeysHelper
    {
        public static AdditionalFunctionKeysHelper I => ObjectFactory.GetInstance<AdditionalFunctionKeysHelper>();
        
        public virtual EnumValueCollection GetAdditionalFunctionKeys()
        {
            var enumValueCollection = new EnumValueCollection();
            foreach (enAdditionalFunctionKeys functionKey in System.Enum.GetValues(typeof(enAdditionalFunctionKeys)))
            {
                // The label is read from the DPM string resources under FUNCTION_KEY_ plus the
                // member name, and ResourceManager.GetString yields null where no such key exists.
                enumValueCollection.Add(new EnumValue((int)functionKey, DPMStrings.ResourceManager.GetString("FUNCTION_KEY_" + functionKey.ToString())));
            }
            return enumValueCollection;
        }
    }
}
