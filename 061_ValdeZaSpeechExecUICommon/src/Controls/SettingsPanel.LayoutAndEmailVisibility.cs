/*
 * Shows or hides worklist-layout and e-mail delivery controls, and moves and resizes their
 * neighbours, based on working style, application type, author role and active recognizer. Both
 * methods mark whether a rearrangement has already been applied by where the controls currently
 * sit, and each shift is guarded by a position check. This keeps repeated calls from shifting the
 * same controls twice. The two methods share no state beyond the panel's controls and can be
 * called in any order.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpeechExec.Core.UI.WinForms;
using SpeechExec.Core.UI.WinForms.CustomControls;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.SpeechMagic.UI;
using SpeechExec.Recognition.UI.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using static ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings;
using ultramisc = Infragistics.Win.Misc;
using ultrawin = Infragistics.Win;
using utlgrid = Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Provides settings UI for Admin/User/Author/Transcribe application
    /// </summary>
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        private void UpdateWorklistLayoutOptionsVisibility()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(UpdateWorklistLayoutOptionsVisibility));
            // System administrators never get the dictation-list filters tab, so it is removed if
            // present.
            if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                if (tabWLLayout.Tabs.Contains(tpWLLayoutDictListFilters.Tab))
                {
                    tabWLLayout.Tabs.Remove(tpWLLayoutDictListFilters.Tab);
                }
            }
            else if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                // In the single-user admin style, only the transcribe application drops the
                // filters tab; every other application type ensures it is present.
                if (IsTranscribeAppType)
                {
                    if (tabWLLayout.Tabs.Contains(tpWLLayoutDictListFilters.Tab))
                    {
                        tabWLLayout.Tabs.Remove(tpWLLayoutDictListFilters.Tab);
                    }
                }
                else
                {
                    if (!tabWLLayout.Tabs.Contains(tpWLLayoutDictListFilters.Tab))
                    {
                        tabWLLayout.Tabs.Add(tpWLLayoutDictListFilters.Tab);
                    }

                    if (cmbDictListFilterLock.Top < lblDictListFilterLockExplanation.Top)
                    {
                        // we need to adjust the height of tabWLLayout.
                        tabWLLayout.Height = tabWLLayout.Height -
                        (lblDictListFilterLockExplanation.Top - cmbDictListFilterLock.Top + lblDictListFilterLockExplanation.Height);
                        cmbDictListFilterLock.Visible = false;

                        // update filter-lock explanation text visibility when user is not system administrator
                        SettingItemBase myItem = SettingsObject.getItem(SettingIDs.WL_FiltersLock, UserRoleAsInt);
                        // If the setting is missing, both explanation labels keep their current
                        // state, but the combo is still moved so the guard holds.
                        if (myItem != null)
                        {
                            FilterLockType filterLock = FilterLockType.Unlocked;
                            // The stored string is parsed by enum name or number. On failure
                            // TryParse writes the enum's zero value, replacing the initializer.
                            Enum.TryParse(myItem.Value, out filterLock);

                            // if Filter lock is not enabled, we need to hide filter-lock explanation text region
                            // otherwise adjust filter-lock explanation text region's Top and height properties accordingly.
                            if (filterLock == FilterLockType.Unlocked)
                            {
                                lblDictListFilterLockExplanation.Visible = false;
                            }
                            else
                            {
                                // When locked, the lock explanation takes the slot and height of
                                // the general filters explanation, which is then hidden.
                                lblDictListFilterLockExplanation.Top = lblDictListFiltersExplanation.Top;
                                lblDictListFilterLockExplanation.Height = lblDictListFiltersExplanation.Height;
                                lblDictListFiltersExplanation.Visible = false;
                            }
                        }
                        cmbDictListFilterLock.Top = lblDictListFilterLockExplanation.Top;
                    }
                }
            }
        }

        private void UpdateDeliveryEmailOptionsVisibiltity()
        {
            Trace.LogEnter(nameof(SettingsPanel), nameof(UpdateDeliveryEmailOptionsVisibiltity));
            if (IsAuthor)
            {
                if (!IsProAppType)
                {
                    // The collapsed layout places the explanation 6 pixels below the quick-send
                    // checkbox. If it is not there yet, the options group is hidden and the
                    // profile control moves up and grows by the group's height plus that gap.
                    if (lblEmailProfExplanation.Top != (chkDelEmailUseQuickSend.Top + chkDelEmailUseQuickSend.Height + 6))
                    {
                        grpDelEmailOptions.Visible = false;
                        lblEmailProfExplanation.Top = chkDelEmailUseQuickSend.Top + chkDelEmailUseQuickSend.Height + 6;
                        profEmail.Top = lblEmailProfExplanation.Top + lblEmailProfExplanation.Height + 6;
                        profEmail.Height += (grpDelEmailOptions.Height + 6);
                    }
                }
                else if (lblEmailProfExplanation.Top == (chkDelEmailUseQuickSend.Top + chkDelEmailUseQuickSend.Height + 6))
                {
                    // Reverses the collapse for Pro authors by the same amounts, and only when the
                    // collapsed position is detected.
                    grpDelEmailOptions.Visible = true;
                    lblEmailProfExplanation.Top = grpDelEmailOptions.Top + grpDelEmailOptions.Height + 6;
                    profEmail.Top = lblEmailProfExplanation.Top + lblEmailProfExplanation.Height + 6;
                    profEmail.Height -= (grpDelEmailOptions.Height + 6);
                }
            }
            else
            {
                // Non-authors always get the transcribe wording for quick send, whether or not the
                // checkbox ends up visible.
                chkDelEmailUseQuickSend.Text = DELIVERY_QUICKSEND_FOR_TRANSCRIBE;
                if (IsTranscribeAppType)
                {
                    // The transcribe application hides both the checkbox and the options group.
                    // The explanation moves to the checkbox's Top, and the profile control moves
                    // up and grows by the two controls' combined height.
                    if (lblEmailProfExplanation.Top > chkDelEmailUseQuickSend.Top)
                    {
                        lblEmailProfExplanation.Top = chkDelEmailUseQuickSend.Top;
                        profEmail.Top -= (chkDelEmailUseQuickSend.Height + grpDelEmailOptions.Height);
                        profEmail.Height += (chkDelEmailUseQuickSend.Height + grpDelEmailOptions.Height);
                        chkDelEmailUseQuickSend.Visible = false;
                        grpDelEmailOptions.Visible = false;
                    }
                }
                else
                {
                    if (lblEmailProfExplanation.Top > grpDelEmailOptions.Top)
                    {
                        // Pulls the explanation up to the group's Top. For example, with the label
                        // at 200 and the group at 150, the offset is 50, so the label moves to 150
                        // and the profile control moves up 50 and grows by 50.
                        int offset = lblEmailProfExplanation.Top - grpDelEmailOptions.Top;
                        lblEmailProfExplanation.Top -= offset;
                        profEmail.Top -= offset;
                        profEmail.Height += offset;
                    }
                    grpDelEmailOptions.Visible = false;
                    chkDelEmailUseQuickSend.Visible = true;
                }
            }
            
            // Runs when the recognizer is neither ASE nor Automatching, or for either admin style.
            // This can re-hide the group that the Pro-author branch just showed.
            if ((ActiveRecognizerType != global::SpeechExec.Recognition.Common.Enums.RecognizerType.ASE) && (ActiveRecognizerType != global::SpeechExec.Recognition.Common.Enums.RecognizerType.Automatching) || (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN || WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN))
            {
                // Skips the transcribe layout (label at the checkbox's Top) and a layout that is
                // already collapsed.
                if (lblEmailProfExplanation.Top != chkDelEmailUseQuickSend.Top && lblEmailProfExplanation.Top != (chkDelEmailUseQuickSend.Top + chkDelEmailUseQuickSend.Height + 6))
                {
                    grpDelEmailOptions.Visible = false;
                    lblEmailProfExplanation.Top = chkDelEmailUseQuickSend.Top + chkDelEmailUseQuickSend.Height + 6;
                    profEmail.Top = lblEmailProfExplanation.Top + lblEmailProfExplanation.Height + 6;
                    profEmail.Height += (grpDelEmailOptions.Height + 6);
                }
            }
        }
    }
}
