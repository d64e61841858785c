namespace ValdeZa.SpeechExec.UICommon.Forms
{
    partial class FrmPropertyList
    {
        private Infragistics.Win.Misc.UltraButton btnSkipAll;
        private Infragistics.Win.Misc.UltraPanel panButtons;
        private Infragistics.Win.Misc.UltraPanel panOKCancel;
        private Infragistics.Win.Misc.UltraPanel panSkipAll;
        private PropertyControls.AdvPropertyControl prop;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnCopyToClipboard;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle grp;
        private Infragistics.Win.Misc.UltraPanel panPropCtl;
        private Infragistics.Win.Misc.UltraButton btnVis;
        private ValdeZa.SpeechExec.UICommon.Controls.Playback.PlaybackPanel playbackPanel;

        /// <summary>
        /// Erforderliche Designervariable
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            Trace.LogEnter("FrmPropertyList", "Dispose", "{0}", disposing);
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPropertyList));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.prop = new ValdeZa.SpeechExec.PropertyControls.AdvPropertyControl();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnCopyToClipboard = new Infragistics.Win.Misc.UltraButton();
            this.grp = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.panPropCtl = new Infragistics.Win.Misc.UltraPanel();
            this.playbackPanel = new ValdeZa.SpeechExec.UICommon.Controls.Playback.PlaybackPanel();
            this.btnVis = new Infragistics.Win.Misc.UltraButton();
            this.btnSkipAll = new Infragistics.Win.Misc.UltraButton();
            this.panButtons = new Infragistics.Win.Misc.UltraPanel();
            this.panOKCancel = new Infragistics.Win.Misc.UltraPanel();
            this.panSkipAll = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grp)).BeginInit();
            this.grp.SuspendLayout();
            this.panPropCtl.ClientArea.SuspendLayout();
            this.panPropCtl.SuspendLayout();
            this.panButtons.ClientArea.SuspendLayout();
            this.panButtons.SuspendLayout();
            this.panOKCancel.ClientArea.SuspendLayout();
            this.panOKCancel.SuspendLayout();
            this.panSkipAll.ClientArea.SuspendLayout();
            this.panSkipAll.SuspendLayout();
            this.SuspendLayout();
            // prop
            resources.ApplyResources(this.prop, "prop");
            this.prop.IsAutoColumnResize = true;
            this.prop.IsHeaderVisible = true;
            this.prop.IsToolTipEnabled = true;
            this.prop.Name = "prop";
            this.prop.NameColumnText = " ";
            this.prop.TabTitles = null;
            this.prop.ToolTipDisplayDelay = 3000;
            this.prop.ToolTipInitialDelay = 1000;
            this.prop.ToolTipReshowDelay = 1000;
            this.prop.ValueColumnText = " ";
            this.prop.ViewStyle = PropertyControls.AdvPropCtlViewStyleEnum.NoTabs;
            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnCopyToClipboard
            resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
            appearance1.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Copy;
            this.btnCopyToClipboard.Appearance = appearance1;
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // grp
            resources.ApplyResources(this.grp, "grp");
            this.grp.ContentPadding.Bottom = 6;
            this.grp.ContentPadding.Left = 6;
            this.grp.ContentPadding.Right = 6;
            this.grp.ContentPadding.Top = 6;
            this.grp.Controls.Add(this.panPropCtl);
            this.grp.Controls.Add(this.playbackPanel);
            this.grp.Name = "grp";
            this.grp.StyleLibraryName = "NEWSTYLESET";
            this.grp.StyleSetName = "ULTRAGRPBOX_SQUARE";
            // panPropCtl.ClientArea
            this.panPropCtl.ClientArea.Controls.Add(this.prop);
            resources.ApplyResources(this.panPropCtl, "panPropCtl");
            this.panPropCtl.Name = "panPropCtl";
            // playbackPanel
            resources.ApplyResources(this.playbackPanel, "playbackPanel");
            this.playbackPanel.Name = "playbackPanel";
            // btnVis
            resources.ApplyResources(this.btnVis, "btnVis");
            appearance2.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Eye;
            this.btnVis.Appearance = appearance2;
            this.btnVis.Name = "btnVis";
            this.btnVis.Click += new System.EventHandler(this.btnVis_Click);
            // btnSkipAll
            resources.ApplyResources(this.btnSkipAll, "btnSkipAll");
            this.btnSkipAll.Name = "btnSkipAll";
            this.btnSkipAll.Click += new System.EventHandler(this.btnSkipAll_Click);
            // panButtons
            resources.ApplyResources(this.panButtons, "panButtons");
            // panButtons.ClientArea
            this.panButtons.ClientArea.Controls.Add(this.panOKCancel);
            this.panButtons.ClientArea.Controls.Add(this.panSkipAll);
            this.panButtons.ClientArea.Controls.Add(this.btnCopyToClipboard);
            this.panButtons.ClientArea.Controls.Add(this.btnVis);
            this.panButtons.Name = "panButtons";
            // panOKCancel.ClientArea
            this.panOKCancel.ClientArea.Controls.Add(this.btnOK);
            this.panOKCancel.ClientArea.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panOKCancel, "panOKCancel");
            this.panOKCancel.Name = "panOKCancel";
            // panSkipAll.ClientArea
            this.panSkipAll.ClientArea.Controls.Add(this.btnSkipAll);
            resources.ApplyResources(this.panSkipAll, "panSkipAll");
            this.panSkipAll.Name = "panSkipAll";
            // FrmPropertyList
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panButtons);
            this.Controls.Add(this.grp);
            this.Name = "FrmPropertyList";
            ((System.ComponentModel.ISupportInitialize)(this.grp)).EndInit();
            this.grp.ResumeLayout(false);
            this.panPropCtl.ClientArea.ResumeLayout(false);
            this.panPropCtl.ResumeLayout(false);
            this.panButtons.ClientArea.ResumeLayout(false);
            this.panButtons.ResumeLayout(false);
            this.panOKCancel.ClientArea.ResumeLayout(false);
            this.panOKCancel.ResumeLayout(false);
            this.panSkipAll.ClientArea.ResumeLayout(false);
            this.panSkipAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
