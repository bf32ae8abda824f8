/* Stands in for shell32.dll's notification-area call (Calbelia UI.NotifyIcon balloons): there is no
   Windows taskbar here; the call is accepted and nothing is drawn (the tray program's icon is
   Windows Forms' own NotifyIcon). DragQueryFileA reads the files of a drop handle (the shell
   extension's selection) as Windows does. */
#include "common.h"

EXPORT int Shell_NotifyIconA(uint32_t message, uint8_t *data)
{
    return data ? 1 : fail(87);
}

/* hDrop: a DROPFILES header {pFiles, pt.x, pt.y, fNC, fWide} and, at pFiles, the NUL-separated,
   double-NUL-ended names (UTF-16 if fWide), given back in UTF-8. */
EXPORT uint32_t DragQueryFileA(const uint8_t *drop, uint32_t file, char *buffer, uint32_t size)
{
    const int32_t *header = (const int32_t *)drop;
    int wide = header[4];
    const uint8_t *name = drop + header[0];
    uint32_t count = 0;
    for (;;) {
        size_t length = wide ? wlen((const uint16_t *)name) : strlen((const char *)name);
        if (length == 0)
            break;
        if (count == file) {
            char *text = wide ? utf8_from_utf16((const uint16_t *)name, -1) : strdup((const char *)name);
            uint32_t n = (uint32_t)strlen(text);
            if (buffer && size > 0) {
                n = n < size - 1 ? n : size - 1;
                memcpy(buffer, text, n);
                buffer[n] = 0;
            }
            free(text);
            return n;
        }
        name += (length + 1) * (wide ? 2 : 1);
        count++;
    }
    return file == 0xFFFFFFFF ? count : 0;
}
