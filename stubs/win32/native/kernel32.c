/* Stands in for kernel32.dll: the calls the project makes, done on this machine.
   Named events and mutexes are made by the managed helper Win32Host.dll (beside this library)
   through Mono's embedding API, so every handle a WaitHandle holds is one Mono made; the helper
   shares event states between processes. */
#define _GNU_SOURCE
#include "common.h"
#define HOST_CLASS "Kernel"
#include "host.h"
#include <ctype.h>
#include <dlfcn.h>
#include <libgen.h>
#include <malloc.h>
#include <pthread.h>
#include <signal.h>
#include <stdio.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/syscall.h>
#include <unistd.h>

static void *create_event(int manual, int initial, const char *name)
{
    int error = 0;
    uint8_t m = manual != 0, i = initial != 0;
    void *args[] = { name ? mono_string_new(mono_domain_get(), name) : NULL, &m, &i, &error };
    MonoObject *result = host_call("CreateEvent", 4, args);
    return host_handle(result, error);
}

EXPORT void *CreateEventA(void *attributes, int manual, int initial, const char *name)
{
    return create_event(manual, initial, name);
}

EXPORT void *CreateEvent(void *attributes, int manual, int initial, const char *name)
{
    return create_event(manual, initial, name);
}

EXPORT void *CreateEventW(void *attributes, int manual, int initial, const uint16_t *name)
{
    char *n = utf8_from_utf16(name, -1);
    void *h = create_event(manual, initial, n);
    int e = errno;
    free(n);
    errno = e;
    return h;
}

static void *open_event(const char *name)
{
    int error = 0;
    if (!name)
        return (void *)(intptr_t)fail(87);
    void *args[] = { mono_string_new(mono_domain_get(), name), &error };
    MonoObject *result = host_call("OpenEvent", 2, args);
    return host_handle(result, error);
}

EXPORT void *OpenEventA(uint32_t access, int inherit, const char *name) { return open_event(name); }
EXPORT void *OpenEvent(uint32_t access, int inherit, const char *name) { return open_event(name); }

EXPORT void *OpenEventW(uint32_t access, int inherit, const uint16_t *name)
{
    char *n = utf8_from_utf16(name, -1);
    void *h = open_event(n);
    int e = errno;
    free(n);
    errno = e;
    return h;
}

static int signal_event(void *h, uint8_t set)
{
    void *args[] = { &h, &set };
    return host_bool(host_call("SignalEvent", 2, args));
}

EXPORT int SetEvent(void *h) { return signal_event(h, 1); }
EXPORT int ResetEvent(void *h) { return signal_event(h, 0); }

EXPORT void *CreateMutexA(void *attributes, int owned, const char *name)
{
    int error = 0;
    uint8_t o = owned != 0;
    void *args[] = { name ? mono_string_new(mono_domain_get(), name) : NULL, &o, &error };
    MonoObject *result = host_call("CreateMutex", 3, args);
    return host_handle(result, error);
}

EXPORT void *CreateMutex(void *attributes, int owned, const char *name) { return CreateMutexA(attributes, owned, name); }

EXPORT int ReleaseMutex(void *h)
{
    void *args[] = { &h };
    int ok = host_bool(host_call("ReleaseMutex", 1, args));
    if (!ok)
        errno = 288; /* ERROR_NOT_OWNER */
    return ok;
}

/* Process handles of OpenProcess; every other handle is one of Mono's. */
#define PROCESS_MAGIC 0x50524F43u
struct process { uint32_t magic; pid_t pid; };

EXPORT void *OpenProcess(int32_t rights, int inherit, int32_t pid)
{
    char proc[32];
    snprintf(proc, sizeof proc, "/proc/%d", pid);
    if (access(proc, F_OK) != 0)
        return (void *)(intptr_t)fail(87);
    struct process *p = malloc(sizeof *p);
    p->magic = PROCESS_MAGIC;
    p->pid = pid;
    return p;
}

EXPORT int TerminateProcess(void *h, uint32_t code)
{
    struct process *p = h;
    if (!p || p->magic != PROCESS_MAGIC)
        return fail(6);
    return kill(p->pid, SIGKILL) == 0 ? 1 : fail(5);
}

EXPORT int CloseHandle(void *h)
{
    struct process *p = h;
    if (!h)
        return fail(6);
    void *args[] = { &h };
    if (host_bool(host_call("Close", 1, args)))
        return 1;
    if (p->magic == PROCESS_MAGIC) {
        p->magic = 0;
        free(p);
        return 1;
    }
    return fail(6);
}

EXPORT uint32_t GetLastError(void) { return errno; }

EXPORT int DeleteFileA(const char *path)
{
    char *p = unix_path(path);
    int ok = unlink(p) == 0;
    free(p);
    return ok ? 1 : fail(errno == ENOENT ? 2 : 5);
}

EXPORT int DeleteFile(const char *path) { return DeleteFileA(path); }

EXPORT void *GlobalAlloc(uint32_t flags, uint32_t size)
{
    return (flags & 0x40) ? calloc(1, size ? size : 1) : malloc(size ? size : 1);
}

EXPORT void *GlobalFree(void *mem)
{
    free(mem);
    return NULL;
}

/* (SIZE_T)-1 for both sizes asks Windows to trim the working set: give free heap back. */
EXPORT int SetProcessWorkingSetSize(void *process, intptr_t min, intptr_t max)
{
    malloc_trim(0);
    return 1;
}

/* This file system has no 8.3 names: the short path of an existing path is the path itself. */
EXPORT uint32_t GetShortPathName(const char *path, char *buffer, uint32_t length)
{
    struct stat st;
    char *p = unix_path(path);
    int exists = stat(p, &st) == 0;
    free(p);
    if (!exists)
        return fail(2);
    uint32_t n = strlen(path);
    if (!buffer || length <= n)
        return n + 1;
    memcpy(buffer, path, n + 1);
    errno = 0;
    return n;
}

EXPORT uint32_t GetShortPathNameA(const char *path, char *buffer, uint32_t length)
{
    return GetShortPathName(path, buffer, length);
}

EXPORT int lstrcmpiA(const char *a, const char *b) { return strcasecmp(a, b); }
EXPORT int lstrlenA(const char *s) { return s ? strlen(s) : 0; }
EXPORT int lstrlenW(const uint16_t *s) { return wlen(s); }
EXPORT int InterlockedExchange(int *target, int value) { return __atomic_exchange_n(target, value, __ATOMIC_SEQ_CST); }
EXPORT uint32_t GetACP(void) { return 65001; } /* this machine's strings are UTF-8 */
EXPORT uint32_t GetThreadLocale(void) { return 0x0409; }
EXPORT uint32_t GetCurrentThreadId(void) { return syscall(SYS_gettid); }

EXPORT int GetLocaleInfoA(uint32_t locale, uint32_t type, char *data, int size)
{
    const char *value = (type & 0xFFFF) == 0x1004 ? "65001" : (type & 0xFFFF) == 0x000B ? "1" : NULL;
    if (!value)
        return fail(1004); /* ERROR_INVALID_FLAGS */
    int n = strlen(value) + 1;
    if (size == 0)
        return n;
    if (size < n)
        return fail(122);
    memcpy(data, value, n);
    return n;
}

/* The stand-in answers as Windows XP SP2, the system these programs were built for. */
struct osversioninfoa { uint32_t size, major, minor, build, platform; char csd[128]; };

EXPORT int GetVersionExA(struct osversioninfoa *info)
{
    info->major = 5;
    info->minor = 1;
    info->build = 2600;
    info->platform = 2;
    strcpy(info->csd, "Service Pack 2");
    return 1;
}

EXPORT int WideCharToMultiByte(uint32_t codepage, uint32_t flags, const uint16_t *wide, int count,
                               char *multi, int size, const char *defchar, int *useddef)
{
    long n = count < 0 ? (long)wlen(wide) + 1 : count;
    char *text = utf8_from_utf16(wide, n);
    int length = count < 0 ? strlen(text) + 1 : strlen(text);
    if (useddef)
        *useddef = 0;
    if (size == 0) {
        free(text);
        return length;
    }
    if (size < length) {
        free(text);
        return fail(122);
    }
    memcpy(multi, text, length);
    free(text);
    return length;
}

EXPORT void *LoadLibraryA(const char *name)
{
    void *h = dlopen(name, RTLD_NOW);
    return h ? h : (void *)(intptr_t)fail(126);
}

EXPORT int FreeLibrary(void *h) { return dlclose(h) == 0; }
