/* Stand-in for the native GALNENIA.SpeechAir.Device32/64.dll (USB device tracking and usage reporting of the SpeechAir SDK).
 * It shows one SpeechAir whose storage root is the folder named by the environment variable SPEECHAIR_DEVICE_ROOT:
 * the device counts as plugged in while that folder exists (checked every 250 ms) and as unplugged when it is gone.
 * Its LFH number (device type) is SPEECHAIR_DEVICE_LFH, 1100 when unset. Usage reports go nowhere. */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <unistd.h>

typedef void (*DeviceCallback)(uint32_t eventId, uint32_t instanceId, const char *rootPath);

enum { EVENT_CONNECTED = 1, EVENT_DISCONNECTED = 2, DEVICE_INSTANCE_ID = 1 };

typedef struct {
    DeviceCallback callback;
    pthread_t thread;
    volatile int stop;
} Instance;

static volatile uint32_t anonymousUsageTracking = 0;

static int device_present(const char *root)
{
    struct stat st;
    return root != NULL && *root != '\0' && stat(root, &st) == 0 && S_ISDIR(st.st_mode);
}

static void *watch_device(void *arg)
{
    Instance *instance = arg;
    int connected = 0;
    while (!instance->stop) {
        const char *root = getenv("SPEECHAIR_DEVICE_ROOT");
        int present = device_present(root);
        if (present != connected) {
            connected = present;
            instance->callback(present ? EVENT_CONNECTED : EVENT_DISCONNECTED, DEVICE_INSTANCE_ID, root ? root : "");
        }
        usleep(250 * 1000);
    }
    return NULL;
}

void *CreateInstance(DeviceCallback callback)
{
    Instance *instance = calloc(1, sizeof(Instance));
    if (instance == NULL)
        return NULL;
    instance->callback = callback;
    if (pthread_create(&instance->thread, NULL, watch_device, instance) != 0) {
        free(instance);
        return NULL;
    }
    return instance;
}

void DestroyInstance(void *handle)
{
    Instance *instance = handle;
    instance->stop = 1;
    pthread_join(instance->thread, NULL);
    free(instance);
}

uint16_t GetLFHNumber(void *handle, uint32_t deviceInstanceId)
{
    const char *lfh = getenv("SPEECHAIR_DEVICE_LFH");
    (void)handle;
    (void)deviceInstanceId;
    return (uint16_t)(lfh != NULL && *lfh != '\0' ? atoi(lfh) : 1100);
}

uint32_t GetAnonymousUsageTracking(void)
{
    return anonymousUsageTracking;
}

void SetAnonymousUsageTracking(uint32_t newValue)
{
    anonymousUsageTracking = newValue;
}

/* the usage reports of a connected device and of counted calls: the stand-in sends nothing */
void DeviceConnected(void *handle, int32_t lfh, const uint16_t *serial, const uint16_t *firmwareVersion)
{
    (void)handle; (void)lfh; (void)serial; (void)firmwareVersion;
}

void TrackCallCount(void *handle, const uint16_t *eventName)
{
    (void)handle; (void)eventName;
}
