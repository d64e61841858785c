/* Stand-in for kernel32.dll's GetPrivateProfileString (INI file reading) and GetDiskFreeSpaceExA (free space of a
   volume, over statvfs), and for user32.dll's GetDoubleClickTime and
   RegisterHotKey/UnregisterHotKey (no global hotkeys here: registration is refused), and for shell32.dll's
   SHFileOperationW (deletion to the recycle bin, here the freedesktop trash); loaded by Mono through a <dllmap>. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Copies the key's value of the section (names compared without case), or the default, into buffer (UTF-8);
   returns the number of characters copied, cut to size - 1 bytes. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *file)
{
    char line[4096], *s, *eq;
    const char *value = def ? def : "";
    int in_section = 0, n;
    FILE *f = file ? fopen(file, "r") : NULL;
    if (f)
    {
        while (fgets(line, sizeof line, f))
        {
            s = trim(line);
            if (*s == '[')
            {
                char *end = strchr(s, ']');
                if (end) *end = 0;
                in_section = strcasecmp(trim(s + 1), section) == 0;
            }
            else if (in_section && (eq = strchr(s, '=')) != NULL)
            {
                *eq = 0;
                if (strcasecmp(trim(s), key) == 0)
                {
                    value = trim(eq + 1);
                    break;
                }
            }
        }
    }
    if (size <= 0) { if (f) fclose(f); return 0; }
    n = (int)strlen(value);
    if (n > size - 1) n = size - 1;
    memcpy(buffer, value, n);
    buffer[n] = 0;
    if (f) fclose(f);
    {
        int chars = 0;
        for (s = buffer; *s; s++) if ((*s & 0xC0) != 0x80) chars++;
        return chars;
    }
}

/* GetDiskFreeSpaceExA: bytes free for the caller, total bytes and free bytes of the volume that holds path. */
#include <sys/statvfs.h>
int GetDiskFreeSpaceExA(const char *path, long long *freeForCaller, long long *total, long long *totalFree)
{
    struct statvfs st;
    if (statvfs(path, &st) != 0)
        return 0;
    if (freeForCaller) *freeForCaller = (long long)st.f_bavail * st.f_frsize;
    if (total) *total = (long long)st.f_blocks * st.f_frsize;
    if (totalFree) *totalFree = (long long)st.f_bfree * st.f_frsize;
    return 1;
}

/* user32's GetDoubleClickTime: the system double-click time in milliseconds (the Windows default). */
int GetDoubleClickTime(void)
{
    return 500;
}

/* user32's RegisterHotKey/UnregisterHotKey: X11 gives this process no global hotkeys, so none is registered. */
int RegisterHotKey(void *hWnd, int id, unsigned int modifiers, unsigned int vk)
{
    return 0;
}

int UnregisterHotKey(void *hWnd, int id)
{
    return 0;
}

/* shell32.dll's SHFileOperationW for FO_DELETE, as 039's FileManager recycles a dictation's files: each path of the
   double-null-ended UTF-16 list (backslashes read as slashes) goes to the user's freedesktop trash
   ($XDG_DATA_HOME or ~/.local/share, Trash/files with its Trash/info entry) with FOF_ALLOWUNDO, else it is removed.
   Returns 0, or the errno of the first failure. */
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef struct { void *hwnd; unsigned int wFunc; const uint16_t *pFrom; const uint16_t *pTo; unsigned short fFlags;
                 int fAnyOperationsAborted; void *hNameMappings; const uint16_t *lpszProgressTitle; } SHFILEOPSTRUCTW;

static const uint16_t *utf8_path(const uint16_t *w, char *out, size_t size)
{
    size_t n = 0;
    for (; *w && n + 4 < size; w++)
    {
        unsigned c = *w == '\\' ? '/' : *w;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
    return w + 1;
}

static int to_trash(const char *path)
{
    char trash[4096], files[4096], info[4096], target[4096], entry[4096], when[32];
    const char *data = getenv("XDG_DATA_HOME"), *name = strrchr(path, '/');
    struct stat st;
    time_t now = time(NULL);
    FILE *f;
    int i;
    if (data && *data) snprintf(trash, sizeof trash, "%s/Trash", data);
    else snprintf(trash, sizeof trash, "%s/.local/share/Trash", getenv("HOME") ? getenv("HOME") : "/tmp");
    snprintf(files, sizeof files, "%s/files", trash);
    snprintf(info, sizeof info, "%s/info", trash);
    for (i = 1; trash[i]; i++)
        if (trash[i] == '/') { trash[i] = 0; mkdir(trash, 0700); trash[i] = '/'; }
    mkdir(trash, 0700); mkdir(files, 0700); mkdir(info, 0700);
    name = name ? name + 1 : path;
    snprintf(target, sizeof target, "%s/%s", files, name);
    for (i = 2; stat(target, &st) == 0; i++) snprintf(target, sizeof target, "%s/%s.%d", files, name, i);
    snprintf(entry, sizeof entry, "%s/%s.trashinfo", info, strrchr(target, '/') + 1);
    strftime(when, sizeof when, "%Y-%m-%dT%H:%M:%S", localtime(&now));
    if (rename(path, target) != 0) return errno;
    if ((f = fopen(entry, "w")) != NULL) { fprintf(f, "[Trash Info]\nPath=%s\nDeletionDate=%s\n", path, when); fclose(f); }
    return 0;
}

int SHFileOperationW(SHFILEOPSTRUCTW *op)
{
    char path[4096];
    const uint16_t *w = op->pFrom;
    int rc;
    if (op->wFunc != 3 || !w) return EINVAL;
    while (*w)
    {
        w = utf8_path(w, path, sizeof path);
        rc = (op->fFlags & 0x40) ? to_trash(path) : (remove(path) == 0 ? 0 : errno);
        if (rc != 0) return rc;
    }
    return 0;
}
