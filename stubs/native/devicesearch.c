/* Stand-in for the HJ device search library (DeviceSearchF.dll): a plain stand-in for the cameras
 * on the network. Search reports each camera folder of the stand-in camera folder (camera.h)
 * through the callback, once for each adapter it was initialised with. */
#include "camera.h"

typedef void (*search_cb)(const uint16_t *result, int type, int u1, int u2);

static search_cb on_result;
static int result_u1, result_u2;
static char *adapters;

int DeviceSearchF_API_Initialize(const uint16_t *arg, int type)
{
    free(adapters);
    adapters = u16_to_utf8(arg);
    return adapters ? 0 : 2;
}

int DeviceSearchF_API_Uninitialize(void)
{
    free(adapters);
    adapters = NULL;
    return 0;
}

int DeviceSearchF_API_SetCallback(search_cb cb, int u1, int u2)
{
    on_result = cb; result_u1 = u1; result_u2 = u2;
    return 0;
}

int DeviceSearchF_API_Search(void)
{
    char address[128], text[512];
    if (!adapters) return 1;
    for (const char *a = strstr(adapters, "<address>"); a; a = strstr(a + 1, "<address>")) {
        xml_get(a, "address", address, sizeof address);
        DIR *dp = opendir(camera_dir());
        struct dirent *e;
        while (dp && (e = readdir(dp))) {
            if (e->d_name[0] == '.' || !camera_exists(e->d_name)) continue;
            snprintf(text, sizeof text, "<config><deviceid>%s</deviceid><adapter>%s</adapter></config>", e->d_name, address);
            uint16_t *t = utf8_to_u16(text);
            if (on_result) on_result(t, 2, result_u1, result_u2);
            free(t);
        }
        if (dp) closedir(dp);
    }
    return 0;
}
