namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.Enterprise
{
    partial class EnterpriseSpeechServiceSettingsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ExecUltraGrid griEntSpeechServiceAllowedSRLanguages;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterpriseSpeechServiceSettingsPage));
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.grpEntSpeechServiceSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.grpEntSpeechServiceSRSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.griEntSpeechServiceAllowedSRLanguages = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.lblEntSpeechServiceAllowedSRLanguages = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.chkEntSpeechServiceEnableSR = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.grpEntSpeechServiceTSSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.panEntSpeechServiceAllowedTSLanguages = new Infragistics.Win.Misc.UltraPanel();
            this.lblEntSpeechServiceAllowedTSLanguages = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.griEntSpeechServiceAllowedTSLanguages = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.chkEntSpeechServiceEnableTS = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chkEntSpeechServiceEnableMultiSpeakerTS = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.txtEntSpeechServiceServiceAddress = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.lblEntSpeechServiceServerAddress = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.chkEntEnableSpeechService = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpEntSpeechServiceSettings)).BeginInit();
            this.grpEntSpeechServiceSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpEntSpeechServiceSRSettings)).BeginInit();
            this.grpEntSpeechServiceSRSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griEntSpeechServiceAllowedSRLanguages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpEntSpeechServiceTSSettings)).BeginInit();
            this.grpEntSpeechServiceTSSettings.SuspendLayout();
            this.panEntSpeechServiceAllowedTSLanguages.ClientArea.SuspendLayout();
            this.panEntSpeechServiceAllowedTSLanguages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griEntSpeechServiceAllowedTSLanguages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntSpeechServiceServiceAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // grpEntSpeechServiceSettings
            // 
            resources.ApplyResources(this.grpEntSpeechServiceSettings, "grpEntSpeechServiceSettings");
            this.grpEntSpeechServiceSettings.Controls.Add(this.grpEntSpeechServiceSRSettings);
            this.grpEntSpeechServiceSettings.Controls.Add(this.grpEntSpeechServiceTSSettings);
            this.grpEntSpeechServiceSettings.Controls.Add(this.txtEntSpeechServiceServiceAddress);
            this.grpEntSpeechServiceSettings.Controls.Add(this.lblEntSpeechServiceServerAddress);
            this.grpEntSpeechServiceSettings.Controls.Add(this.chkEntEnableSpeechService);
            this.grpEntSpeechServiceSettings.Name = "grpEntSpeechServiceSettings";
            this.grpEntSpeechServiceSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpEntSpeechServiceSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // grpEntSpeechServiceSRSettings
            // 
            resources.ApplyResources(this.grpEntSpeechServiceSRSettings, "grpEntSpeechServiceSRSettings");
            this.grpEntSpeechServiceSRSettings.Controls.Add(this.griEntSpeechServiceAllowedSRLanguages);
            this.grpEntSpeechServiceSRSettings.Controls.Add(this.lblEntSpeechServiceAllowedSRLanguages);
            this.grpEntSpeechServiceSRSettings.Controls.Add(this.chkEntSpeechServiceEnableSR);
            this.grpEntSpeechServiceSRSettings.Name = "grpEntSpeechServiceSRSettings";
            this.grpEntSpeechServiceSRSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpEntSpeechServiceSRSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // griEntSpeechServiceAllowedSRLanguages
            // 
            resources.ApplyResources(this.griEntSpeechServiceAllowedSRLanguages, "griEntSpeechServiceAllowedSRLanguages");
            this.griEntSpeechServiceAllowedSRLanguages.AutoApplySorting = true;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Appearance = appearance13;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.MaxColScrollRegions = 1;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.CellAppearance = appearance20;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.RowAppearance = appearance23;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griEntSpeechServiceAllowedSRLanguages.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.griEntSpeechServiceAllowedSRLanguages.GridLinesVisible = true;
            this.griEntSpeechServiceAllowedSRLanguages.Name = "griEntSpeechServiceAllowedSRLanguages";
            this.griEntSpeechServiceAllowedSRLanguages.StyleLibraryName = "NEWSTYLESET";
            this.griEntSpeechServiceAllowedSRLanguages.StyleSetName = "ULTRAGRID";
            // 
            // lblEntSpeechServiceAllowedSRLanguages
            // 
            resources.ApplyResources(this.lblEntSpeechServiceAllowedSRLanguages, "lblEntSpeechServiceAllowedSRLanguages");
            this.lblEntSpeechServiceAllowedSRLanguages.Name = "lblEntSpeechServiceAllowedSRLanguages";
            this.lblEntSpeechServiceAllowedSRLanguages.StyleLibraryName = "NEWSTYLESET";
            this.lblEntSpeechServiceAllowedSRLanguages.StyleSetName = "ULTRALABEL";
            // 
            // chkEntSpeechServiceEnableSR
            // 
            resources.ApplyResources(this.chkEntSpeechServiceEnableSR, "chkEntSpeechServiceEnableSR");
            this.chkEntSpeechServiceEnableSR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkEntSpeechServiceEnableSR.Name = "chkEntSpeechServiceEnableSR";
            this.chkEntSpeechServiceEnableSR.CheckedChanged += new System.EventHandler(this.chkEntSpeechServiceEnableSR_CheckedChanged);
            // 
            // grpEntSpeechServiceTSSettings
            // 
            resources.ApplyResources(this.grpEntSpeechServiceTSSettings, "grpEntSpeechServiceTSSettings");
            this.grpEntSpeechServiceTSSettings.Controls.Add(this.panEntSpeechServiceAllowedTSLanguages);
            this.grpEntSpeechServiceTSSettings.Controls.Add(this.chkEntSpeechServiceEnableTS);
            this.grpEntSpeechServiceTSSettings.Controls.Add(this.chkEntSpeechServiceEnableMultiSpeakerTS);
            this.grpEntSpeechServiceTSSettings.Name = "grpEntSpeechServiceTSSettings";
            this.grpEntSpeechServiceTSSettings.StyleLibraryName = "NEWSTYLESET";
            this.grpEntSpeechServiceTSSettings.StyleSetName = "ULTRAGRPBOX";
            // 
            // panEntSpeechServiceAllowedTSLanguages
            // 
            resources.ApplyResources(this.panEntSpeechServiceAllowedTSLanguages, "panEntSpeechServiceAllowedTSLanguages");
            // 
            // panEntSpeechServiceAllowedTSLanguages.ClientArea
            // 
            this.panEntSpeechServiceAllowedTSLanguages.ClientArea.Controls.Add(this.lblEntSpeechServiceAllowedTSLanguages);
            this.panEntSpeechServiceAllowedTSLanguages.ClientArea.Controls.Add(this.griEntSpeechServiceAllowedTSLanguages);
            this.panEntSpeechServiceAllowedTSLanguages.Name = "panEntSpeechServiceAllowedTSLanguages";
            // 
            // lblEntSpeechServiceAllowedTSLanguages
            // 
            resources.ApplyResources(this.lblEntSpeechServiceAllowedTSLanguages, "lblEntSpeechServiceAllowedTSLanguages");
            this.lblEntSpeechServiceAllowedTSLanguages.Name = "lblEntSpeechServiceAllowedTSLanguages";
            this.lblEntSpeechServiceAllowedTSLanguages.StyleLibraryName = "NEWSTYLESET";
            this.lblEntSpeechServiceAllowedTSLanguages.StyleSetName = "ULTRALABEL";
            // 
            // griEntSpeechServiceAllowedTSLanguages
            // 
            resources.ApplyResources(this.griEntSpeechServiceAllowedTSLanguages, "griEntSpeechServiceAllowedTSLanguages");
            this.griEntSpeechServiceAllowedTSLanguages.AutoApplySorting = true;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Appearance = appearance1;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.MaxColScrollRegions = 1;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.CellAppearance = appearance8;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.HeaderAppearance = appearance5;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.RowAppearance = appearance11;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.griEntSpeechServiceAllowedTSLanguages.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.griEntSpeechServiceAllowedTSLanguages.GridLinesVisible = true;
            this.griEntSpeechServiceAllowedTSLanguages.Name = "griEntSpeechServiceAllowedTSLanguages";
            this.griEntSpeechServiceAllowedTSLanguages.StyleLibraryName = "NEWSTYLESET";
            this.griEntSpeechServiceAllowedTSLanguages.StyleSetName = "ULTRAGRID";
            // 
            // chkEntSpeechServiceEnableTS
            // 
            resources.ApplyResources(this.chkEntSpeechServiceEnableTS, "chkEntSpeechServiceEnableTS");
            this.chkEntSpeechServiceEnableTS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkEntSpeechServiceEnableTS.Name = "chkEntSpeechServiceEnableTS";
            this.chkEntSpeechServiceEnableTS.CheckedChanged += new System.EventHandler(this.chkEntSpeechServiceEnableTS_CheckedChanged);
            // 
            // chkEntSpeechServiceEnableMultiSpeakerTS
            // 
            resources.ApplyResources(this.chkEntSpeechServiceEnableMultiSpeakerTS, "chkEntSpeechServiceEnableMultiSpeakerTS");
            this.chkEntSpeechServiceEnableMultiSpeakerTS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkEntSpeechServiceEnableMultiSpeakerTS.Name = "chkEntSpeechServiceEnableMultiSpeakerTS";
            // 
            // txtEntSpeechServiceServiceAddress
            // 
            resources.ApplyResources(this.txtEntSpeechServiceServiceAddress, "txtEntSpeechServiceServiceAddress");
            this.txtEntSpeechServiceServiceAddress.Name = "txtEntSpeechServiceServiceAddress";
            this.txtEntSpeechServiceServiceAddress.StyleLibraryName = "NEWSTYLESET";
            this.txtEntSpeechServiceServiceAddress.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblEntSpeechServiceServerAddress
            // 
            resources.ApplyResources(this.lblEntSpeechServiceServerAddress, "lblEntSpeechServiceServerAddress");
            this.lblEntSpeechServiceServerAddress.Name = "lblEntSpeechServiceServerAddress";
            this.lblEntSpeechServiceServerAddress.StyleLibraryName = "NEWSTYLESET";
            this.lblEntSpeechServiceServerAddress.StyleSetName = "ULTRALABEL";
            // 
            // chkEntEnableSpeechService
            // 
            resources.ApplyResources(this.chkEntEnableSpeechService, "chkEntEnableSpeechService");
            this.chkEntEnableSpeechService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkEntEnableSpeechService.Name = "chkEntEnableSpeechService";
            this.chkEntEnableSpeechService.UseVisualStyleBackColor = true;
            this.chkEntEnableSpeechService.CheckedChanged += new System.EventHandler(this.chkEntEnableSpeechService_CheckedChanged);
            // 
            // EnterpriseSpeechServiceSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpEntSpeechServiceSettings);
            this.Name = "EnterpriseSpeechServiceSettingsPage";
            ((System.ComponentModel.ISupportInitialize)(this.grpEntSpeechServiceSettings)).EndInit();
            this.grpEntSpeechServiceSettings.ResumeLayout(false);
            this.grpEntSpeechServiceSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpEntSpeechServiceSRSettings)).EndInit();
            this.grpEntSpeechServiceSRSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griEntSpeechServiceAllowedSRLanguages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpEntSpeechServiceTSSettings)).EndInit();
            this.grpEntSpeechServiceTSSettings.ResumeLayout(false);
            this.panEntSpeechServiceAllowedTSLanguages.ClientArea.ResumeLayout(false);
            this.panEntSpeechServiceAllowedTSLanguages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griEntSpeechServiceAllowedTSLanguages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntSpeechServiceServiceAddress)).EndInit();
            this.ResumeLayout(false);

        }
        private ExecUltraGroupBoxCommonStyle grpEntSpeechServiceSettings;
        private ExecCheckBoxCommonStyle chkEntEnableSpeechService;
        private ExecUltraTextEditorCommonStyle txtEntSpeechServiceServiceAddress;
        private ExecUltraLabelCommonStyle lblEntSpeechServiceServerAddress;
        private ExecUltraGroupBoxCommonStyle grpEntSpeechServiceSRSettings;
        private ExecCheckBoxCommonStyle chkEntSpeechServiceEnableSR;
        private ExecUltraGroupBoxCommonStyle grpEntSpeechServiceTSSettings;
        private ExecCheckBoxCommonStyle chkEntSpeechServiceEnableTS;
        private ExecCheckBoxCommonStyle chkEntSpeechServiceEnableMultiSpeakerTS;
        private ExecUltraLabelCommonStyle lblEntSpeechServiceAllowedSRLanguages;
        private ExecUltraGrid griEntSpeechServiceAllowedTSLanguages;
        private ExecUltraLabelCommonStyle lblEntSpeechServiceAllowedTSLanguages;
        private Infragistics.Win.Misc.UltraPanel panEntSpeechServiceAllowedTSLanguages;
        #endregion
    }
}
