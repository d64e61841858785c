/* Stand-in for the native SpeechExecSpcapi.dll: reads the format and the sound length of RIFF WAVE files.
   Built as libSpeechExecSpcapi.so, which mono loads for [DllImport("SpeechExecSpcapi")]. */
#include <stdio.h>
#include <string.h>
#include <stdint.h>

#define SPC_OK 0
#define SPC_ERR_OPEN 1
#define SPC_ERR_NOT_WAVE 2
#define SPC_ERR_BUFFER 3

/* Finds the chunk with the given id; returns its size and leaves the file at its data, or -1. */
static long find_chunk(FILE *f, const char *id)
{
    unsigned char head[12];
    if (fseek(f, 0, SEEK_SET) != 0 || fread(head, 1, 12, f) != 12 || memcmp(head, "RIFF", 4) != 0 || memcmp(head + 8, "WAVE", 4) != 0)
        return -1;
    for (;;)
    {
        unsigned char chunk[8];
        if (fread(chunk, 1, 8, f) != 8)
            return -1;
        uint32_t size = chunk[4] | (chunk[5] << 8) | (chunk[6] << 16) | ((uint32_t)chunk[7] << 24);
        if (memcmp(chunk, id, 4) == 0)
            return (long)size;
        if (fseek(f, (long)size + (size & 1), SEEK_CUR) != 0)
            return -1;
    }
}

/* Copies the WAVEFORMATEX of the file (with at most the extra bytes that fit) into pwfxDst. */
int SMSPCReadWAVFormat(const char *szWAVFileName, void *pwfxDst, int lWAVFormatSize)
{
    unsigned char fmt[256];
    FILE *f = fopen(szWAVFileName, "rb");
    if (!f)
        return SPC_ERR_OPEN;
    long size = find_chunk(f, "fmt ");
    if (size < 16 || fread(fmt, 1, size < (long)sizeof fmt ? (size_t)size : sizeof fmt, f) < 16)
    {
        fclose(f);
        return SPC_ERR_NOT_WAVE;
    }
    fclose(f);
    if (lWAVFormatSize < 18)
        return SPC_ERR_BUFFER;
    uint16_t extra = size >= 18 ? (uint16_t)(fmt[16] | (fmt[17] << 8)) : 0;
    if (extra > size - 18)
        extra = (uint16_t)(size - 18);
    if (extra > lWAVFormatSize - 18)
        extra = (uint16_t)(lWAVFormatSize - 18);
    memset(pwfxDst, 0, (size_t)lWAVFormatSize);
    memcpy(pwfxDst, fmt, 16);
    memcpy((unsigned char *)pwfxDst + 16, &extra, 2);
    memcpy((unsigned char *)pwfxDst + 18, fmt + 18, extra);
    return SPC_OK;
}

/* Length of the sound data in milliseconds. */
int SMSPCWAVGetSndDataLength(const char *szWAVFileName, int *plSndDataLength)
{
    unsigned char fmt[16];
    FILE *f = fopen(szWAVFileName, "rb");
    if (!f)
        return SPC_ERR_OPEN;
    long fmtSize = find_chunk(f, "fmt ");
    if (fmtSize < 16 || fread(fmt, 1, 16, f) != 16)
    {
        fclose(f);
        return SPC_ERR_NOT_WAVE;
    }
    uint32_t avgBytesPerSec = fmt[8] | (fmt[9] << 8) | (fmt[10] << 16) | ((uint32_t)fmt[11] << 24);
    long dataSize = find_chunk(f, "data");
    fclose(f);
    if (dataSize < 0 || avgBytesPerSec == 0)
        return SPC_ERR_NOT_WAVE;
    *plSndDataLength = (int)((int64_t)dataSize * 1000 / avgBytesPerSec);
    return SPC_OK;
}
