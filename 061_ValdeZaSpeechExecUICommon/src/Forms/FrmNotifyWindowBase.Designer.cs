namespace ValdeZa.SpeechExec.UICommon.Forms
{
  partial class FrmNotifyWindowBase
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrmNotifyWindowBase ) );
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      this.pictIcon = new System.Windows.Forms.PictureBox();
      this.m_timBeforeFadeOutTimer = new System.Windows.Forms.Timer( this.components );
      this.m_timDuringFadeOutTimer = new System.Windows.Forms.Timer( this.components );
      this.m_timFadeInTimer = new System.Windows.Forms.Timer( this.components );
      this.panTitleBar = new ValdeZa.SpeechExec.UICommon.Controls.Notification.NotifyWindowTitleBarPanel();
      this.panCloseButton = new ValdeZa.SpeechExec.UICommon.Controls.Notification.NotifyWindowCloseButtonPanel();
      this.panContextMenuButton = new ValdeZa.SpeechExec.UICommon.Controls.Notification.NotifyWindowContextMenuButtonPanel();
      this.lblTitle = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
      ( (System.ComponentModel.ISupportInitialize)( this.pictIcon ) ).BeginInit();
      this.SuspendLayout();
      // 
      // pictIcon
      // 
      this.pictIcon.Location = new System.Drawing.Point( 7, 18 );
      this.pictIcon.Name = "pictIcon";
      this.pictIcon.Size = new System.Drawing.Size( 32, 32 );
      this.pictIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictIcon.TabIndex = 0;
      this.pictIcon.TabStop = false;
      // 
      // m_timBeforeFadeOutTimer
      // 
      this.m_timBeforeFadeOutTimer.Tick += new System.EventHandler( this.m_timBeforeFadeOutTimer_Tick );
      // 
      // m_timDuringFadeOutTimer
      // 
      this.m_timDuringFadeOutTimer.Tick += new System.EventHandler( this.m_timDuringFadeOutTimer_Tick );
      // 
      // m_timFadeInTimer
      // 
      this.m_timFadeInTimer.Tick += new System.EventHandler( this.m_timFadeInTimer_Tick );
      // 
      // panTitleBar
      // 
      this.panTitleBar.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
        | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.panTitleBar.Location = new System.Drawing.Point( 1, 1 );
      this.panTitleBar.Name = "panTitleBar";
      this.panTitleBar.Size = new System.Drawing.Size( 438, 8 );
      this.panTitleBar.TabIndex = 10;
      // 
      // panCloseButton
      // 
      this.panCloseButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.panCloseButton.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "panCloseButton.BackgroundImage" ) ) );
      this.panCloseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.panCloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panCloseButton.Location = new System.Drawing.Point( 411, 18 );
      this.panCloseButton.Name = "panCloseButton";
      this.panCloseButton.Size = new System.Drawing.Size( 20, 20 );
      this.panCloseButton.TabIndex = 6;
      this.panCloseButton.Click += new System.EventHandler( this.panCloseButton_Click );
      // 
      // panContextMenuButton
      // 
      this.panContextMenuButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.panContextMenuButton.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "panContextMenuButton.BackgroundImage" ) ) );
      this.panContextMenuButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.panContextMenuButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panContextMenuButton.Location = new System.Drawing.Point( 387, 18 );
      this.panContextMenuButton.Name = "panContextMenuButton";
      this.panContextMenuButton.Size = new System.Drawing.Size( 20, 20 );
      this.panContextMenuButton.TabIndex = 9;
      this.panContextMenuButton.Click += new System.EventHandler( this.panContextMenuButton_Click );
      // 
      // lblTitle
      // 
      this.lblTitle.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
        | System.Windows.Forms.AnchorStyles.Right ) ) );
      appearance1.TextHAlignAsString = "Center";
      appearance1.TextVAlignAsString = "Top";
      this.lblTitle.Appearance = appearance1;
      this.lblTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.lblTitle.Location = new System.Drawing.Point( 54, 18 );
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size( 332, 30 );
      this.lblTitle.StyleLibraryName = "NEWSTYLESET";
      this.lblTitle.StyleSetName = "ULTRALABEL";
      this.lblTitle.TabIndex = 11;
      this.lblTitle.Text = "title";
      // 
      // FrmNotifyWindowBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 440, 145 );
      this.ControlBox = false;
      this.Controls.Add( this.lblTitle );
      this.Controls.Add( this.panTitleBar );
      this.Controls.Add( this.panCloseButton );
      this.Controls.Add( this.panContextMenuButton );
      this.Controls.Add( this.pictIcon );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FrmNotifyWindowBase";
      this.ShowIcon = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.TopMost = true;
      this.Deactivate += new System.EventHandler( this.FrmNotifyWindowBase_Deactivate );
      ( (System.ComponentModel.ISupportInitialize)( this.pictIcon ) ).EndInit();
      this.ResumeLayout( false );
    }

    #endregion

    protected System.Windows.Forms.PictureBox pictIcon;
    protected ValdeZa.SpeechExec.UICommon.Controls.Notification.NotifyWindowCloseButtonPanel panCloseButton;
    protected ValdeZa.SpeechExec.UICommon.Controls.Notification.NotifyWindowContextMenuButtonPanel panContextMenuButton;
    private System.Windows.Forms.Timer m_timBeforeFadeOutTimer;
    private System.Windows.Forms.Timer m_timDuringFadeOutTimer;
    private System.Windows.Forms.Timer m_timFadeInTimer;
    private ValdeZa.SpeechExec.UICommon.Controls.Notification.NotifyWindowTitleBarPanel panTitleBar;
    protected ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblTitle;
  }
}
