/* Stand-in for the Brivilio player library (brivilio\StreamPlayLib.dll): the renderer is not
 * rebuilt, so it draws nothing into the window. Instances keep the last frame handed in (the frames
 * of the stand-in cameras are BMP images): capture writes it to the given file, local recording
 * appends the frames to a file under the given folder from start to stop; talk hands PCM samples to
 * the wave callback until it is stopped. With $IPC_CAMERA_LOG set, view changes are written there. */
#include "camera.h"

#pragma pack(push, 1)
typedef struct { char path[512], name[256]; uint32_t fileLen, timeLen, reservedDisk; int32_t cover; } record_info_t;
#pragma pack(pop)

enum { MAX_PLAYER = 64 };

typedef void (*wave_cb)(void *pcm, uint32_t len, void *ctx);

struct player {
    int used, playing, sound;
    void *window;
    unsigned char *last;
    int last_len;
    FILE *record;
    int view[4];
};

struct talk { int used; volatile int running; wave_cb cb; void *ctx; pthread_t thread; };

static struct player players[MAX_PLAYER + 1];
static struct talk talks[MAX_PLAYER + 1];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static struct player *get(uint32_t h) { return h > 0 && h <= MAX_PLAYER && players[h].used ? &players[h] : NULL; }

int x_player_initPlayLib(void) { return 1; }

int x_player_uninitPlayLib(void) { return 1; }

uint32_t x_player_createPlayInstance(int streamType)
{
    pthread_mutex_lock(&lock);
    for (uint32_t h = 1; h <= MAX_PLAYER; h++)
        if (!players[h].used) { memset(&players[h], 0, sizeof players[h]); players[h].used = 1; pthread_mutex_unlock(&lock); return h; }
    pthread_mutex_unlock(&lock);
    return 0;
}

int x_player_destroyPlayInstance(uint32_t h)
{
    struct player *p = get(h);
    if (!p) return 0;
    pthread_mutex_lock(&lock);
    if (p->record) fclose(p->record);
    free(p->last);
    p->used = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

int x_player_setPlayWnd(uint32_t h, void *window) { struct player *p = get(h); if (p) p->window = window; return p != NULL; }
int x_player_startPlay(uint32_t h) { struct player *p = get(h); if (p) p->playing = 1; return p != NULL; }
int x_player_stopPlay(uint32_t h) { struct player *p = get(h); if (p) p->playing = 0; return p != NULL; }
int x_player_openSound(uint32_t h) { struct player *p = get(h); if (p) p->sound = 1; return p != NULL; }
int x_player_closeSound(uint32_t h) { struct player *p = get(h); if (p) p->sound = 0; return p != NULL; }

int x_player_adjustViewArea(uint32_t h, int left, int right, int top, int bottom)
{
    struct player *p = get(h);
    if (p) { p->view[0] = left; p->view[1] = right; p->view[2] = top; p->view[3] = bottom; }
    if (p) camera_log("view %u %d %d %d %d", h, left, right, top, bottom);
    return p != NULL;
}

/* A frame from the network library: a 32-byte head (type at 4, length at 16), then the data. */
int x_player_inputNetFrame(uint32_t h, const unsigned char *buffer, uint32_t size)
{
    struct player *p = get(h);
    if (!p || size < 32) return 0;
    int len = *(const int32_t *)(buffer + 16);
    if (len < 0 || (uint32_t)len > size - 32 || buffer[4] == 6) return 1;
    pthread_mutex_lock(&lock);
    p->last = realloc(p->last, len);
    memcpy(p->last, buffer + 32, len);
    p->last_len = len;
    if (p->record) { fwrite(p->last, 1, len, p->record); fflush(p->record); }
    pthread_mutex_unlock(&lock);
    return 1;
}

int x_player_capturePicture(uint32_t h, const char *file)
{
    struct player *p = get(h);
    char path[1024];
    if (!p || !file) return 0;
    snprintf(path, sizeof path, "%s", file);
    native_path(path);
    make_dirs(path);
    pthread_mutex_lock(&lock);
    FILE *f = p->last_len > 0 ? fopen(path, "wb") : NULL;
    int ok = f && fwrite(p->last, 1, p->last_len, f) == (size_t)p->last_len;
    if (f) fclose(f);
    pthread_mutex_unlock(&lock);
    return ok;
}

int x_player_startlocalrecord(uint32_t h, record_info_t info)
{
    struct player *p = get(h);
    char path[1200], stamp[32];
    if (!p) return 0;
    info.path[511] = info.name[255] = 0;
    native_path(info.path);
    time_t t = time(NULL);
    strftime(stamp, sizeof stamp, "%Y%m%d%H%M%S", localtime(&t));
    snprintf(path, sizeof path, "%s/%s/%s.rec", info.path, info.name, stamp);
    make_dirs(path);
    pthread_mutex_lock(&lock);
    if (!p->record) p->record = fopen(path, "ab");
    pthread_mutex_unlock(&lock);
    return p->record != NULL;
}

int x_player_stoplocalrecord(uint32_t h)
{
    struct player *p = get(h);
    if (!p) return 0;
    pthread_mutex_lock(&lock);
    if (p->record) fclose(p->record);
    p->record = NULL;
    pthread_mutex_unlock(&lock);
    return 1;
}

int x_player_getrecordstatus(uint32_t h) { struct player *p = get(h); return p && p->record; }

uint32_t x_player_createDualtalkInstance(void)
{
    pthread_mutex_lock(&lock);
    for (uint32_t h = 1; h <= MAX_PLAYER; h++)
        if (!talks[h].used) { memset(&talks[h], 0, sizeof talks[h]); talks[h].used = 1; pthread_mutex_unlock(&lock); return h; }
    pthread_mutex_unlock(&lock);
    return 0;
}

/* The microphone: 320 bytes of PCM every 40 ms. */
static void *talk(void *arg)
{
    struct talk *t = arg;
    unsigned char pcm[320];
    for (int n = 0; t->running; n++) {
        for (int i = 0; i < 320; i++) pcm[i] = (unsigned char)(128 + 60 * ((i / 16 + n) % 2));
        t->cb(pcm, sizeof pcm, t->ctx);
        usleep(40000);
    }
    return NULL;
}

int x_player_StartDualTalk(uint32_t h, wave_cb cb, void *ctx)
{
    if (h == 0 || h > MAX_PLAYER || !talks[h].used || !cb) return -1;
    if (talks[h].running) return 0;
    talks[h].cb = cb; talks[h].ctx = ctx; talks[h].running = 1;
    pthread_create(&talks[h].thread, NULL, talk, &talks[h]);
    return 0;
}

int x_player_StopDualTalk(uint32_t h)
{
    if (h == 0 || h > MAX_PLAYER || !talks[h].used) return -1;
    if (talks[h].running) { talks[h].running = 0; pthread_join(talks[h].thread, NULL); }
    return 0;
}

int x_player_destroyDualtalkInstance(uint32_t h)
{
    if (x_player_StopDualTalk(h) != 0) return -1;
    talks[h].used = 0;
    return 0;
}
