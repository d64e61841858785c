/* Stand-in for the native SpeechExecSpcapi.dll, for callers that P/Invoke it ([DllImport("SpeechExecSpcapi")], 030's
   SpcApiWrapper): each export hands its call to the managed stand-in Spcapi (SpeechExecSpcapi.dll, beside this library)
   through Mono's embedding API, so that every caller reads and writes the same files the same way.
   Built with the C compiler (cc) as libSpeechExecSpcapi.so, which mono finds for the DllImport. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>

typedef void *(*mono_fn)();
#define MONO(name) ((mono_fn)dlsym(RTLD_DEFAULT, #name))

#define SPC_ERR 10
#define DPM2_HEADER_SIZE 488

/* Calls Spcapi.<name>(file, byte[] copy of buffer) and copies the array back, or Spcapi.<name>(file, out *value). */
static int invoke(void *domain, const char *name, const char *file, void *buffer, int size, int *value)
{
    Dl_info info;
    char path[4096], *slash;
    void *assembly, *klass, *method, *array = NULL, *exc = NULL, *result, *args[2];
    if (!dladdr((void *)invoke, &info) || strlen(info.dli_fname) + 32 > sizeof path)
        return SPC_ERR;
    strcpy(path, info.dli_fname);
    slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, "SpeechExecSpcapi.dll");
    if (!(assembly = MONO(mono_domain_assembly_open)(domain, path)))
        return SPC_ERR;
    klass = MONO(mono_class_from_name)(MONO(mono_assembly_get_image)(assembly), "SpeechExecSpcapi", "Spcapi");
    if (!klass || !(method = MONO(mono_class_get_method_from_name)(klass, name, 2)))
        return SPC_ERR;
    args[0] = MONO(mono_string_new)(domain, file);
    if (buffer)
    {
        /* The array stays pinned: the collector scans this stack conservatively. */
        array = MONO(mono_array_new)(domain, MONO(mono_get_byte_class)(), (size_t)size);
        memcpy(MONO(mono_array_addr_with_size)(array, 1, (size_t)0), buffer, (size_t)size);
        args[1] = array;
    }
    else
        args[1] = value;
    result = MONO(mono_runtime_invoke)(method, NULL, args, &exc);
    if (exc || !result)
        return SPC_ERR;
    if (buffer)
        memcpy(buffer, MONO(mono_array_addr_with_size)(array, 1, (size_t)0), (size_t)size);
    return *(int *)MONO(mono_object_unbox)(result);
}

/* The calling thread comes from a P/Invoke; it may run managed code again only inside attach_coop/detach_coop. */
static int call(const char *name, const char *file, void *buffer, int size, int *value)
{
    void *domain = MONO(mono_domain_get)(), *dummy, *cookie;
    int ret;
    if (!domain || !file || size < 0)
        return SPC_ERR;
    cookie = MONO(mono_threads_attach_coop)(domain, &dummy);
    ret = invoke(domain, name, file, buffer, size, value);
    MONO(mono_threads_detach_coop)(cookie, &dummy);
    return ret;
}

int SMSPCReadDPM2Header(const char *szDPM2FileName, void *pDPM2Header)
{
    return call("ReadDPM2Header", szDPM2FileName, pDPM2Header, DPM2_HEADER_SIZE, NULL);
}

int SMSPCWriteDPM2Header(const char *szDPM2FileName, void *pDPM2Header)
{
    return call("WriteDPM2Header", szDPM2FileName, pDPM2Header, DPM2_HEADER_SIZE, NULL);
}

int SMSPCReadWAVFormat(const char *szWAVFileName, void *pwfxDst, int lWAVFormatSize)
{
    return call("ReadWAVFormat", szWAVFileName, pwfxDst, lWAVFormatSize, NULL);
}

int SMSPCWAVGetSndDataLength(const char *szWAVFileName, int *plSndDataLength)
{
    return plSndDataLength ? call("WAVGetSndDataLength", szWAVFileName, NULL, 0, plSndDataLength) : SPC_ERR;
}
