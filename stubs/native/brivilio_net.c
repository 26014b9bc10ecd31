/* Stand-in for the Brivilio network library (brivilio\IPCClientNetLib.dll): a plain stand-in for the
 * cameras, which cannot be had here. It serves the stand-in camera folder (camera.h): an instance
 * made from a login reports online (100) when the server key is set and the account matches, and the
 * failure code otherwise; live video and audio, and the playback of a recording, go to the data
 * callbacks as frames (a 32-byte head with type and length, then the data); parameters set are kept
 * per camera and a get answers with the struct of that code; record search reports each recording in
 * the span. With $IPC_CAMERA_LOG set, PTZ, sound and talk are written to that file. */
#include "camera.h"

#pragma pack(push, 1)
typedef struct { char user[64], pwd[64], ip[64]; int32_t port; char did[64]; } login_t;
typedef struct { int32_t year, month, day, hour, minute, second; } datetime_t;
typedef struct { datetime_t start, end; } search_t;
typedef struct { int32_t count, no; char name[128]; uint32_t date; int32_t size; } record_file_t;
typedef struct { char name[128]; uint32_t pos; int32_t mode; } playback_t;
typedef struct { int32_t startcode; uint8_t type, streamid; int16_t militime; int32_t sectime, frameno, len; uint8_t rest[12]; } frame_head_t;
#pragma pack(pop)

enum { FRAME_BUFFER = 32 + 512 * 1024, MAX_INSTANCE = 256, MAX_PARAM = 64 };
enum { ONLINE = 100, CONNECT_ERROR = 101, USER_PWD = 1, INVALID_ID = 5, DISCONNECT = 11 };

typedef void (*event_cb)(uint16_t code, void *user);
typedef void (*av_cb)(void *buffer, uint32_t size, void *user);
typedef void (*alarm_cb)(uint32_t type, void *ctx);
typedef void (*get_cb)(uint16_t code, void *message, uint16_t len, void *user);
typedef void (*set_cb)(uint16_t code, uint16_t result, void *user);
typedef void (*file_cb)(void *file, void *user);

struct instance {
    int used, online, streaming, audio, talking, playing;
    login_t login;
    event_cb on_event; void *event_user;
    alarm_cb on_alarm; void *alarm_user;
    get_cb on_get; set_cb on_set; void *param_user;
    av_cb on_stream; void *stream_user;
    av_cb on_audio; void *audio_user;
    av_cb on_record; void *record_user;
    file_cb on_file; void *file_user;
    int ptz, talk_bytes;
    pthread_t streamer, player;
    playback_t playback;
};

struct param { char did[64]; int code; int len; unsigned char *data; };

static struct instance instances[MAX_INSTANCE + 1];
static struct param params[MAX_PARAM];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char server_key[512];

static struct instance *get(uint32_t h) { return h > 0 && h <= MAX_INSTANCE && instances[h].used ? &instances[h] : NULL; }

int device_net_work_init(const char *key)
{
    snprintf(server_key, sizeof server_key, "%s", key ? key : "");
    return 1;
}

static void stop_threads(struct instance *in)
{
    if (in->streaming) { in->streaming = 0; pthread_join(in->streamer, NULL); }
    if (in->playing) { in->playing = 0; pthread_join(in->player, NULL); }
}

int device_net_work_deInit(void)
{
    for (int i = 1; i <= MAX_INSTANCE; i++) if (instances[i].used) { stop_threads(&instances[i]); instances[i].used = 0; }
    server_key[0] = 0;
    return 1;
}

uint32_t device_net_work_createInstance(login_t login, int netType)
{
    pthread_mutex_lock(&lock);
    for (uint32_t h = 1; h <= MAX_INSTANCE; h++)
        if (!instances[h].used) {
            memset(&instances[h], 0, sizeof instances[h]);
            instances[h].used = 1;
            instances[h].login = login;
            instances[h].login.did[63] = instances[h].login.user[63] = instances[h].login.pwd[63] = 0;
            pthread_mutex_unlock(&lock);
            return h;
        }
    pthread_mutex_unlock(&lock);
    return (uint32_t)-1;
}

int device_net_work_destroyInstance(uint32_t h)
{
    struct instance *in = get(h);
    if (!in) return 0;
    stop_threads(in);
    in->used = 0;
    return 1;
}

int device_net_work_set_event_callback(uint32_t h, event_cb cb, void *user)
{
    struct instance *in = get(h);
    if (in) { in->on_event = cb; in->event_user = user; }
    return in != NULL;
}

int device_net_work_set_p2pmode_callback(uint32_t h, void *cb, void *user) { return get(h) ? 0 : -1; }

int device_net_work_set_alarmMessage_callback(uint32_t h, alarm_cb cb, void *user)
{
    struct instance *in = get(h);
    if (in) { in->on_alarm = cb; in->alarm_user = user; }
    return in ? 0 : -1;
}

int device_net_work_param_callback(uint32_t h, get_cb getter, set_cb setter, void *user)
{
    struct instance *in = get(h);
    if (in) { in->on_get = getter; in->on_set = setter; in->param_user = user; }
    return in ? 0 : -1;
}

struct connect_job { struct instance *in; int code; };

static void *report_connect(void *arg)
{
    struct connect_job *job = arg;
    usleep(50000);
    if (job->in->on_event) job->in->on_event((uint16_t)job->code, job->in->event_user);
    free(job);
    return NULL;
}

/* Connects: online when the server key is set, the camera exists and the account matches. The
 * result is reported through the event callback after the call has returned, as over a network. */
int device_net_work_start(int h)
{
    struct instance *in = get((uint32_t)h);
    if (!in) return -1;
    struct connect_job *job = malloc(sizeof *job);
    job->in = in;
    job->code = !server_key[0] ? CONNECT_ERROR : !camera_exists(in->login.did) ? INVALID_ID
              : camera_account_ok(in->login.did, in->login.user, in->login.pwd) ? ONLINE : USER_PWD;
    in->online = job->code == ONLINE;
    pthread_t t;
    pthread_create(&t, NULL, report_connect, job);
    pthread_detach(t);
    return 0;
}

int device_net_work_stop(int h)
{
    struct instance *in = get((uint32_t)h);
    if (!in) return -1;
    stop_threads(in);
    int was = in->online;
    in->online = in->audio = in->talking = 0;
    if (was && in->on_event) in->on_event(DISCONNECT, in->event_user);
    return 0;
}

/* One frame: head then data, in a buffer as large as the reader's frame struct. */
static uint32_t frame(unsigned char *buffer, int type, const void *data, int len, int no)
{
    frame_head_t *head = (frame_head_t *)buffer;
    long long ms = now_ms();
    memset(head, 0, sizeof *head);
    head->startcode = 0x1000000; head->type = type; head->sectime = (int32_t)(ms / 1000); head->militime = ms % 1000;
    head->frameno = no; head->len = len;
    memcpy(buffer + 32, data, len);
    return 32 + len;
}

/* Live stream: a drawn frame every 200 ms, and 320 bytes of audio (type 6) while sound is on. */
static void *stream(void *arg)
{
    struct instance *in = arg;
    unsigned char *buffer = calloc(1, FRAME_BUFFER), pcm[320];
    for (int no = 0; in->streaming; no++) {
        unsigned char *bmp;
        int len = camera_frame(in->login.did, &bmp);
        if (in->on_stream) in->on_stream(buffer, frame(buffer, 1, bmp, len, no), in->stream_user);
        free(bmp);
        for (int i = 0; i < 320; i++) pcm[i] = (unsigned char)(128 + 100 * ((i / 20 + no) % 2));
        if (in->audio && in->on_audio) in->on_audio(buffer, frame(buffer, 6, pcm, sizeof pcm, no), in->audio_user);
        usleep(200000);
    }
    free(buffer);
    return NULL;
}

int device_net_work_startStreamV2(uint32_t h, int streamId, int subStreamId, av_cb cb, void *user)
{
    struct instance *in = get(h);
    if (!in || !in->online) return 0;
    in->on_stream = cb; in->stream_user = user;
    if (!in->streaming) { in->streaming = 1; pthread_create(&in->streamer, NULL, stream, in); }
    return 1;
}

int device_net_work_stopStream(uint32_t h)
{
    struct instance *in = get(h);
    if (!in || !in->streaming) return 0;
    in->streaming = 0;
    pthread_join(in->streamer, NULL);
    return 1;
}

int device_net_work_startAudio(uint32_t h, int audioId, av_cb cb, void *user)
{
    struct instance *in = get(h);
    if (!in || !in->online) return 0;
    in->on_audio = cb; in->audio_user = user; in->audio = 1;
    camera_log("audio %s 1", in->login.did);
    return 1;
}

int device_net_work_stopAudio(uint32_t h)
{
    struct instance *in = get(h);
    if (in) in->audio = 0;
    return in != NULL;
}

int device_net_work_startTalk(uint32_t h)
{
    struct instance *in = get(h);
    if (!in || !in->online) return 0;
    in->talking = 1;
    return 1;
}

int device_net_work_stopTalk(uint32_t h)
{
    struct instance *in = get(h);
    if (in) in->talking = 0;
    return in != NULL;
}

/* Talk samples sent to the camera are counted while talk is on. */
int device_net_work_sendTalkData(uint32_t h, const void *data, uint32_t len)
{
    struct instance *in = get(h);
    if (!in || !in->talking) return -1;
    if (in->talk_bytes == 0) camera_log("talk %s", in->login.did);
    in->talk_bytes += len;
    return 0;
}

int device_net_work_ptz(uint32_t h, int code)
{
    struct instance *in = get(h);
    if (!in || !in->online) return -1;
    in->ptz = code;
    camera_log("ptz %s %d", in->login.did, code);
    return 0;
}

static struct param *param_slot(const char *did, int code, int create)
{
    for (int i = 0; i < MAX_PARAM; i++)
        if (params[i].data && params[i].code == code && strcmp(params[i].did, did) == 0) return &params[i];
    if (!create) return NULL;
    for (int i = 0; i < MAX_PARAM; i++)
        if (!params[i].data) { snprintf(params[i].did, sizeof params[i].did, "%s", did); params[i].code = code; return &params[i]; }
    return NULL;
}

/* Keeps the struct set for the camera; restore factory forgets them all. */
int device_net_work_set_param(uint32_t h, int code, const unsigned char *data, int len)
{
    struct instance *in = get(h);
    if (!in || !in->online) return -1;
    pthread_mutex_lock(&lock);
    if (code == 0x2710)
        for (int i = 0; i < MAX_PARAM; i++)
            if (params[i].data && strcmp(params[i].did, in->login.did) == 0) { free(params[i].data); params[i].data = NULL; }
    if (data && len > 0) {
        struct param *p = param_slot(in->login.did, code, 1);
        if (p) { free(p->data); p->data = malloc(len); memcpy(p->data, data, len); p->len = len; }
    }
    pthread_mutex_unlock(&lock);
    if (in->on_set) in->on_set((uint16_t)code, 0, in->param_user);
    return 0;
}

/* The set code and struct size of each get code. */
static const int get_codes[][3] = {
    {0x2001, 0x2000, 332}, {0x2003, 0x2002, 384}, {0x2005, 0x2004, 272}, {0x2007, 0x2006, 332}, {0x2009, 0x2008, 524},
    {0x2011, 0x2010, 56}, {0x2013, 0x2012, 812}, {0x2014, 0, 6532}, {0x2016, 0x2015, 76}, {0x2018, 0x2017, 144},
    {0x2021, 0x2022, 116}, {0x2025, 0x2026, 8}, {0x2701, 0, 252},
};

static int count_recordings(const char *did)
{
    char dir[1200], path[1400];
    struct stat st;
    int n = 0;
    snprintf(dir, sizeof dir, "%s/%s", camera_dir(), did);
    DIR *dp = opendir(dir);
    struct dirent *e;
    while (dp && (e = readdir(dp))) n += camera_recording(did, e->d_name, path, sizeof path, &st);
    if (dp) closedir(dp);
    return n;
}

/* Answers through the get callback with the struct last set for that code (zeros before any set);
 * the status names the camera and counts its recordings. */
int device_net_work_get_param(uint32_t h, int code)
{
    struct instance *in = get(h);
    if (!in || !in->online) return -1;
    int set = -1, size = 0;
    for (size_t i = 0; i < sizeof get_codes / sizeof get_codes[0]; i++)
        if (get_codes[i][0] == code) { set = get_codes[i][1]; size = get_codes[i][2]; }
    if (set < 0) return -1;
    unsigned char *answer = calloc(1, size);
    pthread_mutex_lock(&lock);
    struct param *p = set ? param_slot(in->login.did, set, 0) : NULL;
    if (p) memcpy(answer, p->data, p->len < size ? p->len : size);
    pthread_mutex_unlock(&lock);
    if (code == 0x2701) {
        snprintf((char *)answer, 32, "stand-in");
        snprintf((char *)answer + 128, 32, "%s", in->login.did);
        *(int32_t *)(answer + 164) = 1;
        *(int32_t *)(answer + 172) = count_recordings(in->login.did);
    }
    if (in->on_get) in->on_get((uint16_t)code, answer, (uint16_t)size, in->param_user);
    free(answer);
    return 0;
}

int device_record_file_callback(uint32_t h, file_cb cb, void *user)
{
    struct instance *in = get(h);
    if (in) { in->on_file = cb; in->file_user = user; }
    return in ? 0 : -1;
}

static time_t to_time(const datetime_t *d)
{
    struct tm tm = {0};
    tm.tm_year = d->year - 1900; tm.tm_mon = d->month - 1; tm.tm_mday = d->day;
    tm.tm_hour = d->hour; tm.tm_min = d->minute; tm.tm_sec = d->second; tm.tm_isdst = -1;
    return mktime(&tm);
}

struct search_job { struct instance *in; time_t start, end; };

/* Reports, after the request has returned as a device's answer does, each recording modified
 * inside the span through the file callback, with the count in each. */
static void *search(void *arg)
{
    struct search_job *job = arg;
    struct instance *in = job->in;
    char dir[1200], path[1400], names[256][128];
    struct stat st;
    uint32_t dates[256];
    int32_t sizes[256];
    int n = 0;
    usleep(50000);
    snprintf(dir, sizeof dir, "%s/%s", camera_dir(), in->login.did);
    DIR *dp = opendir(dir);
    struct dirent *e;
    while (dp && n < 256 && (e = readdir(dp)))
        if (camera_recording(in->login.did, e->d_name, path, sizeof path, &st) && st.st_mtime >= job->start && st.st_mtime <= job->end) {
            snprintf(names[n], 128, "%s", e->d_name);
            dates[n] = (uint32_t)st.st_mtime;
            sizes[n++] = (int32_t)st.st_size;
        }
    if (dp) closedir(dp);
    for (int i = 0; i < n && in->on_file; i++) {
        record_file_t file = { n, i, "", dates[i], sizes[i] };
        memcpy(file.name, names[i], 128);
        in->on_file(&file, in->file_user);
    }
    free(job);
    return NULL;
}

int device_record_file_search(uint32_t h, const search_t *span)
{
    struct instance *in = get(h);
    if (!in || !in->online) return -1;
    struct search_job *job = malloc(sizeof *job);
    job->in = in; job->start = to_time(&span->start); job->end = to_time(&span->end);
    pthread_t t;
    pthread_create(&t, NULL, search, job);
    pthread_detach(t);
    return 0;
}

int device_record_data_callback(uint32_t h, av_cb cb, void *user)
{
    struct instance *in = get(h);
    if (in) { in->on_record = cb; in->record_user = user; }
    return in ? 0 : -1;
}

/* Playback: the recording's bytes from the position on, 16 KB a frame, until the end or a stop. */
static void *play(void *arg)
{
    struct instance *in = arg;
    char path[1400];
    struct stat st;
    unsigned char *buffer = calloc(1, FRAME_BUFFER), chunk[16384];
    FILE *f = camera_recording(in->login.did, in->playback.name, path, sizeof path, &st) ? fopen(path, "rb") : NULL;
    if (f) fseek(f, in->playback.pos, SEEK_SET);
    usleep(100000);
    size_t n;
    for (int no = 0; f && in->playing && (n = fread(chunk, 1, sizeof chunk, f)) > 0; no++) {
        if (in->on_record) in->on_record(buffer, frame(buffer, 1, chunk, (int)n, no), in->record_user);
        usleep(20000);
    }
    if (f) fclose(f);
    free(buffer);
    return NULL;
}

int device_record_playback_control(uint32_t h, const playback_t *control)
{
    struct instance *in = get(h);
    if (!in || !in->online) return -1;
    if (in->playing) { in->playing = 0; pthread_join(in->player, NULL); }
    if (control->mode == 17) return 0;
    in->playback = *control;
    in->playback.name[127] = 0;
    in->playing = 1;
    pthread_create(&in->player, NULL, play, in);
    return 0;
}
