/* Stand-in for the native USB Smart Key library GALNENIA.SpeechExec.D.dll (036's DongleWrapper): no dongle is
   connected here, so every call answers NDL_NOT_CONNECTED and no licence comes from a dongle. */
#define NDL_NOT_CONNECTED (-1)

int RequestLicense(int licenseId, int *currentLicense, void *serialNumber, float *remainingTime)
{
    (void)licenseId; (void)currentLicense; (void)serialNumber; (void)remainingTime;
    return NDL_NOT_CONNECTED;
}

int IsDongleConnectedAvailableForDownload(int licenseId, int fullLicense)
{
    (void)licenseId; (void)fullLicense;
    return NDL_NOT_CONNECTED;
}

int DownloadLicense(int licenseId, int fullLicense)
{
    (void)licenseId; (void)fullLicense;
    return NDL_NOT_CONNECTED;
}

int IsDongleConnectedAvailableForUpload(int licenseId)
{
    (void)licenseId;
    return NDL_NOT_CONNECTED;
}

int UploadLicense(int licenseId)
{
    (void)licenseId;
    return NDL_NOT_CONNECTED;
}

int IsRecoveryDongleConnected(int licenseId)
{
    (void)licenseId;
    return NDL_NOT_CONNECTED;
}
