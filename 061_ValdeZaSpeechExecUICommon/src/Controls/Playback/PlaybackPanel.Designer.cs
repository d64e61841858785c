namespace ValdeZa.SpeechExec.UICommon.Controls.Playback
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// PlaybackPanel designer
    /// </summary>
    public partial class PlaybackPanel
    {
        private System.ComponentModel.IContainer components;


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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackPanel));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.btnInstrPlay = new Infragistics.Win.Misc.UltraButton();
            this.btnDictPlay = new Infragistics.Win.Misc.UltraButton();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.grpAudio = new ExecUltraGroupBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grpAudio)).BeginInit();
            this.grpAudio.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInstrPlay
            // 
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.btnInstrPlay.Appearance = appearance3;
            this.btnInstrPlay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.btnInstrPlay, "btnInstrPlay");
            this.btnInstrPlay.Name = "btnInstrPlay";
            this.btnInstrPlay.ShowFocusRect = false;
            this.btnInstrPlay.ShowOutline = false;
            this.btnInstrPlay.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnInstrPlay.Click += new System.EventHandler(this.OnPlayButtonClick);
            // 
            // btnDictPlay
            // 
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.btnDictPlay.Appearance = appearance4;
            this.btnDictPlay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.btnDictPlay, "btnDictPlay");
            this.btnDictPlay.Name = "btnDictPlay";
            this.btnDictPlay.ShowFocusRect = false;
            this.btnDictPlay.ShowOutline = false;
            this.btnDictPlay.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnDictPlay.Click += new System.EventHandler(this.OnPlayButtonClick);
            // 
            // grpAudio
            // 
            this.grpAudio.Controls.Add(this.btnInstrPlay);
            this.grpAudio.Controls.Add(this.btnDictPlay);
            resources.ApplyResources(this.grpAudio, "grpAudio");
            this.grpAudio.Name = "grpAudio";
            this.grpAudio.StyleLibraryName = "NEWSTYLESET";
            this.grpAudio.StyleSetName = "ULTRAGRPBOX";
            // 
            // PlaybackPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAudio);
            this.Name = "PlaybackPanel";
            ((System.ComponentModel.ISupportInitialize)(this.grpAudio)).EndInit();
            this.grpAudio.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnInstrPlay;
        private Infragistics.Win.Misc.UltraButton btnDictPlay;
        private System.Windows.Forms.ToolTip tt;
        private ExecUltraGroupBoxCommonStyle grpAudio;
    }
}
