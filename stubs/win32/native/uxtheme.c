/* Stands in for uxtheme.dll: no visual style is applied on this machine (Windows classic look). */
#include "common.h"

EXPORT int IsAppThemed(void) { return 0; }

EXPORT int32_t GetCurrentThemeName(uint16_t *file, int fsize, uint16_t *color, int csize, uint16_t *size, int ssize)
{
    return 0x80070490; /* E_PROP_ID_UNSUPPORTED: no theme is active */
}
