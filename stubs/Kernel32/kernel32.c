/* Stand-in for kernel32.dll's GetPrivateProfileString (INI file reading) and GetDiskFreeSpaceExA (free space of a
   volume, over statvfs), and for user32.dll's GetDoubleClickTime and
   RegisterHotKey/UnregisterHotKey (no global hotkeys here: registration is refused); loaded by Mono through a <dllmap>. */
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
