/* Stand-in for msacm32.dll (Windows Audio Compression Manager), loaded by Mono through a <dllmap>: no codec drivers
   are installed, so the format enumerations end at once without calling back and report no error (MMSYSERR_NOERROR),
   and the callers fall back to their built-in formats. */
int acmFormatTagEnumW(int hACMDriver, void *pFormatTagDetails, void *callback, void *dwInstance, int fdwEnum)
{
    return 0;
}

int acmFormatEnumW(int hACMDriver, void *pFormatDetails, void *callback, int dwInstance, int fdwEnum)
{
    return 0;
}
