/* Stand-in for WMVCore.dll (Windows Media Format SDK): WMCreateEditor gives a metadata editor whose header info
   answers the "Duration" attribute (100 ns units) of ASF (WMA) and MPEG audio (MP3) files. Loaded by Mono through a <dllmap>. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define S_OK 0u
#define E_NOINTERFACE 0x80004002u
#define E_INSUFFICIENT_BUFFER 0x8007007Au
#define NS_E_FILE_OPEN_FAILED 0xC00D001Du
#define ASF_E_NOTFOUND 0xC00D07F0u
#define WMT_TYPE_QWORD 4

typedef struct { void *fn[6]; } VTable;
typedef struct { VTable *editor; VTable *header; int refs; int64_t duration; } Editor;

/* IID_IUnknown, IID_IWMMetadataEditor, IID_IWMHeaderInfo3 as they lie in memory */
static const unsigned char IID_UNKNOWN[16] = {0,0,0,0,0,0,0,0,0xC0,0,0,0,0,0,0,0x46};
static const unsigned char IID_EDITOR[16] = {0xD9,0x6B,0x40,0x96,0x2B,0x2B,0xd3,0x11,0xB3,0x6B,0x00,0xC0,0x4F,0x61,0x08,0xFF};
static const unsigned char IID_HEADER3[16] = {0xE3,0x68,0xCC,0x15,0xCC,0x27,0xcd,0x4e,0xB2,0x22,0x3F,0x5D,0x02,0xD8,0x0B,0xD5};
static const unsigned char ASF_HEADER[16] = {0x30,0x26,0xB2,0x75,0x8E,0x66,0xCF,0x11,0xA6,0xD9,0x00,0xAA,0x00,0x62,0xCE,0x6C};
static const unsigned char ASF_FILE_PROPERTIES[16] = {0xA1,0xDC,0xAB,0x8C,0x47,0xA9,0xCF,0x11,0x8E,0xE4,0x00,0xC0,0x0C,0x20,0x53,0x65};

static Editor *of_header(void *p) { return (Editor *)((char *)p - sizeof(VTable *)); }

static unsigned query(Editor *e, const unsigned char *iid, void **out)
{
    if (!memcmp(iid, IID_HEADER3, 16)) *out = &e->header;
    else if (!memcmp(iid, IID_EDITOR, 16) || !memcmp(iid, IID_UNKNOWN, 16)) *out = &e->editor;
    else { *out = NULL; return E_NOINTERFACE; }
    e->refs++;
    return S_OK;
}

static unsigned release(Editor *e)
{
    int refs = --e->refs;
    if (refs == 0) free(e);
    return (unsigned)refs;
}

static int64_t le(const unsigned char *p, int n) { int64_t v = 0; while (n--) v = (v << 8) | p[n]; return v; }

/* Play duration less preroll of an ASF file, or -1. */
static int64_t asf_duration(const unsigned char *f, long size)
{
    long p = 30, end;
    if (size < 30 || memcmp(f, ASF_HEADER, 16)) return -1;
    end = (long)le(f + 16, 8);
    if (end > size) end = size;
    while (p + 24 <= end)
    {
        long objsize = (long)le(f + p + 16, 8);
        if (!memcmp(f + p, ASF_FILE_PROPERTIES, 16) && p + 88 <= end)
            return le(f + p + 64, 8) - le(f + p + 80, 8) * 10000;
        if (objsize < 24) break;
        p += objsize;
    }
    return -1;
}

/* Length of the MPEG audio Layer III frames (after an ID3v2 tag), or -1. */
static int64_t mp3_duration(const unsigned char *f, long size)
{
    static const int rates[3] = {44100, 48000, 32000};
    static const int kbps1[15] = {0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320};
    static const int kbps2[15] = {0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160};
    long p = 0;
    int64_t samples = 0;
    int rate = 0;
    if (size > 10 && !memcmp(f, "ID3", 3)) p = 10 + (f[6] << 21 | f[7] << 14 | f[8] << 7 | f[9]);
    while (p + 4 <= size && f[p] == 0xFF && (f[p + 1] & 0xE0) == 0xE0)
    {
        int ver = (f[p + 1] >> 3) & 3, layer = (f[p + 1] >> 1) & 3, bi = f[p + 2] >> 4, si = (f[p + 2] >> 2) & 3;
        int r, b, spf;
        if (layer != 1 || ver == 1 || bi == 0 || bi == 15 || si == 3) break;
        r = rates[si] >> (ver == 3 ? 0 : ver == 2 ? 1 : 2);
        b = ver == 3 ? kbps1[bi] : kbps2[bi];
        spf = ver == 3 ? 1152 : 576;
        if (!rate) rate = r;
        samples += spf;
        p += spf / 8 * b * 1000 / r + ((f[p + 2] >> 1) & 1);
    }
    return rate ? samples * 10000000 / rate : -1;
}

static unsigned editor_query(void *self, const unsigned char *iid, void **out) { return query((Editor *)self, iid, out); }
static unsigned editor_addref(void *self) { return (unsigned)++((Editor *)self)->refs; }
static unsigned editor_release(void *self) { return release((Editor *)self); }

static unsigned editor_open(void *self, const uint16_t *name, unsigned *retval)
{
    Editor *e = (Editor *)self;
    char path[4096];
    int i = 0;
    FILE *file;
    unsigned char *f;
    long size;
    /* UTF-16 to UTF-8 (the BMP is enough for file names) */
    for (; *name && i < (int)sizeof path - 4; name++)
    {
        unsigned c = *name;
        if (c < 0x80) path[i++] = (char)c;
        else if (c < 0x800) { path[i++] = (char)(0xC0 | c >> 6); path[i++] = (char)(0x80 | (c & 0x3F)); }
        else { path[i++] = (char)(0xE0 | c >> 12); path[i++] = (char)(0x80 | ((c >> 6) & 0x3F)); path[i++] = (char)(0x80 | (c & 0x3F)); }
    }
    path[i] = 0;
    if (retval) *retval = S_OK;
    if (!(file = fopen(path, "rb"))) return NS_E_FILE_OPEN_FAILED;
    fseek(file, 0, SEEK_END);
    size = ftell(file);
    fseek(file, 0, SEEK_SET);
    f = malloc(size > 0 ? (size_t)size : 1);
    size = (long)fread(f, 1, (size_t)size, file);
    fclose(file);
    e->duration = asf_duration(f, size);
    if (e->duration < 0) e->duration = mp3_duration(f, size);
    free(f);
    return S_OK;
}

static unsigned editor_close(void *self, unsigned *retval) { if (retval) *retval = S_OK; return S_OK; }

static unsigned header_query(void *self, const unsigned char *iid, void **out) { return query(of_header(self), iid, out); }
static unsigned header_addref(void *self) { return (unsigned)++of_header(self)->refs; }
static unsigned header_release(void *self) { return release(of_header(self)); }
static unsigned header_count(void *self, uint16_t stream, uint16_t *count) { *count = of_header(self)->duration >= 0 ? 1 : 0; return S_OK; }
static unsigned header_by_index(void) { return ASF_E_NOTFOUND; }

static unsigned header_by_name(void *self, uint16_t *stream, const uint16_t *name, int *type, unsigned char *value, uint16_t *length)
{
    static const char duration[] = "Duration";
    Editor *e = of_header(self);
    int i;
    for (i = 0; duration[i] && name[i] == (uint16_t)duration[i]; i++) ;
    if (duration[i] || name[i] || e->duration < 0) return ASF_E_NOTFOUND;
    *type = WMT_TYPE_QWORD;
    if (!value) { *length = 8; return S_OK; }
    if (*length < 8) return E_INSUFFICIENT_BUFFER;
    memcpy(value, &e->duration, 8);
    *length = 8;
    return S_OK;
}

static VTable editor_vtable = {{ editor_query, editor_addref, editor_release, editor_open, editor_close, editor_close }};
static VTable header_vtable = {{ header_query, header_addref, header_release, header_count, header_by_index, header_by_name }};

unsigned WMCreateEditor(void **ppMetadataEditor)
{
    Editor *e = calloc(1, sizeof(Editor));
    e->editor = &editor_vtable;
    e->header = &header_vtable;
    e->refs = 1;
    e->duration = -1;
    *ppMetadataEditor = e;
    return S_OK;
}
