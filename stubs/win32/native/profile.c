/* Stands in for kernel32's private profile calls (Get/WritePrivateProfileString/Section): the
   ".ini" files they read and write, kept in the Windows format, on this machine's file system. */
#include "common.h"
#include <stdio.h>
#include <strings.h>

struct lines { char **line; int count; };

static struct lines load(const char *file)
{
    struct lines l = { NULL, 0 };
    char *path = unix_path(file);
    FILE *f = fopen(path, "r");
    free(path);
    char buffer[4096];
    while (f && fgets(buffer, sizeof buffer, f)) {
        buffer[strcspn(buffer, "\r\n")] = 0;
        l.line = realloc(l.line, (l.count + 1) * sizeof *l.line);
        l.line[l.count++] = strdup(buffer);
    }
    if (f)
        fclose(f);
    return l;
}

static int save(const char *file, struct lines *l)
{
    char *path = unix_path(file);
    FILE *f = fopen(path, "w");
    free(path);
    for (int i = 0; f && i < l->count; i++)
        fprintf(f, "%s\r\n", l->line[i]);
    return f && fclose(f) == 0;
}

static void release(struct lines *l)
{
    for (int i = 0; i < l->count; i++)
        free(l->line[i]);
    free(l->line);
}

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    char *e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t'))
        *--e = 0;
    return s;
}

/* Index of the "[section]" line, or -1. */
static int find_section(struct lines *l, const char *section)
{
    for (int i = 0; i < l->count; i++) {
        char *s = trim(l->line[i]);
        size_t n = strlen(section);
        if (s[0] == '[' && strncasecmp(s + 1, section, n) == 0 && s[n + 1] == ']')
            return i;
    }
    return -1;
}

static int section_end(struct lines *l, int start)
{
    int i = start + 1;
    while (i < l->count && trim(l->line[i])[0] != '[')
        i++;
    return i;
}

/* Index of "key=..." in the section starting at line start, or -1. */
static int find_key(struct lines *l, int start, const char *key)
{
    for (int i = start + 1, end = section_end(l, start); i < end; i++) {
        char *eq = strchr(l->line[i], '=');
        if (!eq)
            continue;
        char name[1024];
        snprintf(name, sizeof name, "%.*s", (int)(eq - l->line[i]), l->line[i]);
        if (strcasecmp(trim(name), key) == 0)
            return i;
    }
    return -1;
}

/* Appends a string to a double-null list, as Windows returns names. */
static void add_name(char *buffer, uint32_t size, uint32_t *used, const char *name)
{
    size_t n = strlen(name);
    if (*used + n + 2 > size)
        n = size > *used + 2 ? size - *used - 2 : 0;
    memcpy(buffer + *used, name, n);
    *used += n;
    buffer[(*used)++] = 0;
}

EXPORT uint32_t GetPrivateProfileString(const char *section, const char *key, const char *defvalue,
                                        char *buffer, uint32_t size, const char *file)
{
    if (!buffer || size == 0)
        return 0;
    struct lines l = load(file);
    uint32_t used = 0;
    int start = section ? find_section(&l, section) : -1;
    if (!section || !key) {
        /* all section names, or all keys of the section */
        for (int i = section ? start + 1 : 0; (section ? start >= 0 && i < section_end(&l, start) : i < l.count); i++) {
            char *s = trim(l.line[i]), *cut;
            if (!section && s[0] == '[' && (cut = strchr(s, ']'))) {
                *cut = 0;
                add_name(buffer, size, &used, s + 1);
            } else if (section && (cut = strchr(s, '='))) {
                *cut = 0;
                add_name(buffer, size, &used, trim(s));
            }
        }
        buffer[used] = 0;
        release(&l);
        return used ? used - 1 : 0;
    }
    int at = start >= 0 ? find_key(&l, start, key) : -1;
    const char *value = at >= 0 ? trim(strchr(l.line[at], '=') + 1) : (defvalue ? defvalue : "");
    size_t n = strlen(value);
    if (n >= size)
        n = size - 1;
    memcpy(buffer, value, n);
    buffer[n] = 0;
    release(&l);
    return n;
}

EXPORT uint32_t GetPrivateProfileStringA(const char *s, const char *k, const char *d, char *b, uint32_t n, const char *f)
{
    return GetPrivateProfileString(s, k, d, b, n, f);
}

static void insert(struct lines *l, int at, const char *text)
{
    l->line = realloc(l->line, (l->count + 1) * sizeof *l->line);
    memmove(l->line + at + 1, l->line + at, (l->count - at) * sizeof *l->line);
    l->line[at] = strdup(text);
    l->count++;
}

static void erase(struct lines *l, int from, int to)
{
    for (int i = from; i < to; i++)
        free(l->line[i]);
    memmove(l->line + from, l->line + to, (l->count - to) * sizeof *l->line);
    l->count -= to - from;
}

EXPORT int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    if (!section)
        return fail(87);
    struct lines l = load(file);
    int start = find_section(&l, section);
    if (!key) {
        if (start >= 0)
            erase(&l, start, section_end(&l, start));
    } else {
        char text[4096];
        snprintf(text, sizeof text, "%s=%s", key, value ? value : "");
        if (start < 0) {
            snprintf(text, sizeof text, "[%s]", section);
            insert(&l, l.count, text);
            start = l.count - 1;
            snprintf(text, sizeof text, "%s=%s", key, value ? value : "");
        }
        int at = find_key(&l, start, key);
        if (at >= 0 && value) {
            free(l.line[at]);
            l.line[at] = strdup(text);
        } else if (at >= 0) {
            erase(&l, at, at + 1);
        } else if (value) {
            insert(&l, section_end(&l, start), text);
        }
    }
    int ok = save(file, &l);
    release(&l);
    return ok ? 1 : fail(5);
}

EXPORT int WritePrivateProfileStringA(const char *s, const char *k, const char *v, const char *f)
{
    return WritePrivateProfileString(s, k, v, f);
}

/* Replaces the section's keys with the double-null list "key=value\0...\0". */
EXPORT int WritePrivateProfileSection(const char *section, const char *data, const char *file)
{
    if (!section)
        return fail(87);
    struct lines l = load(file);
    int start = find_section(&l, section);
    if (start < 0) {
        char text[1024];
        snprintf(text, sizeof text, "[%s]", section);
        insert(&l, l.count, text);
        start = l.count - 1;
    }
    erase(&l, start + 1, section_end(&l, start));
    int at = start + 1;
    for (const char *p = data; p && *p; p += strlen(p) + 1)
        insert(&l, at++, p);
    int ok = save(file, &l);
    release(&l);
    return ok ? 1 : fail(5);
}

EXPORT int WritePrivateProfileSectionA(const char *s, const char *d, const char *f)
{
    return WritePrivateProfileSection(s, d, f);
}
