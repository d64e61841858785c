namespace ValdeZa.SpeechExec.UICommon.Forms.Recognition
{
    /// <summary>
    /// Form for Working in progress
    /// </summary>
    public partial class FrmSRProfileExportProgress : FrmBase
    {
        /// <summary>
        /// Constructor of the FrmSRProfileExportProgress.
        /// </summary>
        public FrmSRProfileExportProgress()
        {
            Trace.LogEnter("FrmSRProfileExportProgress", "FrmSRProfileExportProgress");
            InitializeComponent();
            this.BackColor = System.Drawing.Color.White;
            // Both restore flags stay off for this dialog. It has no control box, so the caller
            // must close it when the export ends.
            this.RestorePositionInFirstPaint = false;
            this.RestoreSizeInFirstPaint = false;
        }
    }
}
