/* Stands in for wtsapi32.dll: this machine is one terminal server with one active session, the
   login session of the calling process (its audit session id, 0 when it has none); its processes
   are those under /proc. */
#include "common.h"
#include <dirent.h>
#include <stdio.h>
#include <unistd.h>

#define SERVER_MAGIC 0x57545353u

static uint32_t session_of(const char *pid)
{
    char path[64];
    unsigned long id = 0;
    snprintf(path, sizeof path, "/proc/%s/sessionid", pid);
    FILE *f = fopen(path, "r");
    if (!f || fscanf(f, "%lu", &id) != 1 || id == 4294967295UL)
        id = 0;
    if (f)
        fclose(f);
    return (uint32_t)id;
}

/* Only this machine is reachable: a server name other than none/local is not found. */
EXPORT void *WTSOpenServerW(const uint16_t *name)
{
    char host[256] = "";
    char *n = utf8_from_utf16(name, -1);
    gethostname(host, sizeof host);
    int local = !n || !*n || strcasecmp(n, host) == 0 || strcasecmp(n, "localhost") == 0;
    free(n);
    if (!local)
        return (void *)(intptr_t)fail(1722); /* RPC_S_SERVER_UNAVAILABLE */
    uint32_t *h = malloc(sizeof *h);
    *h = SERVER_MAGIC;
    return h;
}

EXPORT void WTSCloseServer(void *h)
{
    if (h && *(uint32_t *)h == SERVER_MAGIC) {
        *(uint32_t *)h = 0;
        free(h);
    }
}

EXPORT void WTSFreeMemory(void *memory) { free(memory); }

struct session_info { uint32_t id; char *name; int32_t state; };

EXPORT int WTSEnumerateSessionsA(void *server, uint32_t reserved, uint32_t version, struct session_info **info, uint32_t *count)
{
    if (version != 1)
        return fail(87);
    struct session_info *s = malloc(sizeof *s + 8);
    s->id = session_of("self");
    s->name = strcpy((char *)(s + 1), "Console");
    s->state = 0; /* WTSActive */
    *info = s;
    *count = 1;
    return 1;
}

struct process_info { uint32_t session, pid; char *name; void *sid; };

EXPORT int WTSEnumerateProcessesA(void *server, uint32_t reserved, uint32_t version, struct process_info **info, uint32_t *count)
{
    if (version != 1)
        return fail(87);
    DIR *d = opendir("/proc");
    struct dirent *e;
    size_t n = 0, cap = 64;
    struct process_info *p = malloc(cap * sizeof *p);
    char (*names)[64] = malloc(cap * 64);
    while (d && (e = readdir(d))) {
        char path[300];
        if (e->d_name[0] < '0' || e->d_name[0] > '9')
            continue;
        snprintf(path, sizeof path, "/proc/%s/comm", e->d_name);
        FILE *f = fopen(path, "r");
        if (!f)
            continue;
        if (n == cap) {
            cap *= 2;
            p = realloc(p, cap * sizeof *p);
            names = realloc(names, cap * 64);
        }
        if (!fgets(names[n], 64, f))
            names[n][0] = 0;
        fclose(f);
        names[n][strcspn(names[n], "\n")] = 0;
        p[n].session = session_of(e->d_name);
        p[n].pid = atoi(e->d_name);
        p[n].sid = NULL;
        n++;
    }
    if (d)
        closedir(d);
    /* one block, as WTSFreeMemory frees it at once */
    struct process_info *out = malloc(n * (sizeof *p + 64) + 1);
    char *text = (char *)(out + n);
    for (size_t i = 0; i < n; i++) {
        out[i] = p[i];
        out[i].name = strcpy(text + i * 64, names[i]);
    }
    free(p);
    free(names);
    *info = out;
    *count = n;
    return 1;
}

/* No domain with terminal servers is reachable from here. */
EXPORT int WTSEnumerateServersW(const uint16_t *domain, uint32_t reserved, uint32_t version, void **info, uint32_t *count)
{
    *info = NULL;
    *count = 0;
    return 1;
}

/* Sessions never change here, so a registered window simply receives no notification. */
EXPORT int WTSRegisterSessionNotification(void *hwnd, uint32_t flags) { return 1; }
EXPORT int WTSUnRegisterSessionNotification(void *hwnd) { return 1; }
