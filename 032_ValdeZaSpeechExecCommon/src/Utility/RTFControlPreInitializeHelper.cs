/*
 * Constructs a RichTextBox, discards it immediately and ignores any exception the construction
 * throws.
 */
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Common.Utility
{
    public class RTFControlPreInitializeHelper
    {
        public void PreInitializeRTFControl()
        {
            try
            {
                RichTextBox temp = new RichTextBox();
            }
            catch
            {
            }
        }
    }
}
