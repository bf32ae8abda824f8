/* Stands in for gdi32.dll's enhanced-metafile handles used by the clipboard (Calbelia OS.Clipboard):
   a copy is a handle of its own naming the same picture; deleting a copy frees it. */
#include "common.h"

#define COPY_MAGIC 0x454D4643u
struct copy { uint32_t magic; void *source; };

EXPORT void *CopyEnhMetaFile(void *source, const char *file)
{
    if (!source || file)
        return (void *)(intptr_t)fail(87);
    struct copy *c = malloc(sizeof *c);
    c->magic = COPY_MAGIC;
    c->source = source;
    return c;
}

EXPORT void *CopyEnhMetaFileA(void *source, const char *file) { return CopyEnhMetaFile(source, file); }

/* Handles of GDI+ metafiles stay GDI+'s; only the copies made here are freed. */
EXPORT int DeleteEnhMetaFile(void *h)
{
    struct copy *c = h;
    if (!h)
        return fail(6);
    if (c->magic == COPY_MAGIC) {
        c->magic = 0;
        free(c);
    }
    return 1;
}
