/*
 * Progress window shown without blocking while the device is written; once its native window
 * exists, its close button is disabled so it cannot be dismissed.
 */
using GALNENIA.Common.UI;

namespace GALNENIA.SpeechAir.Management {

    public partial class UpdateProgressWindow : WindowBase {

        public UpdateProgressWindow() {
            InitializeComponent();
        }

        protected override void OnSourceInitialized(System.EventArgs e) {

            base.OnSourceInitialized( e );

            DisableCloseButton();

        } // OnSourceInitialized

    } // class

} // GALNENIA.SpeechAir.Management
