using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Properties;

namespace ValdeZa.SpeechExec.UICommon.Controls.Playback
{
    /// <summary>
    /// Class provides a panel that has 'play dictation' and 'play instruction' controls on it
    /// </summary>
    public partial class PlaybackPanel : UserControl
    {
        #region Events

        /// <summary>
        /// Event triggered when the common play control on the parent form is clicked that start playback of the common section, returns isInstrPlay indicating which play button is pressed (play dictation or play instruction)
        /// </summary>
        public event TemplatedVoidDelegate<bool> CommonPlayButtonClick;

        /// <summary>
        /// Event triggered when the parent form is closing so playback should be stopped
        /// </summary>
        public event VoidDelegate StopPlayback;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PlaybackPanel()
        {
            Trace.LogEnter("PlaybackPanel", "PlaybackPanel");
            InitializeComponent();
            // This must follow InitializeComponent, which creates the buttons and their Appearance
            // objects, and it replaces the designer images.
            btnDictPlay.Appearance.Image = Properties.Resources.PlayDictation;
            btnInstrPlay.Appearance.Image = Properties.Resources.PlaySpecialInstruction;
            tt.SetToolTip(btnDictPlay, UICommonStrings.TEXT_PLAY_DICTATION);
            tt.SetToolTip(btnInstrPlay, UICommonStrings.TEXT_PLAY_SPECIAL_INSTRUCTION);
        }
        #endregion

        #region Public Properties

        /// <summary>
        ///  Enabled/Disable play group controls on the playback form
        /// </summary>
        public bool PlaybackGroupEnabled { set { grpAudio.Enabled = value; } }

        /// <summary>
        ///  Enabled/Disable play dictation control on the playback form
        /// </summary>
        public bool PlayDictationEnabled { set { btnDictPlay.Enabled = value; } }

        /// <summary>
        /// Enabled/Disable play instruction control on the playback form
        /// </summary>
        public bool PlayInstructionEnabled { set { btnInstrPlay.Enabled = value; } }

        /// <summary>
        /// Visible true/False play instruction control on the playback form
        /// </summary>
        public bool PlayInstructionVisible { set { btnInstrPlay.Visible = value; } }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the provided panel on containing form
        /// </summary>
        /// <param name="bEnableByDefault">Should the panel become enabled as soon as its created?</param>
        public void Initialize(bool bEnableByDefault)
        {
            Trace.LogEnter("PlaybackPanel", "Initialize", "{0}", bEnableByDefault);
            // A disabled group disables both buttons whatever their own Enabled values are.
            grpAudio.Enabled = bEnableByDefault;
            // We define our own event to stop the playback

            if (ParentForm != null)
            {
                // The handler is attached only if the panel already sits on a form, so call this
                // after the panel has been placed. Each call adds another handler, and
                // StopPlayback is then raised once per call on closing.
                ParentForm.FormClosing += OnParentFormClosing;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets playback button state
        /// </summary>
        /// <param name="button">Ultra button to set state on</param>
        /// <param name="requestPlayState">True - set to play/ False - set to stop</param>
        private void SetButtonPlayState(UltraButton button, bool requestPlayState)
        {
            Trace.LogEnter("PlaybackPanel", "SetButtonPlayState", "{0}", requestPlayState);
            if (button == null)
            {
                return;
            }
            // A true request means playback runs, so the button gets tag "S" and a borderless stop
            // look. A false request restores "P" and the 3D style set in the designer.
            button.Tag = (requestPlayState) ? "S" : "P";
            button.ButtonStyle = (requestPlayState) ? UIElementButtonStyle.Borderless : UIElementButtonStyle.Button3D;
        }
        
        /// <summary>
        /// Stops dictation or instruction playback
        /// </summary>
        /// <param name="button">Which button to set as not pressed</param>
        private void Stop(UltraButton button)
        {
            Trace.LogEnter("PlaybackPanel", "Stop");
            // Subscriber exceptions are logged and swallowed, so form closing always continues.
            try
            {
                if (StopPlayback != null)
                {
                    StopPlayback();
                }
                if (button != null)
                {
                    SetButtonPlayState(button, false);
                }
            }
            catch (Exception e)
            {
                Trace.Log("PlaybackPanel.StopPlayback: " + e);
            }
        }

        #endregion

        #region Event related methods

        /// <summary>
        /// Method called when the play button is clicked
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event args</param>
        private void OnPlayButtonClick(object sender, EventArgs e)
        {
            Trace.LogEnter("PlaybackPanel", "OnPlayButtonClick");
            UltraButton button = sender as UltraButton;
            if (sender == null)
            {
                Trace.LogError("Error: sender is null");
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                if (CommonPlayButtonClick != null)
                {
                    // The flag is true only for the button whose Name is "btnInstrPlay", so
                    // renaming that button in the designer makes every click count as dictation
                    // playback.
                    CommonPlayButtonClick(button.Name == "btnInstrPlay");
                }
                // The stop look is applied only after all subscribers return without throwing, so
                // a failed start leaves the button in its play look.
                SetButtonPlayState(button, true);
            }
            catch (Exception ex)
            {
                // On failure, subscribers are told to stop so a partly started playback does not
                // keep running; the exception is logged and not rethrown.
                if (StopPlayback != null)
                {
                    StopPlayback();
                }
                Trace.LogError("PlaybackPanel.StartPlayback: " + ex.Message);
            }
            finally
            {
                // The cursor returns to Default, not to whatever cursor was set before the click.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method called when parent form is closed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event args</param>
        private void OnParentFormClosing(object sender, FormClosingEventArgs e)
        {
            Trace.LogEnter("PlaybackPanel", "OnParentFormClosing");
            UltraButton button = sender as UltraButton;
            if (sender == null)
            {
                Trace.LogError("Error: sender is null");
                return;
            }
            Stop(button);
        }
        #endregion

    }
}
