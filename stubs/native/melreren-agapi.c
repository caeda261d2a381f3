/* Stand-in for the native gesture library melreren-agapi (libmelreren-agapi.so), with only the
 * entry points that AgapiNative (001_Melreren/src/Melreren/AgapiWinrt.cs) imports.
 * Licence verification always refuses (not authorised). The other calls do their plain work:
 * registration tables, detection of the bright regions of a frame as hands, settings kept. */
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define NOT_AUTHORIZED 0xe0
#define ALL_ORIENTATIONS 0x3F0000u
#define EVENT_PATH 1
#define EVENT_TRANSITION 2
#define EVENT_POSE 3
#define PATH_HORIZONTAL 1
#define PATH_VERTICAL 2
#define THRESHOLD 128   /* a pixel this bright or more (8-bit scale) belongs to a hand */
#define DEPTH_MM 500.0  /* hands are placed in camera space at this fixed distance */
#define PATH_STEP 0.1f  /* move, as a share of the image, that makes a path event */
#define MAX_ENTRIES 64
#define MAX_HANDS 16
#define MAX_CHILDREN 8

/* The structs as AgapiNative marshals them (sequential, natural alignment). */
typedef struct { float x, y, z, width, height; float q[4]; } agapi_rect;
typedef struct {
    uint64_t timestamp;
    uint16_t width, height;
    double LICC[4], NICC[16], FOV[2];
    uint16_t padding;
    uint8_t colorFormat, origin;
    uint16_t stride;
    const uint8_t *data;
} agapi_frame;
typedef struct {
    uint32_t uid, parent_uid;
    agapi_rect rel_image, abs_camera, rel_area;
    char *object_string;
    float separation, strength;
    uint32_t pose, orientation;
    int32_t age_in_frames;
    uint64_t entry_time, latest_time;
} agapi_item;
typedef struct {
    uint32_t type;
    agapi_item item, itemOld;
    uint32_t path_type;
    float path_motion[3];
} agapi_event;
typedef struct {
    uint32_t total, totalPoses, totalTransitions, totalPaths;
    agapi_event *data;
} agapi_event_list;

_Static_assert(sizeof(agapi_frame) == 208, "Frame layout");
_Static_assert(sizeof(agapi_event) == 360, "Event layout");

/* One registration: poses (pose, mask), paths (pose, mask, path), transitions (pose in, mask in,
 * pose out, mask out), child poses (child, parent; roi), panel sets (pose; payload). */
typedef struct { uint32_t f[4]; float roi[4]; int count; char text[64]; } entry;
typedef struct { entry e[MAX_ENTRIES]; int n; } table;

/* A hand: its place in the image (shares of the width and height, y down), pose and orientation. */
typedef struct { float cx, cy, w, h, strength; uint32_t pose, orientation; } hand;
typedef struct {
    uint32_t uid;
    hand now, anchor;
    int age;
    uint64_t entry_time;
    int nchild;
    uint32_t child_pose[MAX_CHILDREN], child_uid[MAX_CHILDREN];
} track;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static table poses, paths, transitions, children, panels;
static track tracks[MAX_HANDS];
static int ntracks;
static uint32_t next_uid = 1;
static double tan_x, tan_y, last_detect, fps;
static struct {
    uint32_t sensitivity, tracking, threads, filtering, forced_pose, forced_mask, forced_enable;
    float filtering_factor, search_size_factor;
} settings = { 50, 1, 0, 0, 0, 0, 0, 0.5f, 1.0f };

static int bad_mask(uint32_t mask) { return mask == 0 || (mask & ~ALL_ORIENTATIONS) != 0; }

/* A zero field of the key matches anything; the fields flagged in overlap (orientation masks,
 * paths) match when they share a bit, the others (poses) when equal. */
static int matches(const entry *e, const entry *key, unsigned overlap)
{
    for (int k = 0; k < 4; k++)
        if (key->f[k] && !((overlap >> k & 1) ? (key->f[k] & e->f[k]) : key->f[k] == e->f[k])) return 0;
    return 1;
}

static entry *find(table *t, const entry *key, unsigned overlap)
{
    for (int i = 0; i < t->n; i++)
        if (matches(&t->e[i], key, overlap)) return &t->e[i];
    return NULL;
}

static void remove_at(table *t, entry *e)
{
    memmove(e, e + 1, (size_t)(t->e + --t->n - e) * sizeof *e);
}

/* A positive action adds that many registrations of the key; a negative one removes them from
 * the first matching registration (refused when it has fewer); 0 removes every matching one. */
static int change(table *t, const entry *key, int action, unsigned overlap)
{
    entry *e = find(t, key, action > 0 ? 0 : overlap);
    if (action > 0) {
        if (!e) {
            if (t->n == MAX_ENTRIES) return 1;
            e = &t->e[t->n++];
            *e = *key;
            e->count = 0;
        }
        memcpy(e->roi, key->roi, sizeof e->roi);
        e->count += action;
        return 0;
    }
    if (action == 0) {
        for (int i = t->n - 1; i >= 0; i--)
            if (matches(&t->e[i], key, overlap)) remove_at(t, &t->e[i]);
        return 0;
    }
    if (!e || e->count < -action) return 1;
    if ((e->count += action) == 0) remove_at(t, e);
    return 0;
}

static int update(table *t, uint32_t a, uint32_t b, uint32_t c, uint32_t d, int action, unsigned overlap)
{
    entry key = { { a, b, c, d } };
    pthread_mutex_lock(&lock);
    int r = change(t, &key, action, overlap);
    pthread_mutex_unlock(&lock);
    return r;
}

int agapi_init(const char *arg) { return NOT_AUTHORIZED; }

const char *agapi_text2show(void)
{
    return "License not authorized: the melreren-agapi stand-in grants no licence.";
}

int agapi_unload(void)
{
    pthread_mutex_lock(&lock);
    poses.n = paths.n = transitions.n = children.n = panels.n = 0;
    ntracks = 0;
    next_uid = 1;
    pthread_mutex_unlock(&lock);
    return 0;
}

int agapi_register(uint32_t pose, uint32_t orientation, int action)
{
    if (action && (!pose || bad_mask(orientation))) return 1;
    return update(&poses, pose, orientation, 0, 0, action, 2);
}

int agapi_register_path(uint32_t pose, uint32_t orientation, uint32_t path, int action)
{
    if (action && (!pose || bad_mask(orientation) || !path || path > 3)) return 1;
    return update(&paths, pose, orientation, path, 0, action, 2 | 4);
}

int agapi_register_transition(uint32_t pose_in, uint32_t orientation_in, uint32_t pose_out,
                              uint32_t orientation_out, int action)
{
    if (action && (!pose_in || !pose_out || bad_mask(orientation_in) || bad_mask(orientation_out))) return 1;
    return update(&transitions, pose_in, orientation_in, pose_out, orientation_out, action, 2 | 8);
}

int agapi_register_cond(uint32_t pose, uint32_t parent, float x, float y, float width, float height, int change_)
{
    if (change_ > 0 && (!pose || !parent || x < 0 || y < 0 || width <= 0 || height <= 0 ||
                        x + width > 1 || y + height > 1))
        return 1;
    entry key = { { pose, parent }, { x, y, width, height } };
    pthread_mutex_lock(&lock);
    int r = change(&children, &key, change_, 0);
    pthread_mutex_unlock(&lock);
    return r;
}

int agapi_add_panel_set(uint32_t type, const char *format, const char *payload_start, int no_panels)
{
    if (!type || !format || !payload_start || !*payload_start || no_panels < 1) return 1;
    entry key = { { type } };
    snprintf(key.text, sizeof key.text, "%s", payload_start);
    pthread_mutex_lock(&lock);
    int r = panels.n == MAX_ENTRIES;
    if (!r) {
        panels.e[panels.n] = key;
        panels.e[panels.n++].count = no_panels;
    }
    pthread_mutex_unlock(&lock);
    return r;
}

int agapi_remove_panel_set(uint32_t type, const char *payload_start)
{
    int r = 1;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < panels.n && r; i++)
        if (panels.e[i].f[0] == type && payload_start && !strcmp(panels.e[i].text, payload_start)) {
            remove_at(&panels, &panels.e[i]);
            r = 0;
        }
    pthread_mutex_unlock(&lock);
    return r;
}

/* The poses looked for: every pose a registration names (a child's parent with any orientation),
 * in ascending code, each with the orientations registered for it. */
typedef struct { uint32_t pose, mask; } candidate;

static int add_candidate(candidate *c, int n, uint32_t pose, uint32_t mask)
{
    int i;
    for (i = 0; i < n; i++)
        if (c[i].pose == pose) {
            c[i].mask |= mask;
            return n;
        }
    for (i = n; i > 0 && c[i - 1].pose > pose; i--) c[i] = c[i - 1];
    c[i].pose = pose;
    c[i].mask = mask;
    return n + 1;
}

static int candidates(candidate *c)
{
    int n = 0;
    for (int i = 0; i < poses.n; i++) n = add_candidate(c, n, poses.e[i].f[0], poses.e[i].f[1]);
    for (int i = 0; i < paths.n; i++) n = add_candidate(c, n, paths.e[i].f[0], paths.e[i].f[1]);
    for (int i = 0; i < transitions.n; i++) {
        n = add_candidate(c, n, transitions.e[i].f[0], transitions.e[i].f[1]);
        n = add_candidate(c, n, transitions.e[i].f[2], transitions.e[i].f[3]);
    }
    for (int i = 0; i < children.n; i++) n = add_candidate(c, n, children.e[i].f[1], ALL_ORIENTATIONS);
    return n;
}

static int bytes_per_pixel(int format) { return format >= 4 ? 2 : format == 2 ? 3 : format == 3 ? 4 : 1; }

/* 8-bit grey (or the Y plane), RGB weighted 1:2:1, 16-bit formats by their high byte. */
static int brightness(const agapi_frame *f, int bpp, int x, int y)
{
    const uint8_t *p = f->data + (size_t)y * f->stride + (size_t)x * bpp;
    if (bpp == 2) return p[1];
    if (bpp > 2) return (p[0] + 2 * p[1] + p[2]) >> 2;
    return p[0];
}

/* Finds the bright regions (4-connected), and makes a hand of each one big enough whose
 * brightness band picks a candidate registered for the region's orientation. */
static int find_hands(const agapi_frame *f, hand *hands)
{
    int w = f->width, h = f->height, bpp = bytes_per_pixel(f->colorFormat), nhands = 0;
    int min_area = w * h / 1000 > 4 ? w * h / 1000 : 4;
    candidate c[5 * MAX_ENTRIES];
    int ncand = candidates(c);
    uint8_t *seen = calloc((size_t)w * h, 1);
    int *stack = malloc((size_t)w * h * sizeof *stack);
    for (int start = 0; ncand && start < w * h && nhands < MAX_HANDS; start++) {
        if (seen[start] || brightness(f, bpp, start % w, start / w) < THRESHOLD) continue;
        int top = 0, count = 0, x0 = w, x1 = 0, y0 = h, y1 = 0;
        long sum = 0;
        stack[top++] = start;
        seen[start] = 1;
        while (top) {
            int p = stack[--top], x = p % w, y = p / w;
            sum += brightness(f, bpp, x, y);
            count++;
            if (x < x0) x0 = x;
            if (x > x1) x1 = x;
            if (y < y0) y0 = y;
            if (y > y1) y1 = y;
            int next[4] = { x > 0 ? p - 1 : -1, x < w - 1 ? p + 1 : -1, y > 0 ? p - w : -1, y < h - 1 ? p + w : -1 };
            for (int k = 0; k < 4; k++)
                if (next[k] >= 0 && !seen[next[k]] && brightness(f, bpp, next[k] % w, next[k] / w) >= THRESHOLD) {
                    seen[next[k]] = 1;
                    stack[top++] = next[k];
                }
        }
        if (count < min_area) continue;
        hand *a = &hands[nhands];
        int pw = x1 - x0 + 1, ph = y1 - y0 + 1, mean = (int)(sum / count);
        candidate *pick = &c[(mean - THRESHOLD) * ncand / (256 - THRESHOLD)];
        a->cx = (x0 + x1 + 1) / (2.0f * w);
        a->cy = (y0 + y1 + 1) / (2.0f * h);
        if (f->origin) a->cy = 1 - a->cy; /* rows stored bottom-up */
        a->w = (float)pw / w;
        a->h = (float)ph / h;
        a->strength = mean / 255.0f;
        a->pose = pick->pose;
        /* Side from the half of the image; angle bucket from the shape: wide is horizontal,
         * tall is vertical, else oblique. */
        int kind = 2 * pw >= 3 * ph ? 0 : 2 * ph >= 3 * pw ? 1 : 2;
        a->orientation = 1u << (16 + 2 * kind + (a->cx >= 0.5f));
        if (pick->mask & a->orientation) nhands++;
    }
    free(seen);
    free(stack);
    return nhands;
}

static void fill_rect(agapi_rect *r, float x, float y, float z, float w, float h, uint32_t orientation)
{
    float angle = (orientation & 0x30000u ? 0 : orientation & 0xC0000u ? 90 : 45) * (float)M_PI / 180;
    *r = (agapi_rect){ x, y, z, w, h, { 0, cosf(angle / 2), -sinf(angle / 2), 0 } };
}

static void fill_item(agapi_item *it, const hand *a, const track *t, uint32_t uid, uint32_t parent_uid,
                      uint64_t timestamp)
{
    memset(it, 0, sizeof *it);
    it->uid = uid;
    it->parent_uid = parent_uid;
    fill_rect(&it->rel_image, a->cx, a->cy, 0, a->w, a->h, a->orientation);
    fill_rect(&it->abs_camera, (float)(DEPTH_MM * tan_x * (2 * a->cx - 1)), (float)(DEPTH_MM * tan_y * (2 * a->cy - 1)),
              (float)DEPTH_MM, (float)(DEPTH_MM * tan_x * 2 * a->w), (float)(DEPTH_MM * tan_y * 2 * a->h), a->orientation);
    it->rel_area = it->rel_image;
    it->strength = a->strength;
    it->pose = a->pose;
    it->orientation = a->orientation;
    it->age_in_frames = t->age;
    it->entry_time = t->entry_time;
    it->latest_time = timestamp;
    /* The payload is the panel set's own text: AgapiNative reads it after agapi_free_events. */
    for (int i = 0; i < panels.n; i++)
        if (panels.e[i].f[0] == a->pose) {
            it->object_string = panels.e[i].text;
            break;
        }
}

static int matches_transition(const hand *from, const hand *to)
{
    for (int i = 0; i < transitions.n; i++) {
        const uint32_t *f = transitions.e[i].f;
        if (f[0] == from->pose && (f[1] & from->orientation) && f[2] == to->pose && (f[3] & to->orientation)) return 1;
    }
    return 0;
}

static int matches_path(const hand *a, uint32_t path)
{
    for (int i = 0; i < paths.n; i++)
        if (paths.e[i].f[0] == a->pose && (paths.e[i].f[1] & a->orientation) && (paths.e[i].f[2] & path)) return 1;
    return 0;
}

/* Child poses of a hand: the registered region of interest inside the hand, with an id kept per
 * child pose while the hand stays. */
static int add_children(agapi_event *ev, track *t, uint64_t timestamp)
{
    int n = 0, nchild = 0;
    uint32_t pose[MAX_CHILDREN], uid[MAX_CHILDREN];
    for (int i = 0; i < children.n && nchild < MAX_CHILDREN; i++) {
        const entry *e = &children.e[i];
        if (e->f[1] != t->now.pose) continue;
        pose[nchild] = e->f[0];
        uid[nchild] = 0;
        for (int k = 0; k < t->nchild; k++)
            if (t->child_pose[k] == e->f[0]) uid[nchild] = t->child_uid[k];
        if (!uid[nchild]) uid[nchild] = next_uid++;
        hand a = t->now;
        a.pose = e->f[0];
        a.w = t->now.w * e->roi[2];
        a.h = t->now.h * e->roi[3];
        a.cx = t->now.cx - t->now.w / 2 + t->now.w * e->roi[0] + a.w / 2;
        a.cy = t->now.cy - t->now.h / 2 + t->now.h * e->roi[1] + a.h / 2;
        ev[n].type = EVENT_POSE;
        fill_item(&ev[n].item, &a, t, uid[nchild], t->uid, timestamp);
        fill_rect(&ev[n].item.rel_area, e->roi[0] + e->roi[2] / 2, e->roi[1] + e->roi[3] / 2, 0, e->roi[2], e->roi[3],
                  a.orientation);
        n++;
        nchild++;
    }
    t->nchild = nchild;
    memcpy(t->child_pose, pose, sizeof pose);
    memcpy(t->child_uid, uid, sizeof uid);
    return n;
}

int agapi_detect(const agapi_frame *frame, agapi_event_list *list)
{
    memset(list, 0, sizeof *list);
    int bpp = bytes_per_pixel(frame->colorFormat);
    if (!frame->data || !frame->width || !frame->height || frame->stride < frame->width * bpp) return 1;
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    double seconds = now.tv_sec + now.tv_nsec / 1e9;
    pthread_mutex_lock(&lock);
    if (last_detect > 0 && seconds > last_detect) fps = 1 / (seconds - last_detect);
    last_detect = seconds;
    tan_x = tan(frame->FOV[0] / 2);
    tan_y = tan(frame->FOV[1] / 2);

    hand hands[MAX_HANDS];
    int nhands = find_hands(frame, hands), used[MAX_HANDS] = { 0 };
    track next[MAX_HANDS];
    hand before[MAX_HANDS];
    int was_tracked[MAX_HANDS];
    /* A hand keeps the id of the nearest hand of the last frame whose box held its centre. */
    for (int i = 0; i < nhands; i++) {
        int best = -1;
        float best_d = 0;
        for (int k = 0; k < ntracks; k++) {
            float dx = hands[i].cx - tracks[k].now.cx, dy = hands[i].cy - tracks[k].now.cy, d = dx * dx + dy * dy;
            if (!used[k] && fabsf(dx) <= tracks[k].now.w && fabsf(dy) <= tracks[k].now.h && (best < 0 || d < best_d)) {
                best = k;
                best_d = d;
            }
        }
        was_tracked[i] = best >= 0;
        if (best >= 0) {
            used[best] = 1;
            next[i] = tracks[best];
            before[i] = tracks[best].now;
            next[i].age++;
        } else {
            memset(&next[i], 0, sizeof next[i]);
            next[i].uid = next_uid++;
            next[i].entry_time = frame->timestamp;
            next[i].anchor = hands[i];
        }
        next[i].now = hands[i];
        if (next[i].anchor.pose != hands[i].pose) next[i].anchor = hands[i];
    }
    ntracks = nhands;
    memcpy(tracks, next, sizeof next[0] * nhands);

    agapi_event *ev = calloc(MAX_HANDS * (MAX_CHILDREN + 3) + 1, sizeof *ev);
    int n = 0;
    for (int i = 0; i < ntracks; i++) {
        ev[n].type = EVENT_POSE;
        fill_item(&ev[n++].item, &tracks[i].now, &tracks[i], tracks[i].uid, 0, frame->timestamp);
        n += add_children(ev + n, &tracks[i], frame->timestamp);
    }
    list->totalPoses = n;
    for (int i = 0; i < ntracks; i++) {
        if (!was_tracked[i] || (before[i].pose == hands[i].pose && before[i].orientation == hands[i].orientation) ||
            !matches_transition(&before[i], &hands[i]))
            continue;
        ev[n].type = EVENT_TRANSITION;
        fill_item(&ev[n].itemOld, &before[i], &tracks[i], tracks[i].uid, 0, frame->timestamp);
        fill_item(&ev[n++].item, &hands[i], &tracks[i], tracks[i].uid, 0, frame->timestamp);
        list->totalTransitions++;
    }
    for (int i = 0; i < ntracks; i++) {
        track *t = &tracks[i];
        float dx = t->now.cx - t->anchor.cx, dy = t->now.cy - t->anchor.cy;
        if (fabsf(dx) < PATH_STEP && fabsf(dy) < PATH_STEP) continue;
        uint32_t path = fabsf(dx) >= fabsf(dy) ? PATH_HORIZONTAL : PATH_VERTICAL;
        if (matches_path(&t->now, path)) {
            ev[n].type = EVENT_PATH;
            fill_item(&ev[n].itemOld, &t->anchor, t, t->uid, 0, frame->timestamp);
            fill_item(&ev[n].item, &t->now, t, t->uid, 0, frame->timestamp);
            ev[n].path_type = path;
            ev[n].path_motion[0] = dx;
            ev[n].path_motion[1] = dy;
            n++;
            list->totalPaths++;
        }
        t->anchor = t->now;
    }
    pthread_mutex_unlock(&lock);
    list->total = n;
    list->data = ev;
    return 0;
}

void agapi_free_events(agapi_event_list *list)
{
    free(list->data);
    memset(list, 0, sizeof *list);
}

int agapi_set_sensitivity(uint32_t sensitivity)
{
    if (sensitivity > 100) return 1;
    settings.sensitivity = sensitivity;
    return 0;
}

int agapi_set_tracking(uint32_t enabled) { settings.tracking = enabled; return 0; }
int agapi_set_multithreading(uint32_t enable_threads) { settings.threads = enable_threads; return 0; }
int agapi_set_filtering(uint32_t enable) { settings.filtering = enable; return 0; }

int agapi_set_forced_orientations_mask(uint32_t pose, uint32_t orientation_mask, uint32_t enable)
{
    if (bad_mask(orientation_mask)) return 1;
    settings.forced_pose = pose;
    settings.forced_mask = orientation_mask;
    settings.forced_enable = enable;
    return 0;
}

int agapi_set_filtering_factor(float factor)
{
    if (factor < 0 || factor > 1) return 1;
    settings.filtering_factor = factor;
    return 0;
}

int agapi_set_search_size_factor(float factor)
{
    if (factor <= 0) return 1;
    settings.search_size_factor = factor;
    return 0;
}

const char *agapi_get_version(void) { return "melreren-agapi stand-in 1.0"; }
const char *agapi_get_lib_version(void) { return "1.0"; }
const char *agapi_get_product_profiles(void) { return ""; }
float agapi_get_fps(void) { return (float)fps; }

/* Poses are named by their codes. */
const char *agapi_pose_code2str(int pose)
{
    static char text[16];
    snprintf(text, sizeof text, "%d", pose);
    return text;
}

int agapi_pose_str2code(const char *pose)
{
    char *end;
    long code = pose ? strtol(pose, &end, 10) : 0;
    return pose && *pose && !*end ? (int)code : -1;
}

const char *agapi_pose_path2str(const char *name)
{
    static char text[64];
    snprintf(text, sizeof text, "%s", name ? name : "");
    return text;
}
