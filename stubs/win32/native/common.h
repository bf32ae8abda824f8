/* Shared helpers of the Win32 stand-in libraries (kernel32, user32, advapi32, wtsapi32, winspool,
   gdi32, shell32, uxtheme): the Windows host these programs expect, answered on Linux. */
#ifndef WIN32_STANDIN_COMMON_H
#define WIN32_STANDIN_COMMON_H
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

/* Mono reads errno after a call declared with SetLastError, as Windows' GetLastError. */
static inline int fail(int error)
{
    errno = error;
    return 0;
}

/* Windows paths arrive with backslashes; this machine wants slashes. Caller frees. */
static inline char *unix_path(const char *path)
{
    char *p = strdup(path ? path : "");
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static inline size_t wlen(const uint16_t *s)
{
    size_t n = 0;
    while (s && s[n])
        n++;
    return n;
}

/* UTF-16 to a new UTF-8 string (n < 0: up to the terminator). */
static inline char *utf8_from_utf16(const uint16_t *s, long n)
{
    if (!s)
        return NULL;
    if (n < 0)
        n = (long)wlen(s);
    char *out = malloc(n * 3 + 1), *o = out;
    for (long i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        }
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 63); *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
    }
    *o = 0;
    return out;
}
#endif
