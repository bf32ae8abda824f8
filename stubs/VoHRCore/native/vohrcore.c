/*
 * Stand-in for VoHRCore.dll, the native Vision Objects handwriting-recognition engine that
 * VisionObjectsWrapper drives (VisionObjectsWrapper/src/Module.cs). The engine is not on
 * this machine. This library answers the calls as the wrapper makes them: it keeps the API,
 * handwriting contexts, resources (read whole through the wrapper's read callback), recognition
 * units, ink and text-lines extractors, and it recognizes no text: a result has no labels and a
 * text-lines extractor finds no lines. It refuses training: no sample is recorded and no
 * adaptation is made, so there is nothing to store.
 */
#include <stdlib.h>
#include <string.h>

typedef unsigned int (*stream_proc)(unsigned char *buffer, unsigned int count, void *param);

enum { ERR_NONE = 0, ERR_INVALID = 1, ERR_NO_RESOURCE = 2, ERR_NO_INK = 3, ERR_REFUSED = 4 };
enum { RES_FROM_STREAM = 0, RES_ADAPTATION = 289, RES_LEXICON = 290 };
enum { EDIT_ADD_WORD = 1, EDIT_ADAPT = 2, EDIT_STORE = 3 };
enum { PROP_GUIDE_BOX = 1, PROP_ALPHABET_SUBSET = 2 };

typedef struct { unsigned int error; int lexicon_extension; } api_t;
typedef struct { unsigned int type; unsigned long size; unsigned int words; } resource_t;
typedef struct {
    unsigned int language, style, resources, units, strokes, points, labelled, subset;
    int box[4];
} context_t;
typedef struct { unsigned int strokes; int run; } extractor_t;

static unsigned char fail(api_t *api, unsigned int error) { if (api) api->error = error; return 0; }

void *voInstallApi(unsigned int version, void *reserved)
{
    (void)version; (void)reserved;
    return calloc(1, sizeof(api_t));
}

void voUninstallApi(void *api) { free(api); }

unsigned int voGetError(void *api) { return api ? ((api_t *)api)->error : ERR_INVALID; }

void *voCreateHandwritingContext(void *api, unsigned int language, unsigned int style)
{
    context_t *ctx;
    if (!api) return NULL;
    ctx = calloc(1, sizeof(context_t));
    if (ctx) { ctx->language = language; ctx->style = style; }
    return ctx;
}

unsigned char voDestroyHandwritingContext(void *api, void *ctx)
{
    if (!api || !ctx) return fail(api, ERR_INVALID);
    free(ctx);
    return 1;
}

/* A resource is read whole through the callback; an empty stream is no resource. */
void *voCreateResource(void *api, unsigned int type, void *proc, void *param)
{
    resource_t *res;
    unsigned char buffer[4096];
    unsigned int n;
    if (!api) return NULL;
    res = calloc(1, sizeof(resource_t));
    if (!res) return NULL;
    res->type = type;
    if (proc) {
        while ((n = ((stream_proc)proc)(buffer, sizeof buffer, param)) > 0)
            res->size += n;
        if (res->size == 0) { free(res); fail(api, ERR_NO_RESOURCE); return NULL; }
    }
    return res;
}

unsigned char voReleaseResource(void *api, void *res)
{
    if (!api || !res) return fail(api, ERR_INVALID);
    free(res);
    return 1;
}

unsigned char voAttachResource(void *api, void *ctx, void *res)
{
    if (!api || !ctx || !res) return fail(api, ERR_INVALID);
    ((context_t *)ctx)->resources++;
    return 1;
}

unsigned char voEditResource(void *api, void *res, unsigned int op, void *data, unsigned int size)
{
    resource_t *r = res;
    if (!api || !r) return fail(api, ERR_INVALID);
    switch (op) {
    case EDIT_ADD_WORD:
        if (r->type != RES_LEXICON || !data || size == 0) return fail(api, ERR_INVALID);
        r->words++;
        return 1;
    case EDIT_ADAPT:
    case EDIT_STORE:
        /* No sample is ever recorded, so there is no adaptation to make or store. */
        return fail(api, ERR_REFUSED);
    }
    return fail(api, ERR_INVALID);
}

unsigned char voSetHandwritingContextProperty(void *api, void *ctx, unsigned int property, void *value)
{
    context_t *c = ctx;
    const unsigned short *ids = value;
    if (!api || !c || !value) return fail(api, ERR_INVALID);
    if (property == PROP_GUIDE_BOX) { memcpy(c->box, value, sizeof c->box); return 1; }
    if (property == PROP_ALPHABET_SUBSET) {
        for (c->subset = 0; ids[c->subset] != 0; c->subset++) ;
        return c->subset > 0 ? 1 : fail(api, ERR_INVALID);
    }
    return fail(api, ERR_INVALID);
}

unsigned char voStartRecognitionUnit(void *api, void *ctx, unsigned int kind)
{
    (void)kind;
    if (!api || !ctx) return fail(api, ERR_INVALID);
    if (!((context_t *)ctx)->resources) return fail(api, ERR_NO_RESOURCE);
    ((context_t *)ctx)->units++;
    return 1;
}

unsigned char voAddStroke(void *api, void *ctx, unsigned int flags, void *x, unsigned short xStride,
                          void *y, unsigned short yStride, unsigned short count)
{
    context_t *c = ctx;
    (void)flags; (void)xStride; (void)yStride;
    if (!api || !c || !x || !y || count == 0) return fail(api, ERR_INVALID);
    if (!c->resources) return fail(api, ERR_NO_RESOURCE);
    c->strokes++;
    c->points += count;
    return 1;
}

/* Recognizes no text: the result has no labels. */
int voGetResultEx(void *api, void *ctx, void *labels, unsigned int capacity, void *score)
{
    (void)labels; (void)capacity;
    if (!api || !ctx) { fail(api, ERR_INVALID); return -1; }
    if (!((context_t *)ctx)->resources) { fail(api, ERR_NO_RESOURCE); return -1; }
    if (score) *(float *)score = 0.0f;
    return 0;
}

unsigned char voClearInk(void *api, void *ctx, unsigned char units, unsigned char labels)
{
    context_t *c = ctx;
    if (!api || !c) return fail(api, ERR_INVALID);
    c->strokes = c->points = 0;
    if (units) c->units = 0;
    if (labels) c->labelled = 0;
    return 1;
}

unsigned char voSetLabel(void *api, void *ctx, unsigned short *label, unsigned int length)
{
    context_t *c = ctx;
    if (!api || !c || !label || length == 0) return fail(api, ERR_INVALID);
    if (!c->strokes) return fail(api, ERR_NO_INK);
    c->labelled = 1;
    return 1;
}

/* Training is refused. */
unsigned char voRecordSample(void *api, void *ctx)
{
    if (!api || !ctx) return fail(api, ERR_INVALID);
    return fail(api, ERR_REFUSED);
}

/* The stand-in's resources hold no alphabet: no index has a class id. */
int voGetInf(void *api, unsigned int what, unsigned int index, void *in, void *out)
{
    (void)what; (void)index; (void)in;
    if (out) *(unsigned short *)out = 0;
    fail(api, ERR_INVALID);
    return 0;
}

unsigned char voRegisterLexiconEditionExtension(void *api)
{
    if (!api) return 0;
    ((api_t *)api)->lexicon_extension = 1;
    return 1;
}

void voUnregisterLexiconEditionExtension(void *api) { if (api) ((api_t *)api)->lexicon_extension = 0; }

void *voCreateTextLinesExtractor(void *api) { return api ? calloc(1, sizeof(extractor_t)) : NULL; }

unsigned char voAddStrokeToTextLinesExtractor(void *api, void *tle, unsigned int flags, void *x, unsigned short xStride,
                                              void *y, unsigned short yStride, unsigned short count)
{
    (void)flags; (void)xStride; (void)yStride;
    if (!api || !tle || !x || !y || count == 0) return fail(api, ERR_INVALID);
    ((extractor_t *)tle)->strokes++;
    return 1;
}

unsigned char voRunTextLinesExtractor(void *api, void *tle, unsigned int from, unsigned int to)
{
    (void)from; (void)to;
    if (!api || !tle) return fail(api, ERR_INVALID);
    ((extractor_t *)tle)->run = 1;
    return 1;
}

/* Finds no lines: the count is 0 and no line index is valid. */
int voGetTextLinesExtractorResult(void *api, void *tle, unsigned int line, void *range)
{
    (void)line;
    if (!api || !tle || !((extractor_t *)tle)->run) { fail(api, ERR_INVALID); return -1; }
    if (range == NULL) return 0;
    fail(api, ERR_INVALID);
    return 0;
}

unsigned char voDestroyTextLinesExtractor(void *api, void *tle)
{
    if (!api || !tle) return fail(api, ERR_INVALID);
    free(tle);
    return 1;
}
