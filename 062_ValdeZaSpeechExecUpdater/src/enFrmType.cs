namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// What <see cref="FrmUpdate"/> asks: download the application update, download the DPM
	/// firmware update, or install the downloaded update.
	/// </summary>
	public enum enFrmType
	{
		FrmDownload,
		FrmDownloadDpmFirmware,
		FrmInstall
	}
}
