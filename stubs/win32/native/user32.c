/* Stands in for user32.dll. Windows Forms here draws through Mono's own X11 driver, so no window
   of this library's sort exists: the window calls answer as Windows does for a desktop with no
   other native windows (nothing found, nothing to move; ShowWindow alone reaches Mono's forms,
   through Win32Host.User), the clipboard calls keep the native
   clipboard's formats for this process, and the system colours are Windows' defaults. */
#define _GNU_SOURCE
#include "common.h"
#define HOST_CLASS "User"
#include "host.h"
#include <pthread.h>
#include <strings.h>
#include <sys/syscall.h>
#include <unistd.h>

static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;

/* ---- clipboard ---- */
static long s_clipboard_owner;            /* thread that has it open, 0 when closed */
static struct { int format; void *data; } s_clipboard[64];
static int s_clipboard_count;
static char *s_formats[256];              /* registered formats, ids from 0xC000 */

static int open_clipboard(void)
{
    long self = syscall(SYS_gettid);
    pthread_mutex_lock(&s_lock);
    int ok = s_clipboard_owner == 0 || s_clipboard_owner == self;
    if (ok)
        s_clipboard_owner = self;
    pthread_mutex_unlock(&s_lock);
    return ok ? 1 : fail(5);
}

EXPORT int OpenClipboard(void *owner) { return open_clipboard(); }

EXPORT int CloseClipboard(void)
{
    pthread_mutex_lock(&s_lock);
    int ok = s_clipboard_owner == syscall(SYS_gettid);
    if (ok)
        s_clipboard_owner = 0;
    pthread_mutex_unlock(&s_lock);
    return ok ? 1 : fail(1418); /* ERROR_CLIPBOARD_NOT_OPEN */
}

EXPORT int EmptyClipboard(void)
{
    pthread_mutex_lock(&s_lock);
    int ok = s_clipboard_owner == syscall(SYS_gettid);
    if (ok)
        s_clipboard_count = 0;
    pthread_mutex_unlock(&s_lock);
    return ok ? 1 : fail(1418);
}

EXPORT void *SetClipboardData(int format, void *data)
{
    pthread_mutex_lock(&s_lock);
    int ok = s_clipboard_owner == syscall(SYS_gettid);
    if (ok) {
        int i = 0;
        while (i < s_clipboard_count && s_clipboard[i].format != format)
            i++;
        if (i < 64) {
            s_clipboard[i].format = format;
            s_clipboard[i].data = data;
            if (i == s_clipboard_count)
                s_clipboard_count++;
        }
    }
    pthread_mutex_unlock(&s_lock);
    return ok ? data : (void *)(intptr_t)fail(1418);
}

EXPORT int RegisterClipboardFormat(const char *name)
{
    if (!name || !*name)
        return fail(87);
    pthread_mutex_lock(&s_lock);
    int i = 0;
    while (i < 256 && s_formats[i] && strcasecmp(s_formats[i], name) != 0)
        i++;
    if (i < 256 && !s_formats[i])
        s_formats[i] = strdup(name);
    pthread_mutex_unlock(&s_lock);
    return i < 256 ? 0xC000 + i : fail(8);
}

EXPORT int RegisterClipboardFormatA(const char *name) { return RegisterClipboardFormat(name); }

/* ---- windows: none of the native kind exists here ---- */
EXPORT void *FindWindow(const char *cls, const char *title) { return (void *)(intptr_t)fail(1400); }
EXPORT void *FindWindowA(const char *cls, const char *title) { return FindWindow(cls, title); }
EXPORT int32_t GetWindowLong(void *hwnd, int32_t index) { return fail(1400); }
EXPORT int32_t GetWindowLongA(void *hwnd, int32_t index) { return fail(1400); }
/* The windows are Mono's: Win32Host.User shows or hides the form of the handle. */
EXPORT int ShowWindow(void *hwnd, int32_t cmd)
{
    void *args[] = { &hwnd, &cmd };
    return host_bool(host_call("ShowWindow", 2, args));
}
EXPORT int SetForegroundWindow(void *hwnd) { return 0; }
EXPORT void *GetForegroundWindow(void) { return NULL; }
EXPORT void *SetFocus(void *hwnd) { return (void *)(intptr_t)fail(1400); }
EXPORT int PostMessage(void *hwnd, int32_t msg, void *w, void *l) { return fail(1400); }
EXPORT int PostMessageA(void *hwnd, int32_t msg, void *w, void *l) { return fail(1400); }
EXPORT int SetWindowPlacement(void *hwnd, void *placement) { return fail(1400); }
EXPORT int GetWindowRect(void *hwnd, int32_t *rect) { memset(rect, 0, 16); return fail(1400); }
EXPORT void *WindowFromPoint(int64_t point) { return NULL; }
EXPORT void *GetDesktopWindow(void) { return NULL; }
EXPORT void *SetCapture(void *hwnd) { return NULL; }
EXPORT int ReleaseCapture(void) { return 1; }
EXPORT int GetClassNameA(void *hwnd, char *name, int size) { return fail(1400); }
/* Menus: Windows Forms here draws its own, so no native menu exists; items are accepted (shell extension). */
EXPORT int InsertMenuItemA(void *menu, uint32_t item, int by_position, void *info) { return 1; }
EXPORT int SetMenuItemInfoA(void *menu, uint32_t item, int by_position, void *info) { return 1; }
EXPORT int keybd_event(int vk, int scan, int flags, int extra) { return 0; }

/* No Win32 message queue runs here: a thread id names no queue. */
EXPORT int PostThreadMessage(uint32_t thread, uint32_t msg, uint32_t w, int32_t l) { return fail(1444); }
EXPORT int PostThreadMessageA(uint32_t thread, uint32_t msg, uint32_t w, int32_t l) { return fail(1444); }
EXPORT int PostThreadMessageW(uint32_t thread, uint32_t msg, uint32_t w, int32_t l) { return fail(1444); }

/* The cursor position is that of the screen's origin when no native pointer is known. */
EXPORT int GetCursorPos(int32_t *point) { point[0] = point[1] = 0; return 1; }

/* Shutting the machine down needs a privilege the programs do not hold here. */
EXPORT int ExitWindowsEx(uint32_t flags, int32_t reason) { return fail(1314); }

/* ---- system colours: Windows' defaults, SetSysColors changes them for this process ---- */
static int32_t s_colors[31] = {
    0xC8D0D4, 0x984E00, 0x6A240A, 0x808080, 0xC8D0D4, 0xFFFFFF, 0x000000, 0x000000,
    0x000000, 0xFFFFFF, 0xC8D0D4, 0xC8D0D4, 0x808080, 0x6A240A, 0xFFFFFF, 0xC8D0D4,
    0x808080, 0x808080, 0x000000, 0xC8D0D4, 0xFFFFFF, 0x404040, 0xC8D0D4, 0x000000,
    0xE1FFFF, 0xB5B5B5, 0x800000, 0xF0CAA6, 0xC0C0C0, 0xFF0000, 0xC0C0C0 };

EXPORT int GetSysColor(int index) { return index >= 0 && index < 31 ? s_colors[index] : 0; }

EXPORT int SetSysColors(int count, const int *elements, const int *values)
{
    for (int i = 0; i < count; i++)
        if (elements[i] >= 0 && elements[i] < 31)
            s_colors[elements[i]] = values[i];
    return 1;
}
