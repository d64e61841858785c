/*
 * Backs a settings page for recorder appearance: a recording background colour with an on/off
 * checkbox, an autotext highlight colour and a default zoom factor. The constructor wires button
 * clicks and zoom changes to handlers. GetSettingControlDescriptionList then tells the base class
 * which setting each control edits and which controls are grouped with it for checking and
 * locking. TransferSettingsToControls and TransferSettingsFromControls copy values between the
 * settings panel and the controls, with each colour held as the back colour of the first button of
 * its pair. User edits are reported through OnSettingsChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using Infragistics.Win.Misc;
using System.Windows.Forms.Integration;
using ValdeZa.SpeechExec.Common.Constants;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.SpeechMagic.UI.Controls;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    internal partial class SrSpeechMagicRecorderAppearancePage : SettingsPanelPageBase
    {
        public SrSpeechMagicRecorderAppearancePage(ISettingsPanel settingsPanel) : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "SrSpeechMagicRecorderAppearancePage");

            // InitializeComponent creates the controls, so it must run before the subscriptions
            // below; the designer's Dispose removes these same handlers.
            InitializeComponent();

            //Subscribe to event handlers
            btnChooseAutotextHighlightColor1.Click += ChangeAutotextHighlightColor;
            // Both buttons of a pair share one handler, so clicking the swatch or its companion
            // button opens the same dialog.
            btnChooseAutotextHighlightColor2.Click += ChangeAutotextHighlightColor;
            btnChooseRecordingColor1.Click += ChangeCustomRecordingBackgroundColor;
            btnChooseRecordingColor2.Click += ChangeCustomRecordingBackgroundColor;
            zoomControl.ZoomFactorChanged += ZoomFactorChanged;

            // Only the second button of each pair gets the link-button look; the first stays a
            // flat swatch whose back colour shows the chosen colour.
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnChooseAutotextHighlightColor2);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnChooseRecordingColor2);

            // The cast requires the settings panel to also implement IToolTipProvider; if it does
            // not, the constructor throws InvalidCastException.
            zoomControl.ApplyToolTips((IToolTipProvider)settingsPanel);
        }

        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList descriptionList = new SettingControlDescriptionList();

            SettingControlDescription descCustomRecordingColor = descriptionList.AddNew(SettingIDs.SR_SpeechMagic_UseRecordingFrameAndBackgroundColor, chkShowCustomRecordingColors, true, true);
            SettingControlDescription descRecordingColor =
                descriptionList.AddNew(SettingIDs.SR_SpeechMagic_RecordingBackgroundColor, btnChooseRecordingColor1, false, false);

            // Both recording-colour buttons are tied to the checkbox setting, and its lock data
            // also covers the colour setting, so the colour is handled together with the checkbox.
            descCustomRecordingColor.AddCheckRelatedControl(btnChooseRecordingColor1);
            descCustomRecordingColor.AddCheckRelatedControl(btnChooseRecordingColor2);
            //color depends on checkbox, we need 2 lock controls to show proper messages
            descCustomRecordingColor.LockData.AddRelatedSettingControl(descRecordingColor);
            descCustomRecordingColor.LockData.AddLockRelatedControl(btnChooseRecordingColor2, true);
            descCustomRecordingColor.LockData.AddLockRelatedControl(lblRecordingColorDescription, false);

            SettingControlDescription descDefaultZoomLevel = descriptionList.AddNew(SettingIDs.SR_SpeechMagic_DefaultZoomLevel, zoomControl, false, true);
            descDefaultZoomLevel.LockData.AddLockRelatedControl(lblZoomLevel, false);
            // The lock icon is placed beside the label, not beside the zoom control itself.
            descDefaultZoomLevel.LockData.ControlWithLockIconPlacement = lblZoomLevel;

            SettingControlDescription descAutotextHighlightColor =
                descriptionList.AddNew(SettingIDs.SR_SpeechMagic_AutotextHighlightColor, btnChooseAutotextHighlightColor1, false, true);
            descAutotextHighlightColor.LockData.AddLockRelatedControl(btnChooseAutotextHighlightColor2, true);
            descAutotextHighlightColor.LockData.AddLockRelatedControl(lblChooseAutotextHighlightColor, false);
            // As with zoom, the lock icon sits beside the label.
            descAutotextHighlightColor.LockData.ControlWithLockIconPlacement = lblChooseAutotextHighlightColor;

            return descriptionList;
        }

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "TransferSettingsFromControls");

            // ToArgb packs alpha, red, green and blue into one int, so opaque white is stored as
            // -1 (0xFFFFFFFF); TransferSettingsToControls turns it back with Color.FromArgb.
            SettingsPanel.SetIntValue(SettingIDs.SR_SpeechMagic_RecordingBackgroundColor, btnChooseRecordingColor1.Appearance.BackColor.ToArgb());
            SettingsPanel.SetIntValue(SettingIDs.SR_SpeechMagic_AutotextHighlightColor, btnChooseAutotextHighlightColor1.Appearance.BackColor.ToArgb());
            SettingsPanel.SetFloatValue(SettingIDs.SR_SpeechMagic_DefaultZoomLevel, zoomControl.ZoomFactor);
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "TransferSettingsToControls");

            // The stored int becomes the swatch back colour, which ChangeColor later passes to the
            // dialog as its starting colour.
            btnChooseRecordingColor1.Appearance.BackColor = Color.FromArgb(SettingsPanel.GetIntValue(SettingIDs.SR_SpeechMagic_RecordingBackgroundColor));
            btnChooseAutotextHighlightColor1.Appearance.BackColor = Color.FromArgb(SettingsPanel.GetIntValue(SettingIDs.SR_SpeechMagic_AutotextHighlightColor));
            zoomControl.ZoomFactor = SettingsPanel.GetFloatValue(SettingIDs.SR_SpeechMagic_DefaultZoomLevel);
        }

        public override void PageSelected()
        {
            // Selecting this page does nothing beyond tracing.
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "PageSelected");
        }


        private void ZoomFactorChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "ZoomFactorChanged");
            // The zoom factor is read from the control only in TransferSettingsFromControls; here
            // the change is just reported.
            OnSettingsChanged();
        }

        private void ChangeCustomRecordingBackgroundColor(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "ChangeCustomRecordingBackgroundColor");
            ChangeColor(true);
        }

        private void ChangeAutotextHighlightColor(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "ChangeAutotextHighlightColor");
            ChangeColor(false);
        }

        private void ChangeColor(bool recordingBackground)
        {
            Trace.LogEnter("SrSpeechMagicRecorderAppearancePage", "ChangeColor", "{0}", recordingBackground);

            // The flag picks both the swatch button to update and the dialog title.
            UltraButton btn = recordingBackground ? btnChooseRecordingColor1 : btnChooseAutotextHighlightColor1;

            using (FrmColorDialog frmColor = new FrmColorDialog(recordingBackground ? UICommonStrings.TitleChangeRecordingBackgroundColor : UICommonStrings.TitleChangeAutotextHighlightColor))
            {
                // The dialog opens on the current swatch colour; on any result other than OK the
                // swatch stays unchanged and no change is reported, and the using block disposes
                // the dialog either way.
                frmColor.Color = btn.Appearance.BackColor;
                if (frmColor.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    btn.Appearance.BackColor = frmColor.Color;
                    OnSettingsChanged();
                }
            }
        }


    }
}
