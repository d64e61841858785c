namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel : TreeSettingsPanelBase, ValdeZa.SpeechExec.UICommon.Interfaces.ISettingsPanel, global::SpeechExec.Core.UI.WinForms.Interfaces.IToolTipProvider
    {
        private void InitializeComponentPart9()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPanel));
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            // 
            // cmbRecordingDevice
            // 
            this.cmbRecordingDevice.FormattingEnabled = true;
            this.cmbRecordingDevice.Name = "cmbRecordingDevice";
            // 
            // lblRecordingDevice
            // 
            resources.ApplyResources(this.lblRecordingDevice, "lblRecordingDevice");
            this.lblRecordingDevice.Name = "lblRecordingDevice";
            this.lblRecordingDevice.StyleLibraryName = "NEWSTYLESET";
            this.lblRecordingDevice.StyleSetName = "ULTRALABEL";
            // 
            // picRecordingDevice
            // 
            resources.ApplyResources(this.picRecordingDevice, "picRecordingDevice");
            this.picRecordingDevice.Name = "picRecordingDevice";
            this.picRecordingDevice.TabStop = false;
            // 
            // grpSoundsAndAudioDevices
            // 
            resources.ApplyResources(this.grpSoundsAndAudioDevices, "grpSoundsAndAudioDevices");
            this.grpSoundsAndAudioDevices.Controls.Add(this.llSoundsAndAudioDevices);
            this.grpSoundsAndAudioDevices.Controls.Add(this.lblSoundsAndAudioDevices);
            this.grpSoundsAndAudioDevices.Name = "grpSoundsAndAudioDevices";
            this.grpSoundsAndAudioDevices.StyleLibraryName = "NEWSTYLESET";
            this.grpSoundsAndAudioDevices.StyleSetName = "ULTRAGRPBOX";
            // 
            // llSoundsAndAudioDevices
            // 
            resources.ApplyResources(this.llSoundsAndAudioDevices, "llSoundsAndAudioDevices");
            this.llSoundsAndAudioDevices.Name = "llSoundsAndAudioDevices";
            this.llSoundsAndAudioDevices.TabStop = true;
            this.llSoundsAndAudioDevices.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSoundsAndAudioDevices_LinkClicked);
            // 
            // lblSoundsAndAudioDevices
            // 
            resources.ApplyResources(this.lblSoundsAndAudioDevices, "lblSoundsAndAudioDevices");
            this.lblSoundsAndAudioDevices.Name = "lblSoundsAndAudioDevices";
            this.lblSoundsAndAudioDevices.StyleLibraryName = "NEWSTYLESET";
            this.lblSoundsAndAudioDevices.StyleSetName = "ULTRALABEL";
            // 
            // grpPlaybackDevice
            // 
            resources.ApplyResources(this.grpPlaybackDevice, "grpPlaybackDevice");
            this.grpPlaybackDevice.Controls.Add(this.picPlaybackDevice);
            this.grpPlaybackDevice.Controls.Add(this.cmbPlaybackDevice);
            this.grpPlaybackDevice.Controls.Add(this.lblPlaybackDevice);
            this.grpPlaybackDevice.Name = "grpPlaybackDevice";
            this.grpPlaybackDevice.StyleLibraryName = "NEWSTYLESET";
            this.grpPlaybackDevice.StyleSetName = "ULTRAGRPBOX";
            // 
            // picPlaybackDevice
            // 
            resources.ApplyResources(this.picPlaybackDevice, "picPlaybackDevice");
            this.picPlaybackDevice.Name = "picPlaybackDevice";
            this.picPlaybackDevice.TabStop = false;
            // 
            // cmbPlaybackDevice
            // 
            resources.ApplyResources(this.cmbPlaybackDevice, "cmbPlaybackDevice");
            this.cmbPlaybackDevice.BackColor = System.Drawing.Color.White;
            this.cmbPlaybackDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlaybackDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbPlaybackDevice.FormattingEnabled = true;
            this.cmbPlaybackDevice.Name = "cmbPlaybackDevice";
            // 
            // lblPlaybackDevice
            // 
            resources.ApplyResources(this.lblPlaybackDevice, "lblPlaybackDevice");
            this.lblPlaybackDevice.Name = "lblPlaybackDevice";
            this.lblPlaybackDevice.StyleLibraryName = "NEWSTYLESET";
            this.lblPlaybackDevice.StyleSetName = "ULTRALABEL";
            // 
            // tpEnterpriseSystemVariables
            // 
            resources.ApplyResources(this.tpEnterpriseSystemVariables, "tpEnterpriseSystemVariables");
            this.tpEnterpriseSystemVariables.Controls.Add(this.grpEntSystemVariables);
            this.tpEnterpriseSystemVariables.Name = "tpEnterpriseSystemVariables";
            // 
            // grpEntSystemVariables
            // 
            resources.ApplyResources(this.grpEntSystemVariables, "grpEntSystemVariables");
            this.grpEntSystemVariables.Controls.Add(this.variableEditor);
            this.grpEntSystemVariables.Controls.Add(this.lblEntSystemVariablesExplanation);
            this.grpEntSystemVariables.Name = "grpEntSystemVariables";
            this.grpEntSystemVariables.StyleLibraryName = "NEWSTYLESET";
            this.grpEntSystemVariables.StyleSetName = "ULTRAGRPBOX";
            // 
            // variableEditor
            // 
            resources.ApplyResources(this.variableEditor, "variableEditor");
            this.variableEditor.ButtonsVisible = false;
            this.variableEditor.Name = "variableEditor";
            this.variableEditor.ReadOnly = false;
            this.variableEditor.VariablesChanged += new System.EventHandler(this.variableEditor_VariablesChanged);
            // 
            // lblEntSystemVariablesExplanation
            // 
            resources.ApplyResources(this.lblEntSystemVariablesExplanation, "lblEntSystemVariablesExplanation");
            this.lblEntSystemVariablesExplanation.Name = "lblEntSystemVariablesExplanation";
            this.lblEntSystemVariablesExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblEntSystemVariablesExplanation.StyleSetName = "ULTRALABEL";
            // 
            // tpSrSettings
            // 
            resources.ApplyResources(this.tpSrSettings, "tpSrSettings");
            this.tpSrSettings.Controls.Add(this.grbSrSettings);
            this.tpSrSettings.Name = "tpSrSettings";
            // 
            // grbSrSettings
            // 
            resources.ApplyResources(this.grbSrSettings, "grbSrSettings");
            this.grbSrSettings.Controls.Add(this.btnSRCreateDragonProfile);
            this.grbSrSettings.Controls.Add(this.picSRSettingsLicNotAvailable);
            this.grbSrSettings.Controls.Add(this.panSRSettings);
            this.grbSrSettings.Name = "grbSrSettings";
            this.grbSrSettings.StyleLibraryName = "NEWSTYLESET";
            this.grbSrSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSRCreateDragonProfile
            // 
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "";
            this.btnSRCreateDragonProfile.Appearance = appearance30;
            resources.ApplyResources(this.btnSRCreateDragonProfile, "btnSRCreateDragonProfile");
            this.btnSRCreateDragonProfile.Name = "btnSRCreateDragonProfile";
            this.btnSRCreateDragonProfile.Click += new System.EventHandler(this.btnSRCreateDragonProfile_Click);
            // 
            // picSRSettingsLicNotAvailable
            // 
            this.picSRSettingsLicNotAvailable.Image = Properties.Resources.warning_16x16;
            resources.ApplyResources(this.picSRSettingsLicNotAvailable, "picSRSettingsLicNotAvailable");
            this.picSRSettingsLicNotAvailable.Name = "picSRSettingsLicNotAvailable";
            this.picSRSettingsLicNotAvailable.TabStop = false;
            // 
            // panSRSettings
            // 
            resources.ApplyResources(this.panSRSettings, "panSRSettings");
            // 
            // panSRSettings.ClientArea
            // 
            this.panSRSettings.ClientArea.Controls.Add(this.btnSrBrowseCustomDragonProfileFolder);
            this.panSRSettings.ClientArea.Controls.Add(this.txtSrCustomDragonProfileFolderPath);
            this.panSRSettings.ClientArea.Controls.Add(this.chkSrCustomLocalDragonProfileFolderEnabled);
            this.panSRSettings.ClientArea.Controls.Add(this.radSrIsLocalProfileUsed);
            this.panSRSettings.ClientArea.Controls.Add(this.lnkSrEnableSrDuringDPMDownload);
            this.panSRSettings.ClientArea.Controls.Add(this.lblDragonErrorDescription);
            this.panSRSettings.ClientArea.Controls.Add(this.radSrIsSimpleRoamingUsed);
            this.panSRSettings.ClientArea.Controls.Add(this.grpSRDragonUserProfileSettings);
            this.panSRSettings.ClientArea.Controls.Add(this.lblRoamingFolderPath);
            this.panSRSettings.ClientArea.Controls.Add(this.btnSrPromoteLocalUser);
            this.panSRSettings.ClientArea.Controls.Add(this.txtSrRoamingFolderPath);
            this.panSRSettings.ClientArea.Controls.Add(this.btnSrBrowseRoamingFolder);
            this.panSRSettings.Name = "panSRSettings";
            // 
            // btnSrBrowseCustomDragonProfileFolder
            // 
            resources.ApplyResources(this.btnSrBrowseCustomDragonProfileFolder, "btnSrBrowseCustomDragonProfileFolder");
            this.btnSrBrowseCustomDragonProfileFolder.Name = "btnSrBrowseCustomDragonProfileFolder";
            // 
            // txtSrCustomDragonProfileFolderPath
            // 
            resources.ApplyResources(this.txtSrCustomDragonProfileFolderPath, "txtSrCustomDragonProfileFolderPath");
            this.txtSrCustomDragonProfileFolderPath.Name = "txtSrCustomDragonProfileFolderPath";
            this.txtSrCustomDragonProfileFolderPath.ReadOnly = true;
            this.txtSrCustomDragonProfileFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.txtSrCustomDragonProfileFolderPath.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // chkSrCustomLocalDragonProfileFolderEnabled
            // 
            resources.ApplyResources(this.chkSrCustomLocalDragonProfileFolderEnabled, "chkSrCustomLocalDragonProfileFolderEnabled");
            this.chkSrCustomLocalDragonProfileFolderEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSrCustomLocalDragonProfileFolderEnabled.Name = "chkSrCustomLocalDragonProfileFolderEnabled";
            this.chkSrCustomLocalDragonProfileFolderEnabled.UseVisualStyleBackColor = true;
            // 
            // radSrIsLocalProfileUsed
            // 
            resources.ApplyResources(this.radSrIsLocalProfileUsed, "radSrIsLocalProfileUsed");
            this.radSrIsLocalProfileUsed.BackColor = System.Drawing.Color.Transparent;
            this.radSrIsLocalProfileUsed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSrIsLocalProfileUsed.Name = "radSrIsLocalProfileUsed";
            this.radSrIsLocalProfileUsed.TabStop = true;
            this.radSrIsLocalProfileUsed.UseVisualStyleBackColor = true;
            // 
            // lnkSrEnableSrDuringDPMDownload
            // 
            resources.ApplyResources(this.lnkSrEnableSrDuringDPMDownload, "lnkSrEnableSrDuringDPMDownload");
            this.lnkSrEnableSrDuringDPMDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lnkSrEnableSrDuringDPMDownload.Name = "lnkSrEnableSrDuringDPMDownload";
            this.lnkSrEnableSrDuringDPMDownload.TabStop = true;
            this.lnkSrEnableSrDuringDPMDownload.UseCompatibleTextRendering = true;
            this.lnkSrEnableSrDuringDPMDownload.UseLinkAreaTags = true;
            this.lnkSrEnableSrDuringDPMDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSrEnableSrDuringDPMDownload_LinkClicked);
            // 
            // lblDragonErrorDescription
            // 
            resources.ApplyResources(this.lblDragonErrorDescription, "lblDragonErrorDescription");
            this.lblDragonErrorDescription.Name = "lblDragonErrorDescription";
            this.lblDragonErrorDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblDragonErrorDescription.StyleSetName = "ULTRALABEL";
            // 
            // radSrIsSimpleRoamingUsed
            // 
            resources.ApplyResources(this.radSrIsSimpleRoamingUsed, "radSrIsSimpleRoamingUsed");
            this.radSrIsSimpleRoamingUsed.BackColor = System.Drawing.Color.Transparent;
            this.radSrIsSimpleRoamingUsed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSrIsSimpleRoamingUsed.Name = "radSrIsSimpleRoamingUsed";
            this.radSrIsSimpleRoamingUsed.TabStop = true;
            this.radSrIsSimpleRoamingUsed.UseVisualStyleBackColor = true;
            // 
            // grpSRDragonUserProfileSettings
            // 
            resources.ApplyResources(this.grpSRDragonUserProfileSettings, "grpSRDragonUserProfileSettings");
            this.grpSRDragonUserProfileSettings.Controls.Add(this.picSrSettingsOnlineSourceError);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.pnlSRTrainProfileExpandingContainer2);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.lblSrDragonOfflineSpeaker);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.pnlSRTrainProfileExpandingContainer);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.picSRSpeakerCollisionWarning);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.picSrDragonOfflineSource);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.picSrDragonOnlineSource);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.cmbSrDragonOfflineSpeaker);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.picSrDragonTopic);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.cmbSrDragonSpeaker);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.picSrDragonUserName);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.cmbSrDragonTopic);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.cmbSrDragonUserName);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.lblSrDragonSpeaker);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.lblSrDragonTopic);
            this.grpSRDragonUserProfileSettings.Controls.Add(this.lblSrDragonUserName);
            this.grpSRDragonUserProfileSettings.Name = "grpSRDragonUserProfileSettings";
            this.grpSRDragonUserProfileSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpSRDragonUserProfileSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // picSrSettingsOnlineSourceError
            // 
            resources.ApplyResources(this.picSrSettingsOnlineSourceError, "picSrSettingsOnlineSourceError");
            this.picSrSettingsOnlineSourceError.Name = "picSrSettingsOnlineSourceError";
            this.picSrSettingsOnlineSourceError.TabStop = false;
            // 
            // pnlSRTrainProfileExpandingContainer2
            // 
            resources.ApplyResources(this.pnlSRTrainProfileExpandingContainer2, "pnlSRTrainProfileExpandingContainer2");
            this.pnlSRTrainProfileExpandingContainer2.BackColorInternal = System.Drawing.Color.Transparent;
            // 
            // pnlSRTrainProfileExpandingContainer2.ClientArea
            // 
            this.pnlSRTrainProfileExpandingContainer2.ClientArea.Controls.Add(this.picSROfflineRoamingSourceCreationWarning);
            this.pnlSRTrainProfileExpandingContainer2.ClientArea.Controls.Add(this.panel3);
            this.pnlSRTrainProfileExpandingContainer2.ClientArea.Controls.Add(this.btnSrCreateDpmSource);
            this.pnlSRTrainProfileExpandingContainer2.ClientArea.Controls.Add(this.panel2);
            this.pnlSRTrainProfileExpandingContainer2.ClientArea.Controls.Add(this.btnSrTrainProfileExternal);
            this.pnlSRTrainProfileExpandingContainer2.Name = "pnlSRTrainProfileExpandingContainer2";
            // 
            // picSROfflineRoamingSourceCreationWarning
            // 
            resources.ApplyResources(this.picSROfflineRoamingSourceCreationWarning, "picSROfflineRoamingSourceCreationWarning");
            this.picSROfflineRoamingSourceCreationWarning.Image = Properties.Resources.warning_16x16;
            this.picSROfflineRoamingSourceCreationWarning.Name = "picSROfflineRoamingSourceCreationWarning";
            this.picSROfflineRoamingSourceCreationWarning.TabStop = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnSrCreateDpmSource
            // 
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "";
            this.btnSrCreateDpmSource.Appearance = appearance31;
            resources.ApplyResources(this.btnSrCreateDpmSource, "btnSrCreateDpmSource");
            this.btnSrCreateDpmSource.Name = "btnSrCreateDpmSource";
            this.btnSrCreateDpmSource.Click += new System.EventHandler(this.btnSrCreateDpmSource_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnSrTrainProfileExternal
            // 
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "";
            this.btnSrTrainProfileExternal.Appearance = appearance32;
            resources.ApplyResources(this.btnSrTrainProfileExternal, "btnSrTrainProfileExternal");
            this.btnSrTrainProfileExternal.Name = "btnSrTrainProfileExternal";
            this.btnSrTrainProfileExternal.Click += new System.EventHandler(this.btnSrTrainProfileExternal_Click);
            // 
            // lblSrDragonOfflineSpeaker
            // 
            resources.ApplyResources(this.lblSrDragonOfflineSpeaker, "lblSrDragonOfflineSpeaker");
            this.lblSrDragonOfflineSpeaker.Name = "lblSrDragonOfflineSpeaker";
            this.lblSrDragonOfflineSpeaker.StyleLibraryName = "NEWSTYLESET";
            this.lblSrDragonOfflineSpeaker.StyleSetName = "ULTRALABEL";
            // 
            // pnlSRTrainProfileExpandingContainer
            // 
            resources.ApplyResources(this.pnlSRTrainProfileExpandingContainer, "pnlSRTrainProfileExpandingContainer");
            this.pnlSRTrainProfileExpandingContainer.BackColorInternal = System.Drawing.Color.Transparent;
            // 
            // pnlSRTrainProfileExpandingContainer.ClientArea
            // 
            this.pnlSRTrainProfileExpandingContainer.ClientArea.Controls.Add(this.btnSrTrainProfile);
            this.pnlSRTrainProfileExpandingContainer.Name = "pnlSRTrainProfileExpandingContainer";
            // 
            // btnSrTrainProfile
            // 
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "";
            this.btnSrTrainProfile.Appearance = appearance33;
            resources.ApplyResources(this.btnSrTrainProfile, "btnSrTrainProfile");
            this.btnSrTrainProfile.Name = "btnSrTrainProfile";
            this.btnSrTrainProfile.Click += new System.EventHandler(this.btnSrTrainProfile_Click);
            // 
            // picSRSpeakerCollisionWarning
            // 
            this.picSRSpeakerCollisionWarning.Image = Properties.Resources.warning_16x16;
            resources.ApplyResources(this.picSRSpeakerCollisionWarning, "picSRSpeakerCollisionWarning");
            this.picSRSpeakerCollisionWarning.Name = "picSRSpeakerCollisionWarning";
            this.picSRSpeakerCollisionWarning.TabStop = false;
            // 
            // picSrDragonOfflineSource
            // 
            resources.ApplyResources(this.picSrDragonOfflineSource, "picSrDragonOfflineSource");
            this.picSrDragonOfflineSource.Name = "picSrDragonOfflineSource";
            this.picSrDragonOfflineSource.TabStop = false;
            // 
            // picSrDragonOnlineSource
            // 
            resources.ApplyResources(this.picSrDragonOnlineSource, "picSrDragonOnlineSource");
            this.picSrDragonOnlineSource.Name = "picSrDragonOnlineSource";
            this.picSrDragonOnlineSource.TabStop = false;
            // 
            // cmbSrDragonOfflineSpeaker
            // 
            resources.ApplyResources(this.cmbSrDragonOfflineSpeaker, "cmbSrDragonOfflineSpeaker");
            this.cmbSrDragonOfflineSpeaker.BackColor = System.Drawing.Color.White;
            this.cmbSrDragonOfflineSpeaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSrDragonOfflineSpeaker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSrDragonOfflineSpeaker.FormattingEnabled = true;
            this.cmbSrDragonOfflineSpeaker.Name = "cmbSrDragonOfflineSpeaker";
            this.cmbSrDragonOfflineSpeaker.DropDown += new System.EventHandler(this.DragonProfileComboBox_DropDown);
            // 
            // picSrDragonTopic
            // 
            resources.ApplyResources(this.picSrDragonTopic, "picSrDragonTopic");
            this.picSrDragonTopic.Name = "picSrDragonTopic";
            this.picSrDragonTopic.TabStop = false;
            // 
            // cmbSrDragonSpeaker
            // 
            resources.ApplyResources(this.cmbSrDragonSpeaker, "cmbSrDragonSpeaker");
            this.cmbSrDragonSpeaker.BackColor = System.Drawing.Color.White;
            this.cmbSrDragonSpeaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSrDragonSpeaker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSrDragonSpeaker.FormattingEnabled = true;
            this.cmbSrDragonSpeaker.Name = "cmbSrDragonSpeaker";
            this.cmbSrDragonSpeaker.DropDown += new System.EventHandler(this.DragonProfileComboBox_DropDown);
            // 
            // picSrDragonUserName
            // 
            resources.ApplyResources(this.picSrDragonUserName, "picSrDragonUserName");
            this.picSrDragonUserName.Name = "picSrDragonUserName";
            this.picSrDragonUserName.TabStop = false;
            // 
            // cmbSrDragonTopic
            // 
            resources.ApplyResources(this.cmbSrDragonTopic, "cmbSrDragonTopic");
            this.cmbSrDragonTopic.BackColor = System.Drawing.Color.White;
            this.cmbSrDragonTopic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSrDragonTopic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSrDragonTopic.FormattingEnabled = true;
            this.cmbSrDragonTopic.Name = "cmbSrDragonTopic";
            this.cmbSrDragonTopic.DropDown += new System.EventHandler(this.DragonProfileComboBox_DropDown);
            // 
            // cmbSrDragonUserName
            // 
            resources.ApplyResources(this.cmbSrDragonUserName, "cmbSrDragonUserName");
            this.cmbSrDragonUserName.BackColor = System.Drawing.Color.White;
            this.cmbSrDragonUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSrDragonUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSrDragonUserName.FormattingEnabled = true;
            this.cmbSrDragonUserName.Name = "cmbSrDragonUserName";
            this.cmbSrDragonUserName.DropDown += new System.EventHandler(this.DragonProfileComboBox_DropDown);
            // 
            // lblSrDragonSpeaker
            // 
            resources.ApplyResources(this.lblSrDragonSpeaker, "lblSrDragonSpeaker");
            this.lblSrDragonSpeaker.Name = "lblSrDragonSpeaker";
            this.lblSrDragonSpeaker.StyleLibraryName = "NEWSTYLESET";
            this.lblSrDragonSpeaker.StyleSetName = "ULTRALABEL";
            // 
            // lblSrDragonTopic
            // 
            resources.ApplyResources(this.lblSrDragonTopic, "lblSrDragonTopic");
            this.lblSrDragonTopic.Name = "lblSrDragonTopic";
            this.lblSrDragonTopic.StyleLibraryName = "NEWSTYLESET";
            this.lblSrDragonTopic.StyleSetName = "ULTRALABEL";
            // 
            // lblSrDragonUserName
            // 
            resources.ApplyResources(this.lblSrDragonUserName, "lblSrDragonUserName");
            this.lblSrDragonUserName.Name = "lblSrDragonUserName";
            this.lblSrDragonUserName.StyleLibraryName = "NEWSTYLESET";
            this.lblSrDragonUserName.StyleSetName = "ULTRALABEL";
            // 
            // lblRoamingFolderPath
            // 
            resources.ApplyResources(this.lblRoamingFolderPath, "lblRoamingFolderPath");
            this.lblRoamingFolderPath.Name = "lblRoamingFolderPath";
            this.lblRoamingFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.lblRoamingFolderPath.StyleSetName = "ULTRALABEL";
            // 
            // btnSrPromoteLocalUser
            // 
            resources.ApplyResources(appearance34, "appearance34");
            appearance34.ForceApplyResources = "";
            this.btnSrPromoteLocalUser.Appearance = appearance34;
            resources.ApplyResources(this.btnSrPromoteLocalUser, "btnSrPromoteLocalUser");
            this.btnSrPromoteLocalUser.Name = "btnSrPromoteLocalUser";
            this.btnSrPromoteLocalUser.Click += new System.EventHandler(this.btnSrPromoteLocalUser_Click);
            // 
            // txtSrRoamingFolderPath
            // 
            resources.ApplyResources(this.txtSrRoamingFolderPath, "txtSrRoamingFolderPath");
            this.txtSrRoamingFolderPath.Name = "txtSrRoamingFolderPath";
            this.txtSrRoamingFolderPath.ReadOnly = true;
            this.txtSrRoamingFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.txtSrRoamingFolderPath.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // btnSrBrowseRoamingFolder
            // 
            resources.ApplyResources(this.btnSrBrowseRoamingFolder, "btnSrBrowseRoamingFolder");
            this.btnSrBrowseRoamingFolder.Name = "btnSrBrowseRoamingFolder";
            this.btnSrBrowseRoamingFolder.Click += new System.EventHandler(this.btnSrBrowseRoamingFolder_Click);
            // 
            // tpDpmSrSettings
            // 
            resources.ApplyResources(this.tpDpmSrSettings, "tpDpmSrSettings");
            this.tpDpmSrSettings.Controls.Add(this.grpDpmSrSettings);
            this.tpDpmSrSettings.Name = "tpDpmSrSettings";
            // 
            // grpDpmSrSettings
            // 
            resources.ApplyResources(this.grpDpmSrSettings, "grpDpmSrSettings");
            this.grpDpmSrSettings.Controls.Add(this.panDpmSrSettingsDock);
            this.grpDpmSrSettings.Controls.Add(this.panSrEnabledAfterDpmDownload);
            this.grpDpmSrSettings.Controls.Add(this.chkSrEnabledAfterDpmDownloadCriteria);
            this.grpDpmSrSettings.Controls.Add(this.panDpmSrSettingsDetails);
            this.grpDpmSrSettings.Name = "grpDpmSrSettings";
            this.grpDpmSrSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpDpmSrSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // panDpmSrSettingsDock
            // 
            resources.ApplyResources(this.panDpmSrSettingsDock, "panDpmSrSettingsDock");
            // 
            // panDpmSrSettingsDock.ClientArea
            // 
            this.panDpmSrSettingsDock.ClientArea.Controls.Add(this.txtSrEnabledAfterDpmDownloadCriteria);
            this.panDpmSrSettingsDock.ClientArea.Controls.Add(this.panDpmSrSettingsSpacer2);
            this.panDpmSrSettingsDock.ClientArea.Controls.Add(this.lblSrEnabledAfterDpmDownloadEquals);
            this.panDpmSrSettingsDock.ClientArea.Controls.Add(this.panDpmSrSettingsSpacer1);
            this.panDpmSrSettingsDock.ClientArea.Controls.Add(this.cmbSrEnabledAfterDpmDownloadCriteria);
            this.panDpmSrSettingsDock.Name = "panDpmSrSettingsDock";
            // 
            // txtSrEnabledAfterDpmDownloadCriteria
            // 
            resources.ApplyResources(this.txtSrEnabledAfterDpmDownloadCriteria, "txtSrEnabledAfterDpmDownloadCriteria");
            this.txtSrEnabledAfterDpmDownloadCriteria.Name = "txtSrEnabledAfterDpmDownloadCriteria";
            this.txtSrEnabledAfterDpmDownloadCriteria.StyleLibraryName = "NEWSTYLESET";
            this.txtSrEnabledAfterDpmDownloadCriteria.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // panDpmSrSettingsSpacer2
            // 
            resources.ApplyResources(this.panDpmSrSettingsSpacer2, "panDpmSrSettingsSpacer2");
            this.panDpmSrSettingsSpacer2.Name = "panDpmSrSettingsSpacer2";
            // 
            // lblSrEnabledAfterDpmDownloadEquals
            // 
            resources.ApplyResources(this.lblSrEnabledAfterDpmDownloadEquals, "lblSrEnabledAfterDpmDownloadEquals");
            this.lblSrEnabledAfterDpmDownloadEquals.Name = "lblSrEnabledAfterDpmDownloadEquals";
            this.lblSrEnabledAfterDpmDownloadEquals.StyleLibraryName = "NEWSTYLESET";
            this.lblSrEnabledAfterDpmDownloadEquals.StyleSetName = "ULTRALABEL";
            // 
            // panDpmSrSettingsSpacer1
            // 
            resources.ApplyResources(this.panDpmSrSettingsSpacer1, "panDpmSrSettingsSpacer1");
            this.panDpmSrSettingsSpacer1.Name = "panDpmSrSettingsSpacer1";
            // 
            // cmbSrEnabledAfterDpmDownloadCriteria
            // 
            this.cmbSrEnabledAfterDpmDownloadCriteria.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.cmbSrEnabledAfterDpmDownloadCriteria, "cmbSrEnabledAfterDpmDownloadCriteria");
            this.cmbSrEnabledAfterDpmDownloadCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSrEnabledAfterDpmDownloadCriteria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbSrEnabledAfterDpmDownloadCriteria.FormattingEnabled = true;
            this.cmbSrEnabledAfterDpmDownloadCriteria.Name = "cmbSrEnabledAfterDpmDownloadCriteria";
            // 
            // panSrEnabledAfterDpmDownload
            // 
            resources.ApplyResources(this.panSrEnabledAfterDpmDownload, "panSrEnabledAfterDpmDownload");
            // 
            // panSrEnabledAfterDpmDownload.ClientArea
            // 
            this.panSrEnabledAfterDpmDownload.ClientArea.Controls.Add(this.picSrEnabledAfterDpmDownload);
            this.panSrEnabledAfterDpmDownload.ClientArea.Controls.Add(this.chkSrEnabledAfterDpmDownload);
            this.panSrEnabledAfterDpmDownload.Name = "panSrEnabledAfterDpmDownload";
            // 
            // picSrEnabledAfterDpmDownload
            // 
            resources.ApplyResources(this.picSrEnabledAfterDpmDownload, "picSrEnabledAfterDpmDownload");
            this.picSrEnabledAfterDpmDownload.Image = Properties.Resources.warning_16x16;
            this.picSrEnabledAfterDpmDownload.Name = "picSrEnabledAfterDpmDownload";
            this.picSrEnabledAfterDpmDownload.TabStop = false;
            // 
            // chkSrEnabledAfterDpmDownload
            // 
            resources.ApplyResources(this.chkSrEnabledAfterDpmDownload, "chkSrEnabledAfterDpmDownload");
            this.chkSrEnabledAfterDpmDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSrEnabledAfterDpmDownload.Name = "chkSrEnabledAfterDpmDownload";
            this.chkSrEnabledAfterDpmDownload.UseVisualStyleBackColor = true;
            this.chkSrEnabledAfterDpmDownload.Click += new System.EventHandler(this.chkSrEnabledAfterDpmDownload_Click);
            // 
            // chkSrEnabledAfterDpmDownloadCriteria
            // 
            this.chkSrEnabledAfterDpmDownloadCriteria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chkSrEnabledAfterDpmDownloadCriteria, "chkSrEnabledAfterDpmDownloadCriteria");
            this.chkSrEnabledAfterDpmDownloadCriteria.Name = "chkSrEnabledAfterDpmDownloadCriteria";
            this.chkSrEnabledAfterDpmDownloadCriteria.UseVisualStyleBackColor = true;
            // 
            // panDpmSrSettingsDetails
            // 
            resources.ApplyResources(this.panDpmSrSettingsDetails, "panDpmSrSettingsDetails");
            // 
            // panDpmSrSettingsDetails.ClientArea
            // 
            this.panDpmSrSettingsDetails.ClientArea.Controls.Add(this.lblDpmSrKeyword1);
            this.panDpmSrSettingsDetails.ClientArea.Controls.Add(this.lblDpmSrSyncGuide);
            this.panDpmSrSettingsDetails.ClientArea.Controls.Add(this.lblDpmSrAvailProfiles);
            this.panDpmSrSettingsDetails.ClientArea.Controls.Add(this.lnkDPMSrRecordingFormat);
            this.panDpmSrSettingsDetails.ClientArea.Controls.Add(this.btnDpmSRSynchronize);
            this.panDpmSrSettingsDetails.ClientArea.Controls.Add(this.cmbDpmSRAvailableProfiles);
            this.panDpmSrSettingsDetails.Name = "panDpmSrSettingsDetails";
            // 
            // lblDpmSrKeyword1
            // 
            resources.ApplyResources(this.lblDpmSrKeyword1, "lblDpmSrKeyword1");
            this.lblDpmSrKeyword1.Name = "lblDpmSrKeyword1";
            this.lblDpmSrKeyword1.StyleLibraryName = "NEWSTYLESET";
            this.lblDpmSrKeyword1.StyleSetName = "ULTRALABEL";
            // 
            // lblDpmSrSyncGuide
            // 
            resources.ApplyResources(this.lblDpmSrSyncGuide, "lblDpmSrSyncGuide");
            this.lblDpmSrSyncGuide.Name = "lblDpmSrSyncGuide";
            this.lblDpmSrSyncGuide.StyleLibraryName = "NEWSTYLESET";
            this.lblDpmSrSyncGuide.StyleSetName = "ULTRALABEL";
            // 
            // lblDpmSrAvailProfiles
            // 
            resources.ApplyResources(this.lblDpmSrAvailProfiles, "lblDpmSrAvailProfiles");
            this.lblDpmSrAvailProfiles.Name = "lblDpmSrAvailProfiles";
            this.lblDpmSrAvailProfiles.StyleLibraryName = "NEWSTYLESET";
            this.lblDpmSrAvailProfiles.StyleSetName = "ULTRALABEL";
            // 
            // lnkDPMSrRecordingFormat
            // 
            resources.ApplyResources(this.lnkDPMSrRecordingFormat, "lnkDPMSrRecordingFormat");
            this.lnkDPMSrRecordingFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.lnkDPMSrRecordingFormat.Name = "lnkDPMSrRecordingFormat";
            this.lnkDPMSrRecordingFormat.TabStop = true;
            this.lnkDPMSrRecordingFormat.UseCompatibleTextRendering = true;
            this.lnkDPMSrRecordingFormat.UseLinkAreaTags = true;
            this.lnkDPMSrRecordingFormat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDPMSrRecordingFormat_LinkClicked);
            // 
            // btnDpmSRSynchronize
            // 
            resources.ApplyResources(this.btnDpmSRSynchronize, "btnDpmSRSynchronize");
            this.btnDpmSRSynchronize.Name = "btnDpmSRSynchronize";
            this.btnDpmSRSynchronize.Click += new System.EventHandler(this.btnDpmSRSynchronize_Click);
            // 
            // cmbDpmSRAvailableProfiles
            // 
            resources.ApplyResources(this.cmbDpmSRAvailableProfiles, "cmbDpmSRAvailableProfiles");
            this.cmbDpmSRAvailableProfiles.BackColor = System.Drawing.Color.White;
            this.cmbDpmSRAvailableProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDpmSRAvailableProfiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbDpmSRAvailableProfiles.FormattingEnabled = true;
            this.cmbDpmSRAvailableProfiles.Name = "cmbDpmSRAvailableProfiles";
            // 
            // tpSrOptions
            // 
            resources.ApplyResources(this.tpSrOptions, "tpSrOptions");
            this.tpSrOptions.Controls.Add(this.pnlSrOptionsDock);
            this.tpSrOptions.Name = "tpSrOptions";
            // 
            // pnlSrOptionsDock
            // 
            resources.ApplyResources(this.pnlSrOptionsDock, "pnlSrOptionsDock");
            // 
            // pnlSrOptionsDock.ClientArea
            // 
            this.pnlSrOptionsDock.ClientArea.Controls.Add(this.grbSrRecordingFormat);
            this.pnlSrOptionsDock.ClientArea.Controls.Add(this.pnlSrOptionsFillPanel);
            this.pnlSrOptionsDock.ClientArea.Controls.Add(this.grbSrSyncRecognitionSettings);
            this.pnlSrOptionsDock.Name = "pnlSrOptionsDock";
            this.pnlSrOptionsDock.Tag = "ErrorTopLeft";
            // 
            // grbSrRecordingFormat
            // 
            this.grbSrRecordingFormat.Controls.Add(this.radSrRecordingFormatNative);
            this.grbSrRecordingFormat.Controls.Add(this.radSrRecordingFormatQP);
            this.grbSrRecordingFormat.Controls.Add(this.lblSrRecordingFormatDescription);
            resources.ApplyResources(this.grbSrRecordingFormat, "grbSrRecordingFormat");
            this.grbSrRecordingFormat.Name = "grbSrRecordingFormat";
            this.grbSrRecordingFormat.StyleLibraryName = "NEWSTYLESET";
            this.grbSrRecordingFormat.StyleSetName = "ULTRAGRPBOX";
            this.grbSrRecordingFormat.Tag = "ErrorTopLeft";
            // 
            // radSrRecordingFormatNative
            // 
            resources.ApplyResources(this.radSrRecordingFormatNative, "radSrRecordingFormatNative");
            this.radSrRecordingFormatNative.BackColor = System.Drawing.Color.Transparent;
            this.radSrRecordingFormatNative.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSrRecordingFormatNative.Name = "radSrRecordingFormatNative";
            this.radSrRecordingFormatNative.TabStop = true;
            this.radSrRecordingFormatNative.UseVisualStyleBackColor = true;
            // 
            // radSrRecordingFormatQP
            // 
            resources.ApplyResources(this.radSrRecordingFormatQP, "radSrRecordingFormatQP");
            this.radSrRecordingFormatQP.BackColor = System.Drawing.Color.Transparent;
            this.radSrRecordingFormatQP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radSrRecordingFormatQP.Name = "radSrRecordingFormatQP";
            this.radSrRecordingFormatQP.TabStop = true;
            this.radSrRecordingFormatQP.UseVisualStyleBackColor = true;
            // 
            // lblSrRecordingFormatDescription
            // 
            resources.ApplyResources(this.lblSrRecordingFormatDescription, "lblSrRecordingFormatDescription");
            this.lblSrRecordingFormatDescription.Name = "lblSrRecordingFormatDescription";
            this.lblSrRecordingFormatDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblSrRecordingFormatDescription.StyleSetName = "ULTRALABEL";
            // 
            // pnlSrOptionsFillPanel
            // 
            resources.ApplyResources(this.pnlSrOptionsFillPanel, "pnlSrOptionsFillPanel");
            this.pnlSrOptionsFillPanel.Name = "pnlSrOptionsFillPanel";
            // 
            // grbSrSyncRecognitionSettings
            // 
            this.grbSrSyncRecognitionSettings.Controls.Add(this.pnlBatchCorrectionOptions);
            this.grbSrSyncRecognitionSettings.Controls.Add(this.lblBatchSrDescription);
            this.grbSrSyncRecognitionSettings.Controls.Add(this.radBatchSrEnabled);
            this.grbSrSyncRecognitionSettings.Controls.Add(this.lblOnlineSrDescription);
            this.grbSrSyncRecognitionSettings.Controls.Add(this.radOnlineSrEnabled);
            this.grbSrSyncRecognitionSettings.Controls.Add(this.lblSyncSrMode);
            resources.ApplyResources(this.grbSrSyncRecognitionSettings, "grbSrSyncRecognitionSettings");
            this.grbSrSyncRecognitionSettings.Name = "grbSrSyncRecognitionSettings";
            this.grbSrSyncRecognitionSettings.StyleLibraryName = "NEWSTYLESET";
            this.grbSrSyncRecognitionSettings.StyleSetName = "ULTRAGRPBOX";
            this.grbSrSyncRecognitionSettings.Tag = "ErrorTopLeft";
            // 
            // pnlBatchCorrectionOptions
            // 
            resources.ApplyResources(this.pnlBatchCorrectionOptions, "pnlBatchCorrectionOptions");
            this.pnlBatchCorrectionOptions.Name = "pnlBatchCorrectionOptions";
            // 
            // lblBatchSrDescription
            // 
            resources.ApplyResources(this.lblBatchSrDescription, "lblBatchSrDescription");
            this.lblBatchSrDescription.Name = "lblBatchSrDescription";
            this.lblBatchSrDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblBatchSrDescription.StyleSetName = "ULTRALABEL";
            // 
            // radBatchSrEnabled
            // 
            resources.ApplyResources(this.radBatchSrEnabled, "radBatchSrEnabled");
            this.radBatchSrEnabled.BackColor = System.Drawing.Color.Transparent;
            this.radBatchSrEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radBatchSrEnabled.Name = "radBatchSrEnabled";
            this.radBatchSrEnabled.TabStop = true;
            this.radBatchSrEnabled.UseVisualStyleBackColor = true;
            // 
            // lblOnlineSrDescription
            // 
            resources.ApplyResources(this.lblOnlineSrDescription, "lblOnlineSrDescription");
            this.lblOnlineSrDescription.Name = "lblOnlineSrDescription";
            this.lblOnlineSrDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblOnlineSrDescription.StyleSetName = "ULTRALABEL";
            // 
            // radOnlineSrEnabled
            // 
            resources.ApplyResources(this.radOnlineSrEnabled, "radOnlineSrEnabled");
            this.radOnlineSrEnabled.BackColor = System.Drawing.Color.Transparent;
            this.radOnlineSrEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radOnlineSrEnabled.Name = "radOnlineSrEnabled";
            this.radOnlineSrEnabled.TabStop = true;
            this.radOnlineSrEnabled.UseVisualStyleBackColor = true;
            // 
            // lblSyncSrMode
            // 
            resources.ApplyResources(this.lblSyncSrMode, "lblSyncSrMode");
            this.lblSyncSrMode.Name = "lblSyncSrMode";
            this.lblSyncSrMode.StyleLibraryName = "NEWSTYLESET";
            this.lblSyncSrMode.StyleSetName = "ULTRALABEL";
            // 
            // tpSrOfflineDragonRec
            // 
            this.tpSrOfflineDragonRec.Controls.Add(this.ultraPanel1);
            resources.ApplyResources(this.tpSrOfflineDragonRec, "tpSrOfflineDragonRec");
            this.tpSrOfflineDragonRec.Name = "tpSrOfflineDragonRec";
            // 
            // ultraPanel1
            // 
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.grbSROfflineAutomaticRetry);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraPanel2);
            this.ultraPanel1.ClientArea.Controls.Add(this.grbSROfflineRecSettings);
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // grbSROfflineAutomaticRetry
            // 
            this.grbSROfflineAutomaticRetry.Controls.Add(this.lblSROfflineAutomaticRetryDescription);
            this.grbSROfflineAutomaticRetry.Controls.Add(this.chkSROfflineAutomaticRetry);
            this.grbSROfflineAutomaticRetry.Controls.Add(this.lblSROfflineAutomaticRetryMaxRetries);
            this.grbSROfflineAutomaticRetry.Controls.Add(this.nupdSROfflineAutomaticRetryMaxRetries);
            resources.ApplyResources(this.grbSROfflineAutomaticRetry, "grbSROfflineAutomaticRetry");
            this.grbSROfflineAutomaticRetry.Name = "grbSROfflineAutomaticRetry";
            this.grbSROfflineAutomaticRetry.StyleLibraryName = "NEWSTYLESET";
            this.grbSROfflineAutomaticRetry.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSROfflineAutomaticRetryDescription
            // 
            resources.ApplyResources(this.lblSROfflineAutomaticRetryDescription, "lblSROfflineAutomaticRetryDescription");
            this.lblSROfflineAutomaticRetryDescription.Name = "lblSROfflineAutomaticRetryDescription";
            this.lblSROfflineAutomaticRetryDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblSROfflineAutomaticRetryDescription.StyleSetName = "ULTRALABEL";
            // 
            // chkSROfflineAutomaticRetry
            // 
            resources.ApplyResources(this.chkSROfflineAutomaticRetry, "chkSROfflineAutomaticRetry");
            this.chkSROfflineAutomaticRetry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSROfflineAutomaticRetry.Name = "chkSROfflineAutomaticRetry";
            this.chkSROfflineAutomaticRetry.UseVisualStyleBackColor = true;
            // 
            // lblSROfflineAutomaticRetryMaxRetries
            // 
            resources.ApplyResources(appearance51, "appearance51");
            resources.ApplyResources(appearance51.FontData, "appearance51.FontData");
            appearance51.ForceApplyResources = "FontData|";
            this.lblSROfflineAutomaticRetryMaxRetries.Appearance = appearance51;
            resources.ApplyResources(this.lblSROfflineAutomaticRetryMaxRetries, "lblSROfflineAutomaticRetryMaxRetries");
            this.lblSROfflineAutomaticRetryMaxRetries.Name = "lblSROfflineAutomaticRetryMaxRetries";
            this.lblSROfflineAutomaticRetryMaxRetries.StyleLibraryName = "NEWSTYLESET";
            this.lblSROfflineAutomaticRetryMaxRetries.StyleSetName = "ULTRALABEL";
            // 
            // nupdSROfflineAutomaticRetryMaxRetries
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "|FontData";
            this.nupdSROfflineAutomaticRetryMaxRetries.Appearance = appearance3;
            this.nupdSROfflineAutomaticRetryMaxRetries.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdSROfflineAutomaticRetryMaxRetries, "nupdSROfflineAutomaticRetryMaxRetries");
            this.nupdSROfflineAutomaticRetryMaxRetries.MaskInput = "nnnnn";
            this.nupdSROfflineAutomaticRetryMaxRetries.MaxValue = 5;
            this.nupdSROfflineAutomaticRetryMaxRetries.MinValue = 1;
            this.nupdSROfflineAutomaticRetryMaxRetries.Name = "nupdSROfflineAutomaticRetryMaxRetries";
            this.nupdSROfflineAutomaticRetryMaxRetries.PromptChar = ' ';
            this.nupdSROfflineAutomaticRetryMaxRetries.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdSROfflineAutomaticRetryMaxRetries.StyleLibraryName = "NEWSTYLESET";
            this.nupdSROfflineAutomaticRetryMaxRetries.StyleSetName = "ULTRANUMEDITOR";
            this.nupdSROfflineAutomaticRetryMaxRetries.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextSection;
            // 
            // ultraPanel2
            // 
            resources.ApplyResources(this.ultraPanel2, "ultraPanel2");
            this.ultraPanel2.Name = "ultraPanel2";
            // 
            // grbSROfflineRecSettings
            // 
            this.grbSROfflineRecSettings.Controls.Add(this.panOfflineSRRoamingFolderPath);
            this.grbSROfflineRecSettings.Controls.Add(this.panOfflineSRDragonProfileOptions);
            this.grbSROfflineRecSettings.Controls.Add(this.chkSrExcludeSpokenInstructionsFromOfflineRecognition);
            this.grbSROfflineRecSettings.Controls.Add(this.grbSrQueue);
            this.grbSROfflineRecSettings.Controls.Add(this.picSROfflineRecSettings);
            this.grbSROfflineRecSettings.Controls.Add(this.chkSROfflineRecSettings);
            resources.ApplyResources(this.grbSROfflineRecSettings, "grbSROfflineRecSettings");
            this.grbSROfflineRecSettings.Name = "grbSROfflineRecSettings";
            this.grbSROfflineRecSettings.StyleLibraryName = "NEWSTYLESET";
            this.grbSROfflineRecSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // panOfflineSRRoamingFolderPath
            // 
            resources.ApplyResources(this.panOfflineSRRoamingFolderPath, "panOfflineSRRoamingFolderPath");
            // 
            // panOfflineSRRoamingFolderPath.ClientArea
            // 
            this.panOfflineSRRoamingFolderPath.ClientArea.Controls.Add(this.lblOfflineSRRoamingFolderPath);
            this.panOfflineSRRoamingFolderPath.ClientArea.Controls.Add(this.txtOfflineSRRoamingFolderPath);
            this.panOfflineSRRoamingFolderPath.Name = "panOfflineSRRoamingFolderPath";
            // 
            // lblOfflineSRRoamingFolderPath
            // 
            resources.ApplyResources(this.lblOfflineSRRoamingFolderPath, "lblOfflineSRRoamingFolderPath");
            this.lblOfflineSRRoamingFolderPath.Name = "lblOfflineSRRoamingFolderPath";
            this.lblOfflineSRRoamingFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.lblOfflineSRRoamingFolderPath.StyleSetName = "ULTRALABEL";
            // 
            // txtOfflineSRRoamingFolderPath
            // 
            resources.ApplyResources(this.txtOfflineSRRoamingFolderPath, "txtOfflineSRRoamingFolderPath");
            this.txtOfflineSRRoamingFolderPath.Name = "txtOfflineSRRoamingFolderPath";
            this.txtOfflineSRRoamingFolderPath.ReadOnly = true;
            this.txtOfflineSRRoamingFolderPath.StyleLibraryName = "NEWSTYLESET";
            this.txtOfflineSRRoamingFolderPath.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // panOfflineSRDragonProfileOptions
            // 
            resources.ApplyResources(this.panOfflineSRDragonProfileOptions, "panOfflineSRDragonProfileOptions");
            // 
            // panOfflineSRDragonProfileOptions.ClientArea
            // 
            this.panOfflineSRDragonProfileOptions.ClientArea.Controls.Add(this.lblOfflineSRProfileByAuthorPropertyExplanation);
            this.panOfflineSRDragonProfileOptions.ClientArea.Controls.Add(this.radOfflineSRUseDragonProfileByAuthorProperty);
            this.panOfflineSRDragonProfileOptions.ClientArea.Controls.Add(this.lblOfflineSRPrimaryProfileName);
            this.panOfflineSRDragonProfileOptions.ClientArea.Controls.Add(this.radOfflineSRUsePrimaryDragonProfile);
            this.panOfflineSRDragonProfileOptions.Name = "panOfflineSRDragonProfileOptions";
            // 
            // lblOfflineSRProfileByAuthorPropertyExplanation
            // 
            resources.ApplyResources(this.lblOfflineSRProfileByAuthorPropertyExplanation, "lblOfflineSRProfileByAuthorPropertyExplanation");
            this.lblOfflineSRProfileByAuthorPropertyExplanation.Name = "lblOfflineSRProfileByAuthorPropertyExplanation";
            this.lblOfflineSRProfileByAuthorPropertyExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblOfflineSRProfileByAuthorPropertyExplanation.StyleSetName = "ULTRALABEL";
            // 
            // radOfflineSRUseDragonProfileByAuthorProperty
            // 
            resources.ApplyResources(this.radOfflineSRUseDragonProfileByAuthorProperty, "radOfflineSRUseDragonProfileByAuthorProperty");
            this.radOfflineSRUseDragonProfileByAuthorProperty.BackColor = System.Drawing.Color.Transparent;
            this.radOfflineSRUseDragonProfileByAuthorProperty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radOfflineSRUseDragonProfileByAuthorProperty.Name = "radOfflineSRUseDragonProfileByAuthorProperty";
            this.radOfflineSRUseDragonProfileByAuthorProperty.TabStop = true;
            this.radOfflineSRUseDragonProfileByAuthorProperty.UseVisualStyleBackColor = true;
            // 
            // lblOfflineSRPrimaryProfileName
            // 
            resources.ApplyResources(this.lblOfflineSRPrimaryProfileName, "lblOfflineSRPrimaryProfileName");
            this.lblOfflineSRPrimaryProfileName.Name = "lblOfflineSRPrimaryProfileName";
            this.lblOfflineSRPrimaryProfileName.StyleLibraryName = "NEWSTYLESET";
            this.lblOfflineSRPrimaryProfileName.StyleSetName = "ULTRALABEL";
            // 
            // radOfflineSRUsePrimaryDragonProfile
            // 
            resources.ApplyResources(this.radOfflineSRUsePrimaryDragonProfile, "radOfflineSRUsePrimaryDragonProfile");
            this.radOfflineSRUsePrimaryDragonProfile.BackColor = System.Drawing.Color.Transparent;
            this.radOfflineSRUsePrimaryDragonProfile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.radOfflineSRUsePrimaryDragonProfile.Name = "radOfflineSRUsePrimaryDragonProfile";
            this.radOfflineSRUsePrimaryDragonProfile.TabStop = true;
            this.radOfflineSRUsePrimaryDragonProfile.UseVisualStyleBackColor = true;
            // 
            // chkSrExcludeSpokenInstructionsFromOfflineRecognition
            // 
            resources.ApplyResources(this.chkSrExcludeSpokenInstructionsFromOfflineRecognition, "chkSrExcludeSpokenInstructionsFromOfflineRecognition");
            this.chkSrExcludeSpokenInstructionsFromOfflineRecognition.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSrExcludeSpokenInstructionsFromOfflineRecognition.Name = "chkSrExcludeSpokenInstructionsFromOfflineRecognition";
            this.chkSrExcludeSpokenInstructionsFromOfflineRecognition.UseVisualStyleBackColor = true;
            // 
            // grbSrQueue
            // 
            resources.ApplyResources(this.grbSrQueue, "grbSrQueue");
            this.grbSrQueue.Controls.Add(this.cmbOfflineSRSubfolderLevels);
            this.grbSrQueue.Controls.Add(this.lblOfflineSRAddDictationsFromSubfolders);
            this.grbSrQueue.Controls.Add(this.picSrQueueNotEditableBecauseMasterSettingLocked);
            this.grbSrQueue.Controls.Add(this.chkSrQueueEnabled);
            this.grbSrQueue.Controls.Add(this.lblSrQueuePath);
            this.grbSrQueue.Controls.Add(this.btnSrQueueBrowsePath);
            this.grbSrQueue.Controls.Add(this.txtSrQueuePath);
            this.grbSrQueue.Name = "grbSrQueue";
            this.grbSrQueue.StyleLibraryName = "NEWSTYLESET";
            this.grbSrQueue.StyleSetName = "ULTRAGRPBOX";
            // 
            // cmbOfflineSRSubfolderLevels
            // 
            resources.ApplyResources(this.cmbOfflineSRSubfolderLevels, "cmbOfflineSRSubfolderLevels");
            this.cmbOfflineSRSubfolderLevels.BackColor = System.Drawing.Color.White;
            this.cmbOfflineSRSubfolderLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOfflineSRSubfolderLevels.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbOfflineSRSubfolderLevels.FormattingEnabled = true;
            this.cmbOfflineSRSubfolderLevels.Name = "cmbOfflineSRSubfolderLevels";
            // 
            // lblOfflineSRAddDictationsFromSubfolders
            // 
            resources.ApplyResources(this.lblOfflineSRAddDictationsFromSubfolders, "lblOfflineSRAddDictationsFromSubfolders");
            this.lblOfflineSRAddDictationsFromSubfolders.Name = "lblOfflineSRAddDictationsFromSubfolders";
            this.lblOfflineSRAddDictationsFromSubfolders.StyleLibraryName = "NEWSTYLESET";
            this.lblOfflineSRAddDictationsFromSubfolders.StyleSetName = "ULTRALABEL";
            // 
            // picSrQueueNotEditableBecauseMasterSettingLocked
            // 
            this.picSrQueueNotEditableBecauseMasterSettingLocked.Image = Properties.Resources.warning_16x16;
            resources.ApplyResources(this.picSrQueueNotEditableBecauseMasterSettingLocked, "picSrQueueNotEditableBecauseMasterSettingLocked");
            this.picSrQueueNotEditableBecauseMasterSettingLocked.Name = "picSrQueueNotEditableBecauseMasterSettingLocked";
            this.picSrQueueNotEditableBecauseMasterSettingLocked.TabStop = false;
            // 
            // chkSrQueueEnabled
            // 
            resources.ApplyResources(this.chkSrQueueEnabled, "chkSrQueueEnabled");
            this.chkSrQueueEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkSrQueueEnabled.Name = "chkSrQueueEnabled";
            this.chkSrQueueEnabled.UseVisualStyleBackColor = true;
            // 
            // lblSrQueuePath
            // 
            resources.ApplyResources(this.lblSrQueuePath, "lblSrQueuePath");
            this.lblSrQueuePath.Name = "lblSrQueuePath";
            this.lblSrQueuePath.StyleLibraryName = "NEWSTYLESET";
            this.lblSrQueuePath.StyleSetName = "ULTRALABEL";
            // 
            // btnSrQueueBrowsePath
            // 
            resources.ApplyResources(this.btnSrQueueBrowsePath, "btnSrQueueBrowsePath");
            this.btnSrQueueBrowsePath.Name = "btnSrQueueBrowsePath";
            this.btnSrQueueBrowsePath.Click += new System.EventHandler(this.btnSrQueueForEnterpriseBrowsePath_Click);
            // 
            // txtSrQueuePath
            // 
            resources.ApplyResources(this.txtSrQueuePath, "txtSrQueuePath");
            this.txtSrQueuePath.Name = "txtSrQueuePath";
        }
    }
}
