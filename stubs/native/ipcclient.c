/* Stand-in for the HJ camera SDK (IPCClient.dll): a plain stand-in for the cameras, which cannot be
 * had here. It answers from the camera folder (camera.h) and from the requests: login checks the
 * account file, live video and the controls keep their state for a logged-in camera, capture and
 * snapshot draw a BMP frame, local recording appends frames to a file under the record root of the
 * configuration, record search lists the camera's files, replay and download report progress and
 * download copies the file. It draws nothing into a window. With <debug><support>1</support> in the
 * configuration, each request is written to IPCClient.sdk.log in <temp_path> (or the working folder). */
#include "camera.h"

enum { OK = 0, UNINITIALIZED = 1, INVALID = 2, UNLOGIN = 0x101 };
enum { EV_SUCCEED = 3, EV_PASSWORD = 5, EV_ID_ERROR = 9, EV_OFFLINE = 10, EV_CONFIG_GET = 0x300, EV_FILE_QUERY = 0x310 };
enum { CTL_OUTPUT = 1, CTL_PTZ = 2, CTL_GET = 3, CTL_SET = 4, CTL_RESET = 0x12 };
enum { CFG_ENCODER = 10, MAX_CFG = 16, MAX_DEV = 64 };

typedef int (*event_cb)(const uint16_t *head, int headType, const uint16_t *body, int bodyType, int u1, int u2);
typedef void (*position_cb)(const uint16_t *head, int type, int u1, int u2);
typedef void (*snap_cb)(const uint16_t *head, int type, void *buf, int len, int u1, int u2);

struct device {
    char id[128];
    int logged, video, stream, sound, talk, osd, window;
    int zoom[4];
    char *config[MAX_CFG];      /* the last body set for each configuration type */
    char *output, *ptz;         /* the last output and PTZ bodies */
    volatile int recording, replaying, downloading;
    char record_file[1200];
    pthread_t recorder;
};

static struct device devices[MAX_DEV];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int initialized;
static event_cb on_event;
static int event_u1, event_u2;
static char record_root[1024] = "RecordFiles", log_file[1200];

static void trace(const char *func, const char *xml)
{
    if (!log_file[0]) return;
    FILE *f = fopen(log_file, "a");
    if (f) { fprintf(f, "%s %s\n", func, xml ? xml : ""); fclose(f); }
}

/* The request as UTF-8, traced. */
static char *request(const char *func, const uint16_t *xml)
{
    char *s = u16_to_utf8(xml);
    trace(func, s);
    return s;
}

static struct device *device(const char *xml, int create)
{
    char id[128];
    xml_get(xml, "deviceid", id, sizeof id);
    struct device *free_slot = NULL;
    for (int i = 0; i < MAX_DEV; i++) {
        if (devices[i].id[0] && strcmp(devices[i].id, id) == 0) return &devices[i];
        if (!devices[i].id[0] && !free_slot) free_slot = &devices[i];
    }
    if (!create || !free_slot || !id[0]) return NULL;
    strcpy(free_slot->id, id);
    return free_slot;
}

static struct device *logged_device(const char *xml)
{
    struct device *d = device(xml, 0);
    return d && d->logged ? d : NULL;
}

static void fire(const char *id, int code, int type, int result, const char *body)
{
    char head[512];
    if (!on_event) return;
    snprintf(head, sizeof head, "<config><deviceid>%s</deviceid><event>%d</event><data><type>%d</type><subtype>0</subtype>"
             "<result>%d</result></data></config>", id, code, type, result);
    uint16_t *h = utf8_to_u16(head), *b = body ? utf8_to_u16(body) : NULL;
    on_event(h, 2, b, 2, event_u1, event_u2);
    free(h);
    free(b);
}

static void set_text(char **slot, const char *text)
{
    free(*slot);
    *slot = text ? strdup(text) : NULL;
}

static void *record_frames(void *arg)
{
    struct device *d = arg;
    FILE *f = fopen(d->record_file, "ab");
    while (f && d->recording) {
        unsigned char *frame;
        int len = camera_frame(d->id, &frame);
        fwrite(frame, 1, len, f);
        fflush(f);
        free(frame);
        usleep(200000);
    }
    if (f) fclose(f);
    return NULL;
}

static void stop_recording(struct device *d)
{
    if (!d->recording) return;
    d->recording = 0;
    pthread_join(d->recorder, NULL);
}

static int write_frame(const char *id, const char *file)
{
    char path[1200];
    unsigned char *frame;
    snprintf(path, sizeof path, "%s", file);
    native_path(path);
    make_dirs(path);
    FILE *f = fopen(path, "wb");
    if (!f) return INVALID;
    int len = camera_frame(id, &frame);
    int ok = fwrite(frame, 1, len, f) == (size_t)len;
    fclose(f);
    free(frame);
    return ok ? OK : INVALID;
}

int IPCClient_API_Initialize(const uint16_t *arg, int type)
{
    char *text = request("Initialize", arg), *xml = text, v[1024];
    if (type == 1) {
        FILE *f = fopen((native_path(text), text), "rb");
        if (!f) { free(text); return INVALID; }
        xml = calloc(1, 1 << 20);
        fread(xml, 1, (1 << 20) - 1, f);
        fclose(f);
    }
    if (xml_get(xml, "root", v, sizeof v) && v[0]) { native_path(v); snprintf(record_root, sizeof record_root, "%s", v); }
    if (xml_get(xml, "debug", v, sizeof v) && xml_int(strstr(xml, "<debug>"), "support", 0)) {
        xml_get(xml, "temp_path", v, sizeof v);
        native_path(v);
        snprintf(log_file, sizeof log_file, "%s%sIPCClient.sdk.log", v, v[0] ? "/" : "");
        make_dirs(log_file);
    }
    if (xml != text) free(xml);
    free(text);
    initialized = 1;
    return OK;
}

int IPCClient_API_Uninitialize(void)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_DEV; i++) {
        stop_recording(&devices[i]);
        devices[i].replaying = devices[i].downloading = 0;
        devices[i].logged = devices[i].video = 0;
    }
    initialized = 0;
    pthread_mutex_unlock(&lock);
    return OK;
}

int IPCClient_API_SetEventCallback(event_cb cb, int u1, int u2)
{
    on_event = cb; event_u1 = u1; event_u2 = u2;
    return OK;
}

/* The result comes as an event: connected, wrong password or no such device. */
int IPCClient_API_Login(const uint16_t *arg, int type)
{
    char *xml = request("Login", arg), user[256], pwd[256];
    if (!initialized) { free(xml); return UNINITIALIZED; }
    pthread_mutex_lock(&lock);
    struct device *d = device(xml, 1);
    int code = EV_ID_ERROR;
    xml_get(xml, "user", user, sizeof user);
    xml_get(xml, "password", pwd, sizeof pwd);
    if (d && camera_exists(d->id)) code = camera_account_ok(d->id, user, pwd) ? EV_SUCCEED : EV_PASSWORD;
    if (d) d->logged = code == EV_SUCCEED;
    pthread_mutex_unlock(&lock);
    char id[128];
    xml_get(xml, "deviceid", id, sizeof id);
    fire(id, code, 0, code == EV_SUCCEED ? 0 : 1, NULL);
    free(xml);
    return d ? OK : INVALID;
}

int IPCClient_API_Logout(const uint16_t *arg, int type)
{
    char *xml = request("Logout", arg);
    pthread_mutex_lock(&lock);
    struct device *d = device(xml, 0);
    if (d) { stop_recording(d); d->logged = d->video = d->sound = d->talk = 0; }
    pthread_mutex_unlock(&lock);
    if (d) fire(d->id, EV_OFFLINE, 0, 0, NULL);
    free(xml);
    return d ? OK : UNLOGIN;
}

int IPCClient_API_RequireVideo(const uint16_t *arg, int type)
{
    char *xml = request("RequireVideo", arg);
    pthread_mutex_lock(&lock);
    struct device *d = logged_device(xml);
    if (d) { d->video = 1; d->stream = xml_int(xml, "stream", 0); d->window = xml_int(xml, "window", 0); }
    pthread_mutex_unlock(&lock);
    free(xml);
    return d ? OK : UNLOGIN;
}

/* Close, capture, local record, sound and OSD, told apart by the XML. */
int IPCClient_API_VideoControl(const uint16_t *arg, int type)
{
    char *xml = request("VideoControl", arg), file[1024];
    int rt = OK;
    pthread_mutex_lock(&lock);
    struct device *d = logged_device(xml);
    if (!d) rt = UNLOGIN;
    else if (strstr(xml, "<close>")) { stop_recording(d); d->video = d->sound = 0; }
    else if (strstr(xml, "<capture>")) rt = xml_get(xml, "filename", file, sizeof file) && file[0] ? write_frame(d->id, file) : INVALID;
    else if (strstr(xml, "<sound>")) d->sound = xml_int(strstr(xml, "<sound>"), "value", 0);
    else if (strstr(xml, "<osd>")) d->osd = xml_int(strstr(xml, "<osd>"), "enable", 0);
    else if (strstr(xml, "<record>")) {
        if (xml_int(strstr(xml, "<record>"), "value", 0) == 1) {
            if (!d->video) rt = INVALID;
            else if (!d->recording) {
                char stamp[32];
                time_t t = time(NULL);
                strftime(stamp, sizeof stamp, "%Y%m%d%H%M%S", localtime(&t));
                snprintf(d->record_file, sizeof d->record_file, "%s/%s/%s.rec", record_root, d->id, stamp);
                make_dirs(d->record_file);
                d->recording = 1;
                pthread_create(&d->recorder, NULL, record_frames, d);
            }
        } else stop_recording(d);
    }
    else rt = INVALID;
    pthread_mutex_unlock(&lock);
    free(xml);
    return rt;
}

int IPCClient_API_Talk(const uint16_t *arg, int type)
{
    char *xml = request("Talk", arg);
    struct device *d = logged_device(xml);
    if (d) d->talk = xml_int(xml, "value", 0);
    free(xml);
    return d ? OK : UNLOGIN;
}

int IPCClient_API_DisplayZoom(const uint16_t *arg, int type)
{
    char *xml = request("DisplayZoom", arg);
    struct device *d = logged_device(xml);
    if (d && d->video) {
        d->zoom[0] = xml_int(xml, "left", 0); d->zoom[1] = xml_int(xml, "right", 0);
        d->zoom[2] = xml_int(xml, "top", 0); d->zoom[3] = xml_int(xml, "bottom", 0);
    }
    free(xml);
    return d && d->video ? OK : UNLOGIN;
}

/* Output, PTZ, parameter get and set, reboot and reset. A get answers, as the Config_Get event,
 * with the body last set for that type (the camera's own encoder settings before any set). */
int IPCClient_API_ControlDevice(const uint16_t *headArg, int headType, const uint16_t *bodyArg, int bodyType)
{
    char *head = request("ControlDevice", headArg), *body = request("ControlDevice.body", bodyArg);
    int rt = OK, ctl = xml_int(head, "type", 0), sub = xml_int(head, "subtype", 0);
    char answer[4096] = "";
    pthread_mutex_lock(&lock);
    struct device *d = logged_device(head);
    if (!d) rt = UNLOGIN;
    else if (sub < 0 || sub >= MAX_CFG) rt = INVALID;
    else if (ctl == CTL_OUTPUT) set_text(&d->output, body);
    else if (ctl == CTL_PTZ) set_text(&d->ptz, body);
    else if (ctl == CTL_SET) set_text(&d->config[sub], body);
    else if (ctl == CTL_RESET) for (int i = 0; i < MAX_CFG; i++) set_text(&d->config[i], NULL);
    else if (ctl == CTL_GET) {
        if (d->config[sub]) snprintf(answer, sizeof answer, "%s", d->config[sub]);
        else if (sub == CFG_ENCODER)
            snprintf(answer, sizeof answer, "<config><resolution>%d</resolution><mode>1</mode><flip>0</flip><bright>50</bright>"
                     "<contrast>50</contrast><hue>50</hue><saturation>50</saturation><main_framerate>25</main_framerate></config>", d->stream);
        else strcpy(answer, "<config />");
    }
    pthread_mutex_unlock(&lock);
    if (rt == OK && ctl == CTL_GET) fire(d->id, EV_CONFIG_GET, sub, 0, answer);
    free(head);
    free(body);
    return rt;
}

/* Answers with the File_Query_Result event: the recordings modified inside the span. */
int IPCClient_API_SearchFile(const uint16_t *arg, int type)
{
    char *xml = request("SearchFile", arg), v[64], path[1400], dir[1200];
    struct device *d = logged_device(xml);
    if (!d) { free(xml); return UNLOGIN; }
    xml_get(xml, "start", v, sizeof v);
    time_t start = parse_time(v);
    xml_get(xml, "stop", v, sizeof v);
    time_t stop = parse_time(v);
    size_t size = 4096, len = 0;
    char *body = malloc(size);
    len += sprintf(body, "<config><filelist>");
    snprintf(dir, sizeof dir, "%s/%s", camera_dir(), d->id);
    DIR *dp = opendir(dir);
    struct dirent *e;
    while (dp && (e = readdir(dp))) {
        struct stat st;
        if (!camera_recording(d->id, e->d_name, path, sizeof path, &st) || st.st_mtime < start || st.st_mtime > stop) continue;
        if (len + 1024 + strlen(e->d_name) > size) body = realloc(body, size *= 2);
        format_time(st.st_mtime, v, sizeof v);
        len += sprintf(body + len, "<RecordFile><filename>%s</filename><size>%lld</size><starttime>%s</starttime><type>1</type></RecordFile>",
                       e->d_name, (long long)st.st_size, v);
    }
    if (dp) closedir(dp);
    strcpy(body + len, "</filelist></config>");
    fire(d->id, EV_FILE_QUERY, 0, 0, body);
    free(body);
    free(xml);
    return OK;
}

struct job {
    struct device *d;
    position_cb cb;
    int u1, u2;
    char from[1400], to[1400];
};

static void report(struct job *j, const char *idTag, int position)
{
    char text[512];
    snprintf(text, sizeof text, "<config><%s>%s</%s><position>%d</position></config>", idTag, j->d->id, idTag, position);
    uint16_t *t = utf8_to_u16(text);
    if (j->cb) j->cb(t, 2, j->u1, j->u2);
    free(t);
}

/* Replay: the position goes from 0 to 100 while the file plays. */
static void *replay(void *arg)
{
    struct job *j = arg;
    for (int p = 0; p <= 100 && j->d->replaying; p += 10) {
        report(j, "deviceid", p);
        usleep(100000);
    }
    j->d->replaying = 0;
    free(j);
    return NULL;
}

/* Download: copies the recording to the save path, reporting the share copied. */
static void *download_file(void *arg)
{
    struct job *j = arg;
    char buf[16384];
    make_dirs(j->to);
    FILE *in = fopen(j->from, "rb"), *out = fopen(j->to, "wb");
    if (in && out) {
        fseek(in, 0, SEEK_END);
        long total = ftell(in), done = 0;
        fseek(in, 0, SEEK_SET);
        size_t n;
        report(j, "deivceid", 0);
        while (j->d->downloading && (n = fread(buf, 1, sizeof buf, in)) > 0) {
            fwrite(buf, 1, n, out);
            done += n;
            report(j, "deivceid", total ? (int)(done * 100 / total) : 100);
        }
        if (total == 0) report(j, "deivceid", 100);
    }
    if (in) fclose(in);
    if (out) fclose(out);
    j->d->downloading = 0;
    free(j);
    return NULL;
}

static int start_job(const uint16_t *arg, const char *func, position_cb cb, int u1, int u2, int download)
{
    char *xml = request(func, arg), name[1024];
    struct device *d = logged_device(xml);
    struct stat st;
    xml_get(xml, "filename", name, sizeof name);
    if (!d) { free(xml); return UNLOGIN; }
    struct job *j = calloc(1, sizeof *j);
    j->d = d; j->cb = cb; j->u1 = u1; j->u2 = u2;
    if (!camera_recording(d->id, name, j->from, sizeof j->from, &st)) { free(j); free(xml); return INVALID; }
    if (download) {
        char path[1024], file[1024], *save = strstr(xml, "<save>");
        xml_get(save, "path", path, sizeof path);
        xml_get(save, "filename", file, sizeof file);
        const char *ext = strrchr(name, '.');
        snprintf(j->to, sizeof j->to, "%s%s%s%s", path, path[0] ? "/" : "", file, ext ? ext : "");
        native_path(j->to);
    }
    free(xml);
    pthread_t t;
    if (download) d->downloading = 1; else d->replaying = 1;
    pthread_create(&t, NULL, download ? download_file : replay, j);
    pthread_detach(t);
    return OK;
}

int IPCClient_API_RemoteReplay(const uint16_t *arg, int type) { return start_job(arg, "RemoteReplay", NULL, 0, 0, 0); }

int IPCClient_API_RemoteReplay2(const uint16_t *arg, int type, position_cb cb, int u1, int u2)
{
    return start_job(arg, "RemoteReplay2", cb, u1, u2, 0);
}

int IPCClient_API_DownloadFile(const uint16_t *arg, int type, position_cb cb, int u1, int u2)
{
    return start_job(arg, "DownloadFile", cb, u1, u2, 1);
}

/* Close (value 1) stops the replay; capture writes a frame; record and sound are accepted. */
int IPCClient_API_RemoteReplay_Control(const uint16_t *arg, int type)
{
    char *xml = request("RemoteReplay_Control", arg), file[1024];
    struct device *d = device(xml, 0);
    int rt = d ? OK : UNLOGIN;
    if (d && strstr(xml, "<close>") && xml_int(strstr(xml, "<close>"), "value", 0) == 1) d->replaying = 0;
    if (d && strstr(xml, "<capture>") && xml_get(xml, "filename", file, sizeof file) && file[0]) rt = write_frame(d->id, file);
    free(xml);
    return rt;
}

int IPCClient_API_DownloadFile_Control(const uint16_t *arg, int type)
{
    char *xml = request("DownloadFile_Control", arg);
    struct device *d = device(xml, 0);
    if (d && strstr(xml, "<close>") && xml_int(strstr(xml, "<close>"), "value", 0) == 1) d->downloading = 0;
    free(xml);
    return d ? OK : UNLOGIN;
}

/* Remote snapshot: hands a frame's bytes to the callback. */
int IPCClient_API_Snapshot(const uint16_t *arg, int type, snap_cb cb, int u1, int u2)
{
    char *xml = request("Snapshot", arg), head[512];
    struct device *d = logged_device(xml);
    if (d && cb) {
        unsigned char *frame;
        int len = camera_frame(d->id, &frame);
        snprintf(head, sizeof head, "<config><deviceid>%s</deviceid><channel>%d</channel><result>0</result></config>", d->id, xml_int(xml, "channel", 0));
        uint16_t *h = utf8_to_u16(head);
        cb(h, 2, frame, len, u1, u2);
        free(h);
        free(frame);
    }
    free(xml);
    return d ? OK : UNLOGIN;
}
