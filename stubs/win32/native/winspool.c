/* Stands in for winspool.drv's printer information (Calbelia Printing): the printers are the CUPS
   queues of this machine, read through libcups at run time. PRINTER_INFO_2A is laid out as
   Windows does for this process's pointer size. */
#include "common.h"
#include <dlfcn.h>
#include <stdio.h>

typedef struct { char *name, *value; } cups_option_t;
typedef struct { char *name, *instance; int is_default, num_options; cups_option_t *options; } cups_dest_t;

#define PRINTER_MAGIC 0x5052544Eu
struct printer { uint32_t magic; char *name; };

struct printer_info_2 {
    char *server, *printer, *share, *port, *driver, *comment, *location;
    void *devmode;
    char *sepfile, *processor, *datatype, *parameters;
    void *security;
    uint32_t attributes, priority, default_priority, start, until, status, jobs, ppm;
};

static void *s_cups;
static int (*s_get_dests)(cups_dest_t **);
static void (*s_free_dests)(int, cups_dest_t *);

static cups_dest_t *find(const char *name, int *count, cups_dest_t **all)
{
    if (!s_cups && (s_cups = dlopen("libcups.so.2", RTLD_NOW))) {
        s_get_dests = (int (*)(cups_dest_t **))dlsym(s_cups, "cupsGetDests");
        s_free_dests = (void (*)(int, cups_dest_t *))dlsym(s_cups, "cupsFreeDests");
    }
    *all = NULL;
    *count = s_get_dests ? s_get_dests(all) : 0;
    for (int i = 0; i < *count; i++)
        if (name && strcmp((*all)[i].name, name) == 0 && !(*all)[i].instance)
            return &(*all)[i];
    return NULL;
}

static const char *option(cups_dest_t *d, const char *name)
{
    for (int i = 0; i < d->num_options; i++)
        if (strcmp(d->options[i].name, name) == 0)
            return d->options[i].value;
    return "";
}

EXPORT int OpenPrinterA(const char *name, void **handle, void *defaults)
{
    int count;
    cups_dest_t *all, *d = find(name, &count, &all);
    if (s_free_dests)
        s_free_dests(count, all);
    if (!d)
        return fail(1801); /* ERROR_INVALID_PRINTER_NAME */
    struct printer *p = malloc(sizeof *p);
    p->magic = PRINTER_MAGIC;
    p->name = strdup(name);
    *handle = p;
    return 1;
}

EXPORT int GetPrinterA(void *handle, uint32_t level, uint8_t *buffer, uint32_t size, uint32_t *needed)
{
    struct printer *p = handle;
    if (!p || p->magic != PRINTER_MAGIC)
        return fail(6);
    if (level != 2)
        return fail(124); /* ERROR_INVALID_LEVEL */
    int count;
    cups_dest_t *all, *d = find(p->name, &count, &all);
    if (!d) {
        if (s_free_dests)
            s_free_dests(count, all);
        return fail(1801);
    }
    const char *values[] = { p->name, option(d, "device-uri"), option(d, "printer-make-and-model"),
                             option(d, "printer-info"), option(d, "printer-location"), "RAW" };
    uint32_t total = sizeof(struct printer_info_2);
    for (int i = 0; i < 6; i++)
        total += strlen(values[i]) + 1;
    *needed = total;
    if (!buffer || size < total) {
        s_free_dests(count, all);
        return fail(122); /* ERROR_INSUFFICIENT_BUFFER */
    }
    struct printer_info_2 *info = (struct printer_info_2 *)buffer;
    memset(info, 0, sizeof *info);
    char *text = (char *)(info + 1);
    char **fields[] = { &info->printer, &info->port, &info->driver, &info->comment, &info->location, &info->datatype };
    for (int i = 0; i < 6; i++) {
        *fields[i] = strcpy(text, values[i]);
        text += strlen(values[i]) + 1;
    }
    info->share = info->printer;
    info->attributes = 0x40 | (d->is_default ? 0x04 : 0); /* LOCAL, DEFAULT */
    int state = atoi(option(d, "printer-state"));
    info->status = state == 4 ? 0x400 : state == 5 ? 0x1 : 0; /* PRINTING, PAUSED */
    s_free_dests(count, all);
    return 1;
}

EXPORT int ClosePrinter(void *handle)
{
    struct printer *p = handle;
    if (!p || p->magic != PRINTER_MAGIC)
        return fail(6);
    p->magic = 0;
    free(p->name);
    return 1;
}
