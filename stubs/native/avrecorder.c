/* Stand-in for the Brivilio MP4 writer (brivilio\AVRecorder.dll): there is no MP4 muxer here, so the
 * file made at the given path holds the media data handed in, frame after frame, in the order
 * received. */
#include "camera.h"

struct recorder { FILE *file; pthread_mutex_t lock; };

void *vcp_start_record(const char *file, int vcodec, int frameRate, int acodec, const void *audioInfo)
{
    char path[1200];
    snprintf(path, sizeof path, "%s", file ? file : "");
    native_path(path);
    make_dirs(path);
    FILE *f = fopen(path, "wb");
    if (!f) return NULL;
    struct recorder *r = calloc(1, sizeof *r);
    r->file = f;
    pthread_mutex_init(&r->lock, NULL);
    return r;
}

void *vcp_trans_codec(int type, int freq, int channels, int samples)
{
    int *codec = malloc(sizeof(int));
    *codec = type;
    return codec;
}

void free_trans_codec(void *codec) { free(codec); }

int vcp_record_hook(struct recorder *r, int type, const void *data, int len, uint32_t ts, int frameType)
{
    if (!r || !data || len < 0) return -1;
    pthread_mutex_lock(&r->lock);
    int n = (int)fwrite(data, 1, len, r->file);
    pthread_mutex_unlock(&r->lock);
    return n == len ? 0 : -1;
}

int vcp_record_audio(struct recorder *r, void *codec, const void *data, int len, uint32_t ts)
{
    return vcp_record_hook(r, 0, data, len, ts, 0);
}

void vcp_stop_record(struct recorder *r, void *codec)
{
    if (!r) return;
    fclose(r->file);
    pthread_mutex_destroy(&r->lock);
    free(r);
    free(codec);
}
