/* Stand-in camera, shared by the native SDK stand-ins: cameras are folders, frames are BMPs.
 * The camera folder is $IPC_CAMERA_DIR, or "cameras" in the working folder (the program's). Each camera is a
 * subfolder named by its device id; its file "account" holds the user on the first line and the
 * password on the second; every other file in it is a recording (name, size, modification time). */
#define _GNU_SOURCE
#include <dirent.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

/* UTF-16 (as Mono passes Unicode strings) to a new UTF-8 string. */
static char *u16_to_utf8(const uint16_t *s)
{
    size_t n = 0, o = 0;
    if (!s) return NULL;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) out[o++] = c;
        else if (c < 0x800) { out[o++] = 0xC0 | c >> 6; out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[o++] = 0xE0 | c >> 12; out[o++] = 0x80 | (c >> 6 & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
        else { out = realloc(out, n * 3 + 2 + o); out[o++] = 0xF0 | c >> 18; out[o++] = 0x80 | (c >> 12 & 0x3F); out[o++] = 0x80 | (c >> 6 & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
    return out;
}

/* UTF-8 to a new UTF-16 string. */
static uint16_t *utf8_to_u16(const char *s)
{
    size_t n = strlen(s), o = 0;
    uint16_t *out = malloc((n + 1) * 2);
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = (c & 7) << 18 | (p[0] & 0x3F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0) { c = (c & 0xF) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6 | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) { c -= 0x10000; out[o++] = 0xD800 + (c >> 10); out[o++] = 0xDC00 + (c & 0x3FF); }
        else out[o++] = c;
    }
    out[o] = 0;
    return out;
}

/* Text of the first <tag>...</tag> in xml ("" for <tag />); 0 when the tag is absent. */
static int xml_get(const char *xml, const char *tag, char *out, size_t size)
{
    char open[80];
    size_t len = (size_t)snprintf(open, sizeof open, "<%s", tag);
    const char *p = xml;
    out[0] = 0;
    while (xml && (p = strstr(p, open))) {
        const char *q = p + len;
        p = q;
        if (*q == '/' ) return 1;
        if (*q == ' ' && strncmp(q, " />", 3) == 0) return 1;
        if (*q != '>') continue;
        q++;
        const char *end = strchr(q, '<');
        if (!end) return 0;
        size_t n = (size_t)(end - q) < size - 1 ? (size_t)(end - q) : size - 1;
        memcpy(out, q, n);
        out[n] = 0;
        return 1;
    }
    return 0;
}

static int xml_int(const char *xml, const char *tag, int def)
{
    char v[32];
    return xml_get(xml, tag, v, sizeof v) && v[0] ? atoi(v) : def;
}

static const char *camera_dir(void)
{
    const char *env = getenv("IPC_CAMERA_DIR");
    return env && *env ? env : "cameras";
}

static int camera_exists(const char *id)
{
    char path[1200];
    struct stat st;
    snprintf(path, sizeof path, "%s/%s", camera_dir(), id);
    return id[0] && !strchr(id, '/') && stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

/* 1 when the camera's account file holds this user and password. */
static int camera_account_ok(const char *id, const char *user, const char *pwd)
{
    char path[1200], u[256] = "", p[256] = "";
    snprintf(path, sizeof path, "%s/%s/account", camera_dir(), id);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    if (fgets(u, sizeof u, f)) fgets(p, sizeof p, f);
    fclose(f);
    u[strcspn(u, "\r\n")] = 0;
    p[strcspn(p, "\r\n")] = 0;
    return strcmp(u, user) == 0 && strcmp(p, pwd) == 0;
}

/* The path of a recording of the camera, when it is one. */
static int camera_recording(const char *id, const char *name, char *path, size_t size, struct stat *st)
{
    if (!name[0] || strchr(name, '/') || strcmp(name, "account") == 0 || name[0] == '.') return 0;
    snprintf(path, size, "%s/%s/%s", camera_dir(), id, name);
    return stat(path, st) == 0 && S_ISREG(st->st_mode);
}

static long long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

/* A 64x48 BMP frame drawn from the device id and the time: the id gives the colour, the time a
 * moving bar. Returns its length; *out is malloc'ed. */
static int camera_frame(const char *id, unsigned char **out)
{
    enum { W = 64, H = 48, ROW = W * 3, SIZE = 54 + ROW * H };
    unsigned char *b = calloc(1, SIZE);
    unsigned h = 2166136261u;
    for (const char *c = id; *c; c++) h = (h ^ (unsigned char)*c) * 16777619u;
    int bar = (int)(now_ms() / 100 % W);
    b[0] = 'B'; b[1] = 'M';
    *(uint32_t *)(b + 2) = SIZE; *(uint32_t *)(b + 10) = 54; *(uint32_t *)(b + 14) = 40;
    *(int32_t *)(b + 18) = W; *(int32_t *)(b + 22) = H; *(uint16_t *)(b + 26) = 1; *(uint16_t *)(b + 28) = 24;
    *(uint32_t *)(b + 34) = ROW * H;
    for (int y = 0; y < H; y++)
        for (int x = 0; x < W; x++) {
            unsigned char *px = b + 54 + y * ROW + x * 3;
            int lit = x == bar || x == bar + 1;
            px[0] = lit ? 255 : h & 0xFF; px[1] = lit ? 255 : h >> 8 & 0xFF; px[2] = lit ? 255 : h >> 16 & 0xFF;
        }
    *out = b;
    return SIZE;
}

/* "yyyy-MM-dd HH:mm:ss" (local time) to seconds. */
static time_t parse_time(const char *s)
{
    struct tm tm = {0};
    if (sscanf(s, "%d-%d-%d %d:%d:%d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday, &tm.tm_hour, &tm.tm_min, &tm.tm_sec) < 3) return 0;
    tm.tm_year -= 1900; tm.tm_mon -= 1; tm.tm_isdst = -1;
    return mktime(&tm);
}

static void format_time(time_t t, char *out, size_t size)
{
    struct tm tm;
    localtime_r(&t, &tm);
    strftime(out, size, "%Y-%m-%d %H:%M:%S", &tm);
}

/* Creates the folders of a file path. */
static void make_dirs(const char *file)
{
    char path[1400];
    snprintf(path, sizeof path, "%s", file);
    for (char *p = path + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(path, 0777); *p = '/'; }
}

/* A Windows-style path as Mono's path mapping reads it: no drive letter, '/' separators. */
static void native_path(char *s)
{
    if (s[0] && s[1] == ':') memmove(s, s + 2, strlen(s + 2) + 1);
    for (; *s; s++) if (*s == '\\') *s = '/';
}

/* With $IPC_CAMERA_LOG set, a line for each request is appended to that file. */
static void camera_log(const char *fmt, ...)
{
    const char *file = getenv("IPC_CAMERA_LOG");
    FILE *f = file && *file ? fopen(file, "a") : NULL;
    if (!f) return;
    va_list ap;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}
