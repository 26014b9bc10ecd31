/* Stand-in for the recording preview library (PreviewFileF.dll): it returns the first frame of a
 * recording written by the stand-in cameras, whose frames are BMP images one after another. */
#include "camera.h"

int PreviewFileF_API_FirstPicture(const uint16_t *file, unsigned char *buffer, int *width, int *height)
{
    char *path = u16_to_utf8(file);
    unsigned char head[26];
    if (!path) return 0;
    native_path(path);
    FILE *f = fopen(path, "rb");
    free(path);
    if (!f) return 0;
    int len = 0;
    if (fread(head, 1, sizeof head, f) == sizeof head && head[0] == 'B' && head[1] == 'M') {
        len = *(int32_t *)(head + 2);
        *width = *(int32_t *)(head + 18);
        *height = *(int32_t *)(head + 22);
        if (len <= 0 || len > 3072000) len = 0;
        fseek(f, 0, SEEK_SET);
        if (len && fread(buffer, 1, len, f) != (size_t)len) len = 0;
    }
    fclose(f);
    return len;
}
