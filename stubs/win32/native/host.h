/* The managed half of the Win32 stand-in: the libraries call static methods of the class HOST_CLASS
   (defined by the including file) in Win32Host.dll, beside them, through Mono's embedding API. */
#ifndef WIN32_STANDIN_HOST_H
#define WIN32_STANDIN_HOST_H
#include <dlfcn.h>
#include <libgen.h>
#include <pthread.h>
#include <stdio.h>

/* Mono's embedding API, exported by the mono executable. */
typedef struct _MonoObject MonoObject;
extern void *mono_domain_get(void);
extern void *mono_domain_assembly_open(void *domain, const char *name);
extern void *mono_assembly_get_image(void *assembly);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);
extern void *mono_string_new(void *domain, const char *text);

static pthread_mutex_t s_host_lock = PTHREAD_MUTEX_INITIALIZER;

/* Calls the static method Win32Host.<HOST_CLASS>.<name> with the given arguments. */
static inline MonoObject *host_call(const char *name, int count, void **args)
{
    static void *s_class;
    static void *s_domains[16];
    void *domain = mono_domain_get();
    pthread_mutex_lock(&s_host_lock);
    int known = 0;
    for (int i = 0; i < 16 && s_domains[i]; i++)
        known |= s_domains[i] == domain;
    if (!known) {
        Dl_info info;
        dladdr((void *)host_call, &info);
        char self[4096], path[4200];
        snprintf(self, sizeof self, "%s", info.dli_fname);
        snprintf(path, sizeof path, "%s/Win32Host.dll", dirname(self));
        void *assembly = mono_domain_assembly_open(domain, path);
        if (assembly && !s_class)
            s_class = mono_class_from_name(mono_assembly_get_image(assembly), "Win32Host", HOST_CLASS);
        for (int i = 0; i < 16; i++)
            if (!s_domains[i]) { s_domains[i] = domain; break; }
    }
    pthread_mutex_unlock(&s_host_lock);
    void *method = s_class ? mono_class_get_method_from_name(s_class, name, count) : NULL;
    if (!method)
        return NULL;
    MonoObject *exc = NULL;
    MonoObject *result = mono_runtime_invoke(method, NULL, args, &exc);
    return exc ? NULL : result;
}

static inline void *host_handle(MonoObject *result, int error)
{
    void *h = result ? *(void **)mono_object_unbox(result) : NULL;
    errno = h ? error : (error ? error : 6);
    return h;
}

static inline int host_bool(MonoObject *result)
{
    int ok = result && *(uint8_t *)mono_object_unbox(result);
    errno = ok ? 0 : 6; /* ERROR_INVALID_HANDLE */
    return ok;
}
#endif
