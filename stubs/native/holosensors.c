/* Stand-in for the depth sensor's native library libholosensors (libholosensors.so), with only the
 * entry points that SensorFrameGrabber (012_Melreren/src/SensorFrameGrabber.cs) calls.
 * The sensor's frames are the binary PGM files (P5, *.pgm) in the folder that the setting
 * HOLOSENSORS_DIR names, served in name order and starting over after the last. Samples are
 * served as 16-bit values in the machine's byte order: 16-bit files (maxval over 255) are read
 * big-endian as the PGM format has them, 8-bit files are widened (x 257). Each frame served gets
 * the timestamp of a steady 30 frames a second: the n-th frame since init is at n * 33333 us.
 * Init is refused for sensor id 0 and when the folder holds no frames. */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define FRAME_INTERVAL_US 33333
#define FORMAT_GRAY16 6 /* as the SDK's ColorFormat.GRAYSCALE_16BPP */

static struct dirent **files;
static int nfiles, next, started;
static char folder[4096];
static uint64_t served;
/* Two buffers in turn, so a frame's buffer stays valid until the fetch after the next one. */
static uint16_t *buffers[2];
static size_t capacity[2];
static int current;

static int is_frame(const struct dirent *e)
{
    size_t n = strlen(e->d_name);
    return n > 4 && strcmp(e->d_name + n - 4, ".pgm") == 0;
}

static void forget_files(void)
{
    for (int i = 0; i < nfiles; i++) free(files[i]);
    free(files);
    files = NULL;
    nfiles = 0;
}

int augusensors_init(int sensorId)
{
    const char *dir = getenv("HOLOSENSORS_DIR");
    forget_files();
    if (sensorId == 0 || !dir) return -1;
    snprintf(folder, sizeof folder, "%s", dir);
    nfiles = scandir(folder, &files, is_frame, alphasort);
    if (nfiles <= 0) {
        files = NULL;
        nfiles = 0;
        return -1;
    }
    next = 0;
    served = 0;
    return 0;
}

int augusensors_start(void)
{
    if (!nfiles) return -1;
    started = 1;
    return 0;
}

int augusensors_stop(void)
{
    started = 0;
    return 0;
}

/* 0 while streaming: the sensor always has its next frame ready for the next fetch. */
int augusensors_is_updated_frame(void)
{
    return started && nfiles ? 0 : 1;
}

/* Reads a PGM header field, skipping white space and comments. */
static int field(FILE *f)
{
    int c, value = 0;
    while ((c = fgetc(f)) == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '#')
        if (c == '#') while ((c = fgetc(f)) != '\n' && c != EOF) {}
    if (c < '0' || c > '9') return -1;
    for (; c >= '0' && c <= '9'; c = fgetc(f)) value = value * 10 + c - '0';
    return value;
}

static uint16_t *load(const char *path, uint32_t *width, uint32_t *height)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    int w = -1, h = -1, maxval = -1;
    if (fgetc(f) == 'P' && fgetc(f) == '5') {
        w = field(f);
        h = field(f);
        maxval = field(f);
    }
    uint16_t *pixels = NULL;
    int size = maxval > 255 ? 2 : 1;
    if (w > 0 && h > 0 && maxval > 0) {
        size_t n = (size_t)w * h;
        uint8_t *raw = malloc(n * size);
        if (fread(raw, size, n, f) == n) {
            current ^= 1;
            if (capacity[current] < n) {
                buffers[current] = realloc(buffers[current], n * sizeof(uint16_t));
                capacity[current] = n;
            }
            pixels = buffers[current];
            for (size_t i = 0; i < n; i++)
                pixels[i] = size == 2 ? (uint16_t)(raw[2 * i] << 8 | raw[2 * i + 1]) : (uint16_t)(raw[i] * 257);
            *width = (uint32_t)w;
            *height = (uint32_t)h;
        }
        free(raw);
    }
    fclose(f);
    return pixels;
}

/* Takes the next frame: its pixels (16 bits each), size, byte length, format and timestamp. */
uint8_t *augusensors_get_frame_byteArray(uint32_t *width, uint32_t *height, uint32_t *length, uint32_t *format, uint64_t *timestamp)
{
    if (!nfiles) return NULL;
    char path[8192];
    snprintf(path, sizeof path, "%s/%s", folder, files[next]->d_name);
    next = (next + 1) % nfiles;
    uint16_t *pixels = load(path, width, height);
    if (!pixels) return NULL;
    *length = *width * *height * 2;
    *format = FORMAT_GRAY16;
    *timestamp = ++served * FRAME_INTERVAL_US;
    return (uint8_t *)pixels;
}
