/* Stands in for shell32.dll's notification-area call (006 UI.NotifyIcon balloons): there is no
   Windows taskbar here; the call is accepted and nothing is drawn (the tray program's icon is
   Windows Forms' own NotifyIcon). */
#include "common.h"

EXPORT int Shell_NotifyIconA(uint32_t message, uint8_t *data)
{
    return data ? 1 : fail(87);
}
