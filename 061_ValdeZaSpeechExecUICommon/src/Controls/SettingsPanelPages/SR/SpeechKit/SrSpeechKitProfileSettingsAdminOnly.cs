/*
 * An admin-only settings page that offers two radio buttons for choosing how the profile name for
 * offline SR is found: from the author property or from a predefined name. It pairs each radio
 * button with its setting ID in a description list. It also links the second entry to the first
 * through the lock data. Its transfer and page-selected overrides do nothing except trace their
 * entry. The constructor must build the controls before the list is requested, because the list
 * holds the radio button fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR.SpeechKit
{
    /// <summary>
    /// UI interface for setting SpeechKitProfileName
    /// </summary>
    internal class SrSpeechKitProfileSettingsAdminOnly : SettingsPanelPageBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settingsPanel">reference to object from conroller implementing ISettingsPanel</param>
        public SrSpeechKitProfileSettingsAdminOnly(Interfaces.ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechKitProfileSettingsAdminOnly", "SrSpeechKitProfileSettingsAdminOnly");

            // Creates the radio button fields. If GetSettingControlDescriptionList ran before this
            // call, it would pass null controls.
            InitializeComponent();
        }

        /// <summary>
        /// Implement IEditPropertyPage
        /// </summary>
        /// <returns>List Of controls and settings that are represented</returns>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechKitProfileSettingsAdminOnly", "GetSettingControlDescriptionList");

            SettingControlDescriptionList lstControlSettings = new SettingControlDescriptionList();

            // The two AddNew calls differ only in their last flag: true here for the
            // author-property button, and false for the predefined-name button.
            SettingControlDescription sCD1 = lstControlSettings.AddNew(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_UseAuthorPropertyForOfflineSR, radSKUseAuthorPropertyForOfflineSR, true, true);
            SettingControlDescription sCD2 = lstControlSettings.AddNew(ValdeZa.SpeechExec.Common.Constants.SettingIDs.SR_SpeechKit_UsePredefinedProfileNameForOfflineSR, radSKUsePredefinedSpeechKitProfileNameForOfflineSR, true, false);
                                    
            // The link is registered only on the first entry's LockData. The second entry's own
            // LockData gets no link here.
            sCD1.LockData.AddRelatedSettingControl(sCD2);

            return lstControlSettings;
        }

        /// <summary>
        /// transfer settings from GUI into local settings list
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            // Nothing is read from the radio buttons in this method apart from the trace call.
            Trace.LogEnter("SrSpeechKitProfileSettingsAdminOnly", "TransferSettingsFromControls");
        }

        /// <summary>
        /// shows settings in GUI
        /// </summary>
        public override void TransferSettingsToControls()
        {
            // No setting value is written to the radio buttons in this method.
            Trace.LogEnter("SrSpeechKitProfileSettingsAdminOnly", "TransferSettingsToControls");
        }

        /// <summary>
        /// called when the page is made visible/selected, do any last minute updates.
        /// </summary>
        public override void PageSelected()
        {
            // No update is made when the page is selected; only entry is traced.
            Trace.LogEnter("SrSpeechKitProfileSettingsAdminOnly", "PageSelected");
        }

        /// <summary>
        /// Release resources.
        /// </summary>
        /// <param name="disposing"> True if Dispose call for explicit de-allocation or False
        /// if Dispose call for implicit de-allocation.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned in InitializeComponent, so this check skips
                // disposing a null container.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Called whether disposing is true or false, so the base page always gets its own
            // release step.
            base.Dispose(disposing);
        }

#region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitProfileSettingsAdminOnly));
            this.grpSKProfileNameForOfflineSR = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblSKProfileNameForOfflineSRExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.radSKUsePredefinedSpeechKitProfileNameForOfflineSR = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.radSKUseAuthorPropertyForOfflineSR = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpSKProfileNameForOfflineSR)).BeginInit();
            this.grpSKProfileNameForOfflineSR.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSKProfileNameForOfflineSR
            // 
            resources.ApplyResources(this.grpSKProfileNameForOfflineSR, "grpSKProfileNameForOfflineSR");
            this.grpSKProfileNameForOfflineSR.Controls.Add(this.lblSKProfileNameForOfflineSRExplanation);
            this.grpSKProfileNameForOfflineSR.Controls.Add(this.radSKUsePredefinedSpeechKitProfileNameForOfflineSR);
            this.grpSKProfileNameForOfflineSR.Controls.Add(this.radSKUseAuthorPropertyForOfflineSR);
            this.grpSKProfileNameForOfflineSR.Name = "grpSKProfileNameForOfflineSR";
            this.grpSKProfileNameForOfflineSR.StyleLibraryName = "NEWSTYLESET";
            this.grpSKProfileNameForOfflineSR.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSKProfileNameForOfflineSRExplanation
            // 
            resources.ApplyResources(this.lblSKProfileNameForOfflineSRExplanation, "lblSKProfileNameForOfflineSRExplanation");
            this.lblSKProfileNameForOfflineSRExplanation.Name = "lblSKProfileNameForOfflineSRExplanation";
            this.lblSKProfileNameForOfflineSRExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSKProfileNameForOfflineSRExplanation.StyleSetName = "ULTRALABEL";
            // 
            // radSKUsePredefinedSpeechKitProfileNameForOfflineSR
            // 
            resources.ApplyResources(this.radSKUsePredefinedSpeechKitProfileNameForOfflineSR, "radSKUsePredefinedSpeechKitProfileNameForOfflineSR");
            this.radSKUsePredefinedSpeechKitProfileNameForOfflineSR.BackColor = System.Drawing.Color.Transparent;
            this.radSKUsePredefinedSpeechKitProfileNameForOfflineSR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSKUsePredefinedSpeechKitProfileNameForOfflineSR.Name = "radSKUsePredefinedSpeechKitProfileNameForOfflineSR";
            this.radSKUsePredefinedSpeechKitProfileNameForOfflineSR.UseVisualStyleBackColor = false;
            // 
            // radSKUseAuthorPropertyForOfflineSR
            // 
            resources.ApplyResources(this.radSKUseAuthorPropertyForOfflineSR, "radSKUseAuthorPropertyForOfflineSR");
            this.radSKUseAuthorPropertyForOfflineSR.BackColor = System.Drawing.Color.Transparent;
            this.radSKUseAuthorPropertyForOfflineSR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSKUseAuthorPropertyForOfflineSR.Name = "radSKUseAuthorPropertyForOfflineSR";
            this.radSKUseAuthorPropertyForOfflineSR.UseVisualStyleBackColor = false;
            // 
            // SrSpeechKitProfileSettingsAdminOnly
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSKProfileNameForOfflineSR);
            this.Name = "SrSpeechKitProfileSettingsAdminOnly";
            ((System.ComponentModel.ISupportInitialize)(this.grpSKProfileNameForOfflineSR)).EndInit();
            this.grpSKProfileNameForOfflineSR.ResumeLayout(false);
            this.ResumeLayout(false);

        }

#endregion

        /// <summary>
        /// Stays null, because the designer code creates no container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle grpSKProfileNameForOfflineSR;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblSKProfileNameForOfflineSRExplanation;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radSKUsePredefinedSpeechKitProfileNameForOfflineSR;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radSKUseAuthorPropertyForOfflineSR;

    }
}
