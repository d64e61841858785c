/*
 * Shows or hides the worklist options for showing the application after finishing or suspending
 * work, depending on the application type, and resizes a few controls for the dictate or
 * transcribe variant. In enterprise builds, authors see the recording options and other roles see
 * the transcription options; in other builds both are hidden. The resizing runs once, guarded by a
 * flag, before the base paint.
 */
#region Using

using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using SpeechExec.Core.UI.WinForms.Interfaces;
using AppType = ValdeZa.SpeechExec.Common.SystemSettings.AppType;

#endregion

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    #region using

    using Common;

    #endregion

    /// <summary>
    /// User settings control
    /// </summary>
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        private void SetVisibilityOfChkWLShowAppWhenFinishingOrSuspending()
        {
            Trace.LogEnter("SettingsPanel", "SetVisibilityOfChkWLShowAppWhenFinishingOrSuspending");

            if (Common.SystemSettings.AppType.I.IsEnterprise)
            {
                // Each chained assignment gives a checkbox and its group the same value, so
                // exactly one of the two groups is visible.
                chkWLShowAppWhenFinishingOrSuspendingTranscription.Visible = grpTranscriptionistVisibility.Visible = !Common.SystemSettings.AppType.I.IsAuthor;
                chkWLShowAppWhenFinishingOrSuspendingRecording.Visible = grpAuthorWLVisibility.Visible = Common.SystemSettings.AppType.I.IsAuthor;
                if (Common.SystemSettings.AppType.I.IsAuthor)
                {
                    // Moves the author group into the hidden transcriptionist group's place so no
                    // gap is left.
                    grpAuthorWLVisibility.Top = grpTranscriptionistVisibility.Top;
                }
            }
            else
            {
                grpTranscriptionistVisibility.Visible = false;
                chkWLShowAppWhenFinishingOrSuspendingTranscription.Visible = false;
                grpAuthorWLVisibility.Visible = false;
                chkWLShowAppWhenFinishingOrSuspendingRecording.Visible = false;
            }
        }

        /// <summary>
        /// Paint event overriden because we don't want to handle the groupboxes and controls positions in a language specific way in the designer.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (m_bFirstPaint)
            {
                if (IsDictateAppType)
                {
                    // Ends the checkbox 15 pixels short of the group's right edge. For example, a
                    // group width of 300 and a left of 20 give a width of 265.
                    chkPRPlayerAlwaysOnTop.Width = grpPRPlayerAppear.Width - chkPRPlayerAlwaysOnTop.Left - 15;
                }
                else if (IsTranscribeAppType)
                {
                    // The cast truncates. For example, a label of 20 plus a checkbox of 17 gives
                    // 55.5, so the height becomes 55.
                    grpDictManualDelivery.Height = (int)(1.5 * (lblDictManualDeliveryExplanation.Height + chkManualDeliveryEMailEnabled.Height));
                }
                m_bFirstPaint = false;
            }
            base.OnPaint(e);
        }
    }
}
