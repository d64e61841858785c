using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;

using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Internal.Logging;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Forms.Classes;

namespace ValdeZa.SpeechExec.DictPropUI
{
    /// <summary>
    /// Event data for the <see cref="DictPropDialog.ButtonPressed"/> event.
    /// </summary>
    [ComVisible(false)]
    public class DictPropDialogButtonPressedEventArgs : PropertyListCancelEventArgs
    {
        /// <summary>
        /// The pressed button.
        /// </summary>
        public enDictPropDialogPressedButtonEnum PressedButton;
        /// <summary>
        /// Whether all the required properties have already been filled before the DictPropDialog form was displayed.
        /// </summary>
        public bool AllRequiredPropertiesFilledBeforeShow;
        /// <summary>
        /// Initialize a new instance of <see cref="DictPropDialogButtonPressedEventArgs"/>.
        /// </summary>
        /// <param name="bCancel">Whether the property dialog was canceled.</param>
        /// <param name="collProperties">Property values from the property dialog.</param>
        public DictPropDialogButtonPressedEventArgs(bool bCancel, PropertyColl collProperties)
          : base(bCancel, collProperties)
        {
        }
    }
}
