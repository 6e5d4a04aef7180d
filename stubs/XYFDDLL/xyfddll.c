/*
 * Stand-in for XYFDDLL.dll, the pedometers' USB driver, which cannot be had here.
 * Each *.ped file in the folder named by XYFD_DEVICES is one plugged pedometer: text lines
 * version=, id=, name=, clock= (YYYY-MM-DD HH:MM:SS, empty when unset), text= and one
 * "data=YYYY-MM-DD HH:MM activity steps" line per two-minute sample. Getters read the file,
 * setters rewrite it. Device messages are posted to the window given to USB_Init through
 * Mono's System.Windows.Forms.XplatUI.PostMessage, in the application domain that called it.
 */
#include <dirent.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <mono/jit/jit.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/object.h>

#define ARRIVAL 1813
#define REMOVED 1814
#define EXPORT_FINISH 1816
#define EXPORT_CHANGED 1817
#define BUSY (-10)
#define UNKNOWN (-2)
#define MAXDEV 64
#define MAXREC 800

typedef struct { int handle; int seen; int exporting; char path[512]; } Device;
typedef struct {
    int version, id, nrec;
    char name[64], clock[32], text[64];
    int rec[MAXREC][7];
} Ped;

static Device devs[MAXDEV];
static int ndev, nextHandle = 1, running;
static intptr_t window;
static MonoDomain *domain;     /* the window's application domain */
static pthread_t watcher;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static MonoMethod *postMethod;

/* Exported by the runtime, not declared in its public headers. */
void *mono_threads_attach_coop(MonoDomain *domain, void **dummy);
void mono_threads_detach_coop(void *cookie, void **dummy);

static void post(int msg, intptr_t wp, intptr_t lp)
{
    void *args[4] = { &window, &msg, &wp, &lp };
    MonoObject *exc = NULL, *dummy;
    /* The runtime's own way in for a foreign thread: on the way out the thread is left GC-safe,
     * so that a collection does not wait for it while it sleeps here. */
    void *cookie = mono_threads_attach_coop(domain, (void **)&dummy);
    if (!postMethod) {
        MonoAssemblyName *an = mono_assembly_name_new("System.Windows.Forms");
        MonoAssembly *a = mono_assembly_loaded(an);
        mono_assembly_name_free(an);
        MonoClass *k = a ? mono_class_from_name(mono_assembly_get_image(a), "System.Windows.Forms", "XplatUI") : NULL;
        postMethod = k ? mono_class_get_method_from_name(k, "PostMessage", 4) : NULL;
    }
    if (postMethod)
        mono_runtime_invoke(postMethod, NULL, args, &exc);
    mono_threads_detach_coop(cookie, (void **)&dummy);
}

static Device *find(int h)
{
    for (int i = 0; i < ndev; i++)
        if (devs[i].handle == h) return &devs[i];
    return NULL;
}

static int readPed(Device *d, Ped *p)
{
    char line[256];
    FILE *f = fopen(d->path, "r");
    memset(p, 0, sizeof *p);
    if (!f) return UNKNOWN;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *v = strchr(line, '=');
        if (!v) continue;
        *v++ = 0;
        if (!strcmp(line, "version")) p->version = atoi(v);
        else if (!strcmp(line, "id")) p->id = atoi(v);
        else if (!strcmp(line, "name")) snprintf(p->name, sizeof p->name, "%s", v);
        else if (!strcmp(line, "clock")) snprintf(p->clock, sizeof p->clock, "%s", v);
        else if (!strcmp(line, "text")) snprintf(p->text, sizeof p->text, "%s", v);
        else if (!strcmp(line, "data") && p->nrec < MAXREC) {
            int *r = p->rec[p->nrec];
            if (sscanf(v, "%d-%d-%d %d:%d %d %d", &r[0], &r[1], &r[2], &r[3], &r[4], &r[5], &r[6]) == 7) {
                r[0] -= 2000;
                p->nrec++;
            }
        }
    }
    fclose(f);
    return 0;
}

static int writePed(Device *d, Ped *p)
{
    FILE *f = fopen(d->path, "w");
    if (!f) return UNKNOWN;
    fprintf(f, "version=%d\nid=%d\nname=%s\nclock=%s\ntext=%s\n", p->version, p->id, p->name, p->clock, p->text);
    for (int i = 0; i < p->nrec; i++) {
        int *r = p->rec[i];
        fprintf(f, "data=%04d-%02d-%02d %02d:%02d %d %d\n", r[0] + 2000, r[1], r[2], r[3], r[4], r[5], r[6]);
    }
    fclose(f);
    return 0;
}

/* Reads a device's file under the lock; 0 or the error. */
static int get(int h, Ped *p)
{
    pthread_mutex_lock(&lock);
    Device *d = find(h);
    int rc = d ? readPed(d, p) : UNKNOWN;
    pthread_mutex_unlock(&lock);
    return rc;
}

/* Setters: read, change one field, write back; busy while the device exports. */
#define SETTER(body) \
    Ped *p = malloc(sizeof(Ped)); \
    pthread_mutex_lock(&lock); \
    Device *dev = find(h); \
    int rc = !dev ? UNKNOWN : dev->exporting ? BUSY : readPed(dev, p); \
    if (rc == 0) { body; rc = writePed(dev, p); } \
    pthread_mutex_unlock(&lock); \
    free(p); \
    return rc;

/* One look at the folder: new files arrive, missing ones are removed. */
static void scan(void)
{
    const char *dir = getenv("XYFD_DEVICES");
    int arrived[MAXDEV], removed[MAXDEV], na = 0, nr = 0;
    DIR *dp = dir ? opendir(dir) : NULL;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < ndev; i++) devs[i].seen = 0;
    struct dirent *e;
    while (dp && (e = readdir(dp))) {
        size_t n = strlen(e->d_name);
        if (n < 5 || strcmp(e->d_name + n - 4, ".ped")) continue;
        char path[512];
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        int i;
        for (i = 0; i < ndev && strcmp(devs[i].path, path); i++) ;
        if (i < ndev) devs[i].seen = 1;
        else if (ndev < MAXDEV) {
            devs[ndev] = (Device){ nextHandle++, 1, 0, "" };
            snprintf(devs[ndev].path, sizeof devs[ndev].path, "%s", path);
            arrived[na++] = devs[ndev++].handle;
        }
    }
    if (dp) closedir(dp);
    for (int i = 0; i < ndev; i++)
        if (!devs[i].seen) {
            removed[nr++] = devs[i].handle;
            devs[i--] = devs[--ndev];
        }
    pthread_mutex_unlock(&lock);
    for (int i = 0; i < na; i++) post(ARRIVAL, 0, arrived[i]);
    for (int i = 0; i < nr; i++) post(REMOVED, 0, removed[i]);
}

static void *watch(void *arg)
{
    while (running) {
        scan();
        usleep(200000);
    }
    return NULL;
}

/* Every pedometer plugged in then arrives anew at the window given here. */
int USB_Init(intptr_t hwnd)
{
    pthread_mutex_lock(&lock);
    window = hwnd;
    domain = mono_domain_get();
    ndev = 0;
    pthread_mutex_unlock(&lock);
    if (running) return 0;
    running = 1;
    return pthread_create(&watcher, NULL, watch, NULL);
}

int USB_Term(void)
{
    if (running) {
        running = 0;
        pthread_join(watcher, NULL);
    }
    return 0;
}

int USB_GetPedometerCount(int *count)
{
    pthread_mutex_lock(&lock);
    *count = ndev;
    pthread_mutex_unlock(&lock);
    return 0;
}

int USB_GetPedometerAtIndex(int index, int *handle)
{
    pthread_mutex_lock(&lock);
    int rc = index >= 0 && index < ndev ? (*handle = devs[index].handle, 0) : UNKNOWN;
    pthread_mutex_unlock(&lock);
    return rc;
}

int USB_GetVersion(int h, int *version) { Ped p; int rc = get(h, &p); *version = p.version; return rc; }
int USB_GetID(int h, int *id) { Ped p; int rc = get(h, &p); *id = p.id; return rc; }

int USB_GetName(int h, char *buf, int size)
{
    Ped p;
    int rc = get(h, &p);
    if (size > 0) snprintf(buf, size, "%s", p.name);
    return rc;
}

int USB_GetDayTime(int h, int *y, int *mo, int *d, int *hh, int *mi, int *s)
{
    Ped p;
    int rc = get(h, &p);
    *y = *mo = *d = *hh = *mi = *s = 0;
    if (sscanf(p.clock, "%d-%d-%d %d:%d:%d", y, mo, d, hh, mi, s) == 6) *y -= 2000;
    return rc;
}

int USB_GetDataCount(int h, int *count) { Ped p; int rc = get(h, &p); *count = p.nrec; return rc; }

int USB_GetData(int h, int index, int *rec)
{
    Ped p;
    int rc = get(h, &p);
    if (rc == 0 && (index < 0 || index >= p.nrec)) rc = UNKNOWN;
    if (rc == 0) memcpy(rec, p.rec[index], sizeof p.rec[index]);
    return rc;
}

int USB_SetVersion(int h, int version) { SETTER(p->version = version) }
int USB_SetID(int h, int id) { SETTER(p->id = id) }
int USB_SetName(int h, const char *name) { SETTER(snprintf(p->name, sizeof p->name, "%s", name)) }
int USB_TextOut(int h, const char *text) { SETTER(snprintf(p->text, sizeof p->text, "%s", text)) }

int USB_SetDayTime(int h, int y, int mo, int d, int hh, int mi, int s)
{
    SETTER(snprintf(p->clock, sizeof p->clock, "%04d-%02d-%02d %02d:%02d:%02d", y + 2000, mo, d, hh, mi, s))
}

/* The download: progress in steps, then the finish message; the device is busy meanwhile. */
static void *exportRun(void *arg)
{
    int h = (int)(intptr_t)arg, total = 10;
    for (int done = 1; done <= total; done++) {
        usleep(50000);
        post(EXPORT_CHANGED, (intptr_t)(total << 16 | done), h);
    }
    pthread_mutex_lock(&lock);
    Device *d = find(h);
    if (d) d->exporting = 0;
    pthread_mutex_unlock(&lock);
    post(EXPORT_FINISH, 0, h);
    return NULL;
}

int USB_ExportAllData(int h, void *null1, void *null2)
{
    pthread_t t;
    pthread_mutex_lock(&lock);
    Device *d = find(h);
    int rc = !d ? UNKNOWN : d->exporting ? BUSY : 0;
    if (rc == 0) d->exporting = 1;
    pthread_mutex_unlock(&lock);
    if (rc == 0 && pthread_create(&t, NULL, exportRun, (void *)(intptr_t)h) == 0) pthread_detach(t);
    return rc;
}
