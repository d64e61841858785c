/*
 * Plain result holders: one carries an encryption flag and whether it was determined, and the
 * derived one adds a special-instruction flag.
 */
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController
{
    [ComVisible(false)]
    public class IsEncryptedRetVal
    {
        public bool IsEncryptedDetermined;

        public bool IsEncrypted;
    }

    [ComVisible(false)]
    public class IsSpecInstrRetVal : IsEncryptedRetVal
    {
        public bool IsSpecialInstruction;
    }
}
