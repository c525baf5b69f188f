/*
 * TSFileIO.c - a plain stand-in for the device and its native library TSFileIO.dll.
 *
 * The real TSFileIO.dll (a Windows library that talks to the device over USB) and the device
 * itself can't be had. This file replaces both: it is built into a Linux shared object named
 * TSFileIO.dll, which Mono loads for the [DllImport("TSFileIO.dll")] calls in
 * TSFileTransfer/src/TSFileIOInterface.cs, and it keeps each "device" in a folder.
 *
 * How devices are laid out:
 *   - The environment variable TSFILEIO_DEVICES (read at each call) names a folder. Each
 *     subfolder is one connected device, named by the subfolder; `\` on that device is the
 *     subfolder. Device paths may use `\` or `/`.
 *   - Names beginning with `.` belong to the stand-in: they are never listed and can't be
 *     reached through device paths. A device folder may hold:
 *       .serial      the serial number (first line); without it the device's name is used
 *       .versions    one line per component: "<component number> <version text>"
 *       .screen.bmp  the image CaptureScreen returns; without it a blank white 240x320 BMP
 *   - DebugUpgrade writes DebugUpgrade.txt into the device's root.
 *
 * Choices: CreateDirectory creates one level only (a missing parent answers
 * TSE_INVALID_DIRECTORY); SendFile and CopyFile create missing device folders. PC paths take
 * `\` as `/`, as MONO_IOMAP=all does. Device paths are case-sensitive (they are Linux paths); only
 * GetDirList patterns ignore case. Transfers don't overwrite a read-only file (no owner-write
 * bit), also when run as root. Linux keeps no creation time, so the earlier of the change and
 * modify times stands in for it. Both free-space values come from the device folder's disk.
 *
 * Interface notes: strings arrive as UTF-16 (CharSet.Unicode); text handed back is UTF-8
 * (Marshal.PtrToStringAuto on Mono). Lists handed back lie below 2 GiB, since the managed side
 * steps through them with IntPtr.ToInt32().
 *
 * Build: gcc -shared -fPIC -O2 -o TSFileIO.dll TSFileIO.c
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <time.h>
#include <unistd.h>

#define API __attribute__((visibility("default")))
#define MAX_PATH 260
#define VERSION_LENGTH 32
#define CHUNK (64 * 1024)

enum { /* TSFILEIO_ERRORS */
    TSE_OK, TSE_DEVICE_NOT_AVAILABLE, TSE_CLIENT_NOT_AVAILABLE, TSE_COMM_NOT_STARTED,
    TSE_SEND_FAILURE, TSE_RECEIVE_FAILURE, TSE_INVALID_MESSAGE, TSE_INVALID_FILE,
    TSE_INVALID_DIRECTORY, TSE_SEND_FILE_FAILED, TSE_RECEIVE_FILE_FAILED,
    TSE_GET_DISK_SPACE_FAILED, TSE_RENAME_FILE_FAILED, TSE_CREATE_DIRECTORY_FAILED,
    TSE_GET_SERIAL_NUM_FAILED, TSE_FUNCTION_NOT_SUPPORTED, TSE_FINISH_UPGRADE_FAILED,
    TSE_INVALID_OPERATION, TSE_ACCESS_DENIED, TSE_IO_ERROR, TSE_OUT_OF_MEMORY,
    TSE_GENERAL_FAILURE, TSE_FILE_ALREADY_EXISTS, TSE_TOO_MANY_OPEN_FILES, TSE_DISK_FULL,
    TSE_FILE_READONLY, TSE_DIRECTORY_NOT_EMPTY, TSE_COUNT
};

enum { /* TSFILEIO_STATUS (the ones used here) */
    TSS_SENDING_FILE = 2, TSS_RECEIVING_FILE = 3, TSS_NONE = -1
};

enum { /* file attributes */
    FA_READONLY = 0x1, FA_DIRECTORY = 0x10, FA_NORMAL = 0x80
};

typedef struct { uint32_t dwLowDateTime, dwHighDateTime; } FILETIME;

typedef struct {
    uint32_t dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    uint32_t nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
    uint16_t cFileName[MAX_PATH];
    uint16_t cAlternateFileName[14];
} WIN32_FIND_DATA;

typedef struct {
    int32_t nStatus;
    uint16_t awcDestination[MAX_PATH + 1];
    uint16_t awcSource[MAX_PATH + 1];
    int32_t nProgress;
} TSFILEIO_PROGRESS;

typedef struct { uint16_t ConnectionName[MAX_PATH + 1]; } USB_CONNECTION_INFO;

typedef struct __attribute__((packed)) {
    int32_t Component;
    uint16_t Version[VERSION_LENGTH + 1];
} TSFILEIO_VERSION_INFO;

_Static_assert(sizeof(WIN32_FIND_DATA) == 592, "WIN32_FIND_DATA layout");
_Static_assert(sizeof(TSFILEIO_PROGRESS) == 1052, "TSFILEIO_PROGRESS layout");
_Static_assert(sizeof(USB_CONNECTION_INFO) == 522, "USB_CONNECTION_INFO layout");
_Static_assert(sizeof(TSFILEIO_VERSION_INFO) == 70, "TSFILEIO_VERSION_INFO layout");

typedef void (*progress_cb)(void *userArg, TSFILEIO_PROGRESS *progress);

/* ---- state (guarded by g_lock; the cancel flag is set from other threads) ---- */

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static int g_connected;
static int g_upgrade_pending;
static int g_simulation_mode; /* only remembered */
static char g_device[NAME_MAX + 1];
static char g_preferred[NAME_MAX + 1];
static progress_cb g_callback;
static void *g_callback_arg;
static volatile int g_cancel;

/* ---- text conversion ---- */

/* UTF-16 (2-byte units) to UTF-8; truncates to fit; NULL gives "". */
static void w2u(const uint16_t *w, char *out, size_t cap)
{
    size_t n = 0;
    while (w && *w) {
        uint32_t c = *w++;
        if (c >= 0xD800 && c < 0xDC00 && *w >= 0xDC00 && *w < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*w++ - 0xDC00);
        int len = c < 0x80 ? 1 : c < 0x800 ? 2 : c < 0x10000 ? 3 : 4;
        if (n + len >= cap) break;
        if (len == 1) { out[n++] = (char)c; continue; }
        out[n++] = (char)((0xF00 >> len) | (c >> (6 * (len - 1)))); /* lead byte */
        for (int k = len - 2; k >= 0; k--) out[n++] = (char)(0x80 | ((c >> (6 * k)) & 0x3F));
    }
    out[n] = 0;
}

/* UTF-8 to UTF-16 into a fixed field of cap units (always terminated); bad bytes give U+FFFD. */
static void u2w(const char *s, uint16_t *out, size_t cap)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (c >= 0x80 && c < 0xC0) c = 0xFFFD;
        else if (more) c &= 0x3F >> more;
        for (; more > 0; more--) {
            if ((*p & 0xC0) != 0x80) { c = 0xFFFD; break; }
            c = (c << 6) | (*p++ & 0x3F);
        }
        if (n + (c >= 0x10000 ? 2 : 1) >= cap) break;
        if (c >= 0x10000) {
            c -= 0x10000;
            out[n++] = (uint16_t)(0xD800 + (c >> 10));
            c = 0xDC00 + (c & 0x3FF);
        }
        out[n++] = (uint16_t)c;
    }
    out[n] = 0;
}

/* Copies a UTF-16 string into a fixed field of cap units (always terminated). */
static void wcopy(uint16_t *out, const uint16_t *w, size_t cap)
{
    size_t n = 0;
    while (w && w[n] && n + 1 < cap) { out[n] = w[n]; n++; }
    out[n] = 0;
}

/* A PC path: UTF-8, with `\` taken as `/`. */
static void pc_path(const uint16_t *w, char *out)
{
    w2u(w, out, PATH_MAX);
    for (char *p = out; *p; p++)
        if (*p == '\\') *p = '/';
}

/* ---- lists below 2 GiB ---- */

#define LOW_HEADER 16

static void *low_alloc(size_t size)
{
    size_t total = size + LOW_HEADER;
    char *p = MAP_FAILED;
#if defined(__x86_64__)
    p = mmap(NULL, total, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
#else
    for (uintptr_t hint = 0x10000000; hint < 0x70000000 && p == MAP_FAILED; hint += 0x1000000) {
        p = mmap((void *)hint, total, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
        if (p != MAP_FAILED && (uintptr_t)p + total > 0x80000000u) {
            munmap(p, total);
            p = MAP_FAILED;
        }
    }
#endif
    if (p == MAP_FAILED) return NULL;
    *(size_t *)p = total;
    return p + LOW_HEADER;
}

static void low_free(void *list)
{
    if (!list) return;
    char *p = (char *)list - LOW_HEADER;
    munmap(p, *(size_t *)p);
}

/* ---- helpers ---- */

static int is_dir(const char *path)
{
    struct stat st;
    return stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

static int err_from_errno(int fallback)
{
    switch (errno) {
    case EACCES: case EPERM: return TSE_ACCESS_DENIED;
    case EROFS: return TSE_FILE_READONLY;
    case ENOSPC: case EDQUOT: return TSE_DISK_FULL;
    case EMFILE: case ENFILE: return TSE_TOO_MANY_OPEN_FILES;
    case ENOMEM: return TSE_OUT_OF_MEMORY;
    case ENOTEMPTY: return TSE_DIRECTORY_NOT_EMPTY;
    default: return fallback;
    }
}

static int cmp_names(const void *a, const void *b)
{
    const char *x = *(char *const *)a, *y = *(char *const *)b;
    int c = strcasecmp(x, y);
    return c ? c : strcmp(x, y);
}

static char lower(char c) { return c >= 'A' && c <= 'Z' ? (char)(c + 32) : c; }

/* DOS-style wildcard match without regard to (ASCII) case: `*` any run, `?` one (UTF-8)
 * character, and a final ".*" also matches no extension, so "*.*" matches every name. */
static int dos_match(const char *p, const char *s)
{
    for (; *p; p++, s++) {
        if (*p == '*') {
            while (p[1] == '*') p++;
            for (;; s++) {
                if (dos_match(p + 1, s)) return 1;
                if (!*s) return 0;
            }
        }
        if (!*s) return strcmp(p, ".*") == 0;
        if (*p == '?') {
            while ((s[1] & 0xC0) == 0x80) s++;
        } else if (lower(*p) != lower(*s)) {
            return 0;
        }
    }
    return !*s;
}

/* Sorted names in dir (not those beginning with '.'), matching pattern (if given), only
 * folders if dirs_only. Returns the count, or -1. Free with free_names. */
static int list_names(const char *dir, const char *pattern, int dirs_only, char ***names)
{
    DIR *d = opendir(dir);
    *names = NULL;
    if (!d) return -1;
    int n = 0, cap = 0;
    struct dirent *e;
    while ((e = readdir(d)) != NULL) {
        if (e->d_name[0] == '.') continue;
        if (pattern && !dos_match(pattern, e->d_name)) continue;
        if (dirs_only) {
            char path[PATH_MAX];
            snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
            if (!is_dir(path)) continue;
        }
        if (n == cap) {
            cap = cap ? cap * 2 : 16;
            char **grown = realloc(*names, cap * sizeof(char *));
            if (!grown) break;
            *names = grown;
        }
        if (((*names)[n] = strdup(e->d_name)) != NULL) n++;
    }
    closedir(d);
    if (n) qsort(*names, n, sizeof(char *), cmp_names);
    return n;
}

static void free_names(char **names, int n)
{
    for (int i = 0; i < n; i++) free(names[i]);
    free(names);
}

/* ---- device paths ---- */

/* Sets the pending-upgrade flag; answers whether connected. */
static int set_upgrade_pending(int pending)
{
    pthread_mutex_lock(&g_lock);
    int c = g_connected;
    g_upgrade_pending = pending && c;
    pthread_mutex_unlock(&g_lock);
    return c;
}

/* The connected device's folder (and name, if wanted). */
static int dev_root(char *root, char *name)
{
    char dev[NAME_MAX + 1];
    pthread_mutex_lock(&g_lock);
    int c = g_connected;
    memcpy(dev, g_device, sizeof dev);
    pthread_mutex_unlock(&g_lock);
    if (!c) return TSE_COMM_NOT_STARTED;
    const char *env = getenv("TSFILEIO_DEVICES");
    if (!env || !*env) return TSE_DEVICE_NOT_AVAILABLE;
    snprintf(root, PATH_MAX, "%s/%s", env, dev);
    if (!is_dir(root)) return TSE_DEVICE_NOT_AVAILABLE;
    if (name) strcpy(name, dev);
    return TSE_OK;
}

typedef struct {
    char host[PATH_MAX]; /* the Linux path */
    size_t rootlen;      /* length of the device folder's path at the start of host */
    char *name;          /* last part within host, or NULL for the device root */
} DevPath;

/* Maps a device path onto the connected device's folder. A hidden name (beginning with '.')
 * counts as missing: TSE_INVALID_DIRECTORY in a folder part, TSE_INVALID_FILE as the last part
 * (unless it holds a wildcard). */
static int dev_path(const uint16_t *w, DevPath *p)
{
    char rel[PATH_MAX];
    int e = dev_root(p->host, NULL);
    if (e) return e;
    w2u(w, rel, sizeof rel);
    p->rootlen = strlen(p->host);
    p->name = NULL;
    size_t len = p->rootlen;
    for (char *s = rel + strspn(rel, "\\/"); *s; s += strspn(s, "\\/")) {
        size_t n = strcspn(s, "\\/");
        int last = s[n + strspn(s + n, "\\/")] == 0;
        if (s[0] == '.' && !(last && strpbrk(s, "*?")))
            return last ? TSE_INVALID_FILE : TSE_INVALID_DIRECTORY;
        if (len + 1 + n >= PATH_MAX) return TSE_INVALID_FILE;
        p->host[len++] = '/';
        p->name = p->host + len;
        memcpy(p->name, s, n);
        len += n;
        p->host[len] = 0;
        s += n;
    }
    return TSE_OK;
}

/* Temporarily cuts host back to the parent folder (root stays as is). */
static void cut_parent(DevPath *p) { if (p->name) p->name[-1] = 0; }
static void uncut_parent(DevPath *p) { if (p->name) p->name[-1] = '/'; }

static int parent_exists(DevPath *p)
{
    cut_parent(p);
    int ok = is_dir(p->host);
    uncut_parent(p);
    return ok ? TSE_OK : TSE_INVALID_DIRECTORY;
}

/* An existing item: TSE_INVALID_DIRECTORY when its folder is missing, TSE_INVALID_FILE when it is. */
static int find(DevPath *p, struct stat *st)
{
    int e = parent_exists(p);
    return e ? e : stat(p->host, st) == 0 ? TSE_OK : TSE_INVALID_FILE;
}

static int lookup(const uint16_t *w, DevPath *p, struct stat *st)
{
    int e = dev_path(w, p);
    return e ? e : find(p, st);
}

/* A target to create: its folder must exist and it must not be the root. */
static int target(const uint16_t *w, DevPath *p)
{
    int e = dev_path(w, p);
    if (!e && !p->name) e = TSE_INVALID_OPERATION;
    if (!e) e = parent_exists(p);
    return e;
}

/* The display name of the folder that host names: its last part, or "\" for the root. */
static const char *folder_name(const DevPath *p)
{
    return strlen(p->host) <= p->rootlen ? "\\" : strrchr(p->host, '/') + 1;
}

static FILETIME to_filetime(struct timespec t)
{
    uint64_t v = ((uint64_t)(t.tv_sec + 11644473600LL)) * 10000000u + (uint64_t)t.tv_nsec / 100;
    return (FILETIME){ (uint32_t)v, (uint32_t)(v >> 32) };
}

static struct timespec from_filetime(FILETIME ft) /* zero: leave unchanged */
{
    uint64_t v = (uint64_t)ft.dwHighDateTime << 32 | ft.dwLowDateTime;
    struct timespec t = { (time_t)(v / 10000000u) - 11644473600LL, (long)(v % 10000000u) * 100 };
    if (v == 0) t.tv_nsec = UTIME_OMIT;
    return t;
}

static uint32_t attributes(const struct stat *st)
{
    return S_ISDIR(st->st_mode) ? FA_DIRECTORY : (st->st_mode & S_IWUSR) ? FA_NORMAL : FA_READONLY;
}

static void fill_find_data(WIN32_FIND_DATA *fd, const char *name, const struct stat *st)
{
    memset(fd, 0, sizeof *fd);
    fd->dwFileAttributes = attributes(st);
    struct timespec created = st->st_ctim.tv_sec < st->st_mtim.tv_sec ? st->st_ctim : st->st_mtim;
    fd->ftCreationTime = to_filetime(created);
    fd->ftLastAccessTime = to_filetime(st->st_atim);
    fd->ftLastWriteTime = to_filetime(st->st_mtim);
    uint64_t size = S_ISDIR(st->st_mode) ? 0 : (uint64_t)st->st_size;
    fd->nFileSizeHigh = (uint32_t)(size >> 32);
    fd->nFileSizeLow = (uint32_t)size;
    u2w(name, fd->cFileName, MAX_PATH);
}

/* ---- progress and transfers ---- */

static void report(int status, const uint16_t *src, const uint16_t *dst, int percent)
{
    if (status == TSS_NONE) return;
    pthread_mutex_lock(&g_lock);
    progress_cb cb = g_callback;
    void *arg = g_callback_arg;
    pthread_mutex_unlock(&g_lock);
    if (!cb) return;
    TSFILEIO_PROGRESS p = { .nStatus = status, .nProgress = percent };
    wcopy(p.awcDestination, dst, MAX_PATH + 1);
    wcopy(p.awcSource, src, MAX_PATH + 1);
    cb(arg, &p);
}

/* Copies the file from into to in chunks, reporting progress (unless status is TSS_NONE) and
 * stopping on cancel. A missing source gives TSE_INVALID_FILE, a read-only destination
 * TSE_ACCESS_DENIED (also for root), a failure to write write_error or a more exact code.
 * The partial file is removed on failure. */
static int transfer(const char *from, const char *to, int status,
                    const uint16_t *wsrc, const uint16_t *wdst, int write_error)
{
    struct stat in_st, out_st;
    FILE *in = fopen(from, "rb"), *out = NULL;
    if (!in) return TSE_INVALID_FILE;
    int e = TSE_OK;
    if (fstat(fileno(in), &in_st) != 0 || !S_ISREG(in_st.st_mode)) e = TSE_INVALID_FILE;
    else if (stat(to, &out_st) == 0 && out_st.st_dev == in_st.st_dev && out_st.st_ino == in_st.st_ino)
        e = TSE_INVALID_OPERATION; /* the same file */
    else if (stat(to, &out_st) == 0 && S_ISREG(out_st.st_mode) && !(out_st.st_mode & S_IWUSR))
        e = TSE_ACCESS_DENIED;
    else if (!(out = fopen(to, "wb")))
        e = err_from_errno(write_error);
    char *buf = e ? NULL : malloc(CHUNK);
    if (!e && !buf) e = TSE_OUT_OF_MEMORY;
    if (e) {
        if (out) { fclose(out); unlink(to); }
        fclose(in);
        return e;
    }

    g_cancel = 0;
    report(status, wsrc, wdst, 0);
    uint64_t total = (uint64_t)in_st.st_size, done = 0;
    int last = 0;
    size_t n;
    while (!e && (n = fread(buf, 1, CHUNK, in)) > 0) {
        if (fwrite(buf, 1, n, out) != n) { e = err_from_errno(write_error); break; }
        done += n;
        int percent = total && done < total ? (int)(done * 100 / total) : 100;
        if (percent != last && percent < 100) report(status, wsrc, wdst, last = percent);
        if (g_cancel) e = TSE_GENERAL_FAILURE;
    }
    if (!e && ferror(in)) e = TSE_IO_ERROR;
    if (fclose(out) != 0 && !e) e = err_from_errno(write_error);
    fclose(in);
    free(buf);
    if (e) unlink(to);
    else report(status, wsrc, wdst, 100);
    return e;
}

/* ---- setup and connection ---- */

API void TSFileIOSetSimulationMode(int32_t nSimulationMode) { g_simulation_mode = nSimulationMode; }

API void TSFileIOSetProgressCallback(void *userArg, progress_cb callback)
{
    pthread_mutex_lock(&g_lock);
    g_callback = callback;
    g_callback_arg = userArg;
    pthread_mutex_unlock(&g_lock);
}

static const char *const error_texts[TSE_COUNT] = {
    "The operation completed successfully.", "The device is not available.",
    "The client is not available.", "Communication with the device has not been started.",
    "Sending data to the device failed.", "Receiving data from the device failed.",
    "The device sent an invalid message.", "The file is invalid or does not exist.",
    "The directory is invalid or does not exist.", "Sending the file failed.",
    "Receiving the file failed.", "Getting the free disk space failed.",
    "Renaming the file failed.", "Creating the directory failed.",
    "Getting the serial number failed.", "The function is not supported.",
    "Finishing the upgrade failed.", "The operation is not valid.",
    "Access is denied.", "An input/output error occurred.",
    "There is not enough memory.", "The operation failed.",
    "The file already exists.", "Too many files are open.",
    "The disk is full.", "The file is read-only.",
    "The directory is not empty.",
};

API int TSFileIOGetErrorText(int32_t nError, char **hText)
{
    *hText = NULL;
    if (nError < 0 || nError >= TSE_COUNT) return TSE_INVALID_OPERATION;
    *hText = strdup(error_texts[nError]);
    return *hText ? TSE_OK : TSE_OUT_OF_MEMORY;
}

API void TSFileIOFreeErrorText(char *hText) { free(hText); }

static int device_names(char ***names)
{
    const char *env = getenv("TSFILEIO_DEVICES");
    int n = env && *env ? list_names(env, NULL, 1, names) : -1;
    if (n < 0) { *names = NULL; n = 0; }
    return n;
}

API int TSFileIOGetAvailableConnections(uint32_t *nNumEntries, void **hList)
{
    char **names;
    int n = device_names(&names);
    USB_CONNECTION_INFO *list = n ? low_alloc(n * sizeof *list) : NULL;
    for (int i = 0; list && i < n; i++) u2w(names[i], list[i].ConnectionName, MAX_PATH + 1);
    free_names(names, n);
    *hList = list;
    *nNumEntries = list ? (uint32_t)n : 0;
    return n && !list ? TSE_OUT_OF_MEMORY : TSE_OK;
}

API void TSFileIOFreeConnectionList(void *hList) { low_free(hList); }

API int TSFileIOSetPreferredConnection(const uint16_t *szConnection)
{
    char name[NAME_MAX + 1];
    w2u(szConnection, name, sizeof name);
    pthread_mutex_lock(&g_lock);
    strcpy(g_preferred, name);
    pthread_mutex_unlock(&g_lock);
    return TSE_OK;
}

/* Connects to the preferred device if it exists, else to the only one. */
API int TSFileIOStartComm(void)
{
    char **names;
    int n = device_names(&names);
    pthread_mutex_lock(&g_lock);
    const char *chosen = n == 1 ? names[0] : NULL;
    for (int i = 0; i < n; i++)
        if (g_preferred[0] && strcmp(names[i], g_preferred) == 0) chosen = names[i];
    if (chosen) snprintf(g_device, sizeof g_device, "%s", chosen);
    g_connected = chosen != NULL;
    g_upgrade_pending = 0;
    pthread_mutex_unlock(&g_lock);
    free_names(names, n);
    return chosen ? TSE_OK : TSE_DEVICE_NOT_AVAILABLE;
}

API void TSFileIOStopComm(int32_t bSendDisconnect)
{
    (void)bSendDisconnect;
    pthread_mutex_lock(&g_lock);
    g_connected = g_upgrade_pending = 0;
    pthread_mutex_unlock(&g_lock);
}

API int TSFileIOSendConnectCmd(void)
{
    char root[PATH_MAX];
    return dev_root(root, NULL) == TSE_COMM_NOT_STARTED ? TSE_COMM_NOT_STARTED : TSE_OK;
}

API int TSFileIOSendDisconnectCmd(void) { return TSFileIOSendConnectCmd(); }

API int TSFileIOIsConnected(int32_t *IsConnected)
{
    pthread_mutex_lock(&g_lock);
    *IsConnected = g_connected;
    pthread_mutex_unlock(&g_lock);
    return TSE_OK;
}

API void TSFileIOCancelCurrentOperation(void) { g_cancel = 1; }

/* ---- file transfer ---- */

/* Creates the missing folders above p's item. */
static int make_parents(DevPath *p)
{
    int e = TSE_OK;
    for (char *s = p->host + p->rootlen + 1; !e && (s = strchr(s, '/')) != NULL && s < p->name; s++) {
        *s = 0;
        if (mkdir(p->host, 0777) != 0 && errno != EEXIST) e = err_from_errno(TSE_CREATE_DIRECTORY_FAILED);
        else if (!is_dir(p->host)) e = TSE_INVALID_DIRECTORY;
        *s = '/';
    }
    return e;
}

API int TSFileIOSendFile(const uint16_t *szSourceFile, const uint16_t *szDestFile)
{
    DevPath p;
    char pc[PATH_MAX];
    struct stat st;
    int e = dev_path(szDestFile, &p);
    if (e) return e;
    if (!p.name) return TSE_INVALID_FILE;
    pc_path(szSourceFile, pc);
    if (stat(pc, &st) != 0 || !S_ISREG(st.st_mode)) return TSE_INVALID_FILE;
    if ((e = make_parents(&p)) != TSE_OK) return e;
    e = transfer(pc, p.host, TSS_SENDING_FILE, szSourceFile, szDestFile, TSE_SEND_FILE_FAILED);
    if (e == TSE_OK) set_upgrade_pending(1);
    return e;
}

API int TSFileIOReceiveFile(const uint16_t *szSourceFile, const uint16_t *szDestFile)
{
    DevPath p;
    char pc[PATH_MAX];
    struct stat st;
    int e = lookup(szSourceFile, &p, &st);
    if (e) return e;
    pc_path(szDestFile, pc);
    return transfer(p.host, pc, TSS_RECEIVING_FILE, szSourceFile, szDestFile, TSE_RECEIVE_FILE_FAILED);
}

API int TSFileIOCopyFile(const uint16_t *szSourceFile, const uint16_t *szDestFile, int32_t bOverwriteExisting)
{
    DevPath src, dst;
    struct stat st;
    int e = lookup(szSourceFile, &src, &st);
    if (e) return e;
    if (!S_ISREG(st.st_mode)) return TSE_INVALID_FILE;
    if ((e = dev_path(szDestFile, &dst)) != TSE_OK) return e;
    if (!dst.name) return TSE_INVALID_OPERATION;
    if ((e = make_parents(&dst)) != TSE_OK) return e;
    if (!bOverwriteExisting && lstat(dst.host, &st) == 0) return TSE_FILE_ALREADY_EXISTS;
    return transfer(src.host, dst.host, TSS_SENDING_FILE, szSourceFile, szDestFile, TSE_IO_ERROR);
}

/* ---- listing and file information ---- */

/* A path whose last part holds '*' or '?': entry 0 is the folder, then its matching items.
 * Otherwise: the item's parent folder, then the item. */
API int TSFileIOGetDirList(const uint16_t *szSourceDir, uint32_t *nNumEntries, void **hDirList)
{
    *nNumEntries = 0;
    *hDirList = NULL;
    DevPath p;
    struct stat st, dir_st;
    int e = dev_path(szSourceDir, &p);
    if (e) return e;
    int pattern = p.name && strpbrk(p.name, "*?");
    if (!pattern && (e = find(&p, &st)) != TSE_OK) return e;
    const char *item = p.name ? p.name : "\\";
    cut_parent(&p); /* p.host is now the folder; item stays readable behind it */
    if (stat(p.host, &dir_st) != 0 || !S_ISDIR(dir_st.st_mode)) return TSE_INVALID_DIRECTORY;
    char **names = NULL;
    int n = pattern ? list_names(p.host, item, 0, &names) : 1;
    if (n < 0) return TSE_INVALID_DIRECTORY;
    WIN32_FIND_DATA *list = low_alloc((n + 1) * sizeof *list);
    if (!list) { if (pattern) free_names(names, n); return TSE_OUT_OF_MEMORY; }
    fill_find_data(&list[0], folder_name(&p), &dir_st);
    uint32_t count = 1;
    if (!pattern) fill_find_data(&list[count++], item, &st);
    for (int i = 0; pattern && i < n; i++) {
        char path[PATH_MAX];
        snprintf(path, sizeof path, "%s/%s", p.host, names[i]);
        if (stat(path, &st) == 0) fill_find_data(&list[count++], names[i], &st);
    }
    if (pattern) free_names(names, n);
    *hDirList = list;
    *nNumEntries = count;
    return TSE_OK;
}

API void TSFileIOFreeDirList(void *hDirList) { low_free(hDirList); }

API int TSFileIOGetFileInfo(const uint16_t *szSourceDir, uint64_t *nSize, FILETIME *ModifiedTime, uint32_t *nAttributes)
{
    DevPath p;
    struct stat st;
    int e = lookup(szSourceDir, &p, &st);
    if (e) return e;
    if (nSize) *nSize = S_ISDIR(st.st_mode) ? 0 : (uint64_t)st.st_size;
    if (ModifiedTime) *ModifiedTime = to_filetime(st.st_mtim);
    if (nAttributes) *nAttributes = attributes(&st);
    return TSE_OK;
}

/* Sets the read-only bit (files only) and the last access and write times (zero: unchanged). */
API int TSFileIOSetFileInfo(const uint16_t *szFile, const WIN32_FIND_DATA *FindData)
{
    DevPath p;
    struct stat st;
    int e = lookup(szFile, &p, &st);
    if (e) return e;
    if (!S_ISDIR(st.st_mode)) {
        mode_t mode = st.st_mode & 07777;
        mode = (FindData->dwFileAttributes & FA_READONLY) ? (mode & ~0222) : (mode | S_IWUSR);
        if (chmod(p.host, mode) != 0) return err_from_errno(TSE_IO_ERROR);
    }
    struct timespec times[2] = { from_filetime(FindData->ftLastAccessTime),
                                 from_filetime(FindData->ftLastWriteTime) };
    if (utimensat(AT_FDCWD, p.host, times, 0) != 0) return err_from_errno(TSE_IO_ERROR);
    return TSE_OK;
}

/* ---- changing the device's files ---- */

API int TSFileIODeleteFile(const uint16_t *szFile)
{
    DevPath p;
    struct stat st;
    int e = lookup(szFile, &p, &st);
    if (e == TSE_INVALID_DIRECTORY) e = TSE_INVALID_FILE;
    if (e) return e;
    if (!p.name) return TSE_INVALID_OPERATION; /* the root */
    if (S_ISDIR(st.st_mode)) {
        if (rmdir(p.host) != 0)
            return errno == EEXIST ? TSE_DIRECTORY_NOT_EMPTY : err_from_errno(TSE_IO_ERROR);
    } else if (unlink(p.host) != 0) {
        return err_from_errno(TSE_IO_ERROR);
    }
    return TSE_OK;
}

API int TSFileIORenameFile(const uint16_t *szSourceFile, const uint16_t *szDestFile, int32_t bOverwriteExisting)
{
    DevPath src, dst;
    struct stat st;
    int e = lookup(szSourceFile, &src, &st);
    if (e) return e;
    if (!src.name) return TSE_INVALID_OPERATION;
    if ((e = target(szDestFile, &dst)) != TSE_OK) return e;
    if (strcmp(src.host, dst.host) == 0) return TSE_OK;
    if (!bOverwriteExisting && lstat(dst.host, &st) == 0) return TSE_FILE_ALREADY_EXISTS;
    if (rename(src.host, dst.host) != 0) return err_from_errno(TSE_RENAME_FILE_FAILED);
    return TSE_OK;
}

/* Creates one folder; its parent must exist. */
API int TSFileIOCreateDirectory(const uint16_t *path)
{
    DevPath p;
    struct stat st;
    int e = dev_path(path, &p);
    if (e) return e;
    if (!p.name) return TSE_FILE_ALREADY_EXISTS; /* the root */
    if ((e = parent_exists(&p)) != TSE_OK) return e;
    if (lstat(p.host, &st) == 0) return TSE_FILE_ALREADY_EXISTS;
    if (mkdir(p.host, 0777) != 0) return err_from_errno(TSE_CREATE_DIRECTORY_FAILED);
    return TSE_OK;
}

/* ---- device information and commands ---- */

API int TSFileIOGetDiskFreeSpace(uint64_t *nFreeRAMSpace, uint64_t *nFreeNVRAMSpace)
{
    char root[PATH_MAX];
    struct statvfs vfs;
    int e = dev_root(root, NULL);
    if (e) return e;
    if (statvfs(root, &vfs) != 0) return TSE_GET_DISK_SPACE_FAILED;
    uint64_t free_bytes = (uint64_t)vfs.f_bavail * vfs.f_frsize;
    if (nFreeRAMSpace) *nFreeRAMSpace = free_bytes;
    if (nFreeNVRAMSpace) *nFreeNVRAMSpace = free_bytes;
    return TSE_OK;
}

/* Opens one of the device's own files (in its root). */
static FILE *open_own(const char *root, const char *name, const char *mode)
{
    char path[PATH_MAX];
    snprintf(path, sizeof path, "%s/%s", root, name);
    return fopen(path, mode);
}

API int TSFileIOGetSerialNum(char **hSerialNum)
{
    char root[PATH_MAX], dev[NAME_MAX + 1], serial[256] = "";
    *hSerialNum = NULL;
    int e = dev_root(root, dev);
    if (e) return e;
    FILE *f = open_own(root, ".serial", "r");
    if (f && !fgets(serial, sizeof serial, f)) serial[0] = 0;
    if (f) fclose(f);
    serial[strcspn(serial, "\r\n")] = 0;
    *hSerialNum = strdup(serial[0] ? serial : dev);
    return *hSerialNum ? TSE_OK : TSE_OUT_OF_MEMORY;
}

API void TSFileIOFreeSerialNum(char *hSerialNum) { free(hSerialNum); }

/* The device's .versions file: one line "<component number> <version text>" each. */
API int TSFileIOGetVersions(uint32_t nMaxEntries, uint32_t *nNumEntries, void **ppVersionList)
{
    char root[PATH_MAX], line[512];
    *nNumEntries = 0;
    *ppVersionList = NULL;
    int e = dev_root(root, NULL);
    if (e) return e;
    FILE *f = open_own(root, ".versions", "r");
    if (!f || nMaxEntries == 0) { if (f) fclose(f); return TSE_OK; }
    TSFILEIO_VERSION_INFO *list = low_alloc(nMaxEntries * sizeof *list);
    if (!list) { fclose(f); return TSE_OUT_OF_MEMORY; }
    uint32_t n = 0;
    while (n < nMaxEntries && fgets(line, sizeof line, f)) {
        char *end;
        long component = strtol(line, &end, 10);
        if (end == line || component < 0 || component > INT32_MAX) continue;
        end += strspn(end, " \t");
        end[strcspn(end, "\r\n")] = 0;
        uint16_t version[VERSION_LENGTH + 1];
        u2w(end, version, VERSION_LENGTH + 1);
        list[n].Component = (int32_t)component;
        memcpy(list[n++].Version, version, sizeof version);
    }
    fclose(f);
    if (n == 0) { low_free(list); list = NULL; }
    *ppVersionList = list;
    *nNumEntries = n;
    return TSE_OK;
}

API void TSFileIOFreeVersions(void *pVersionList) { low_free(pVersionList); }

API int TSFileIOIsFinishUpgradeSupported(int32_t *IsSupported)
{
    *IsSupported = 1;
    return TSE_OK;
}

/* 1 once a file was sent in this connection, until FinishUpgrade, Restart or PowerDown. */
API int TSFileIOIsFinishUpgradeEnabled(int32_t *IsEnabled)
{
    pthread_mutex_lock(&g_lock);
    *IsEnabled = g_connected && g_upgrade_pending;
    pthread_mutex_unlock(&g_lock);
    return TSE_OK;
}

/* FinishUpgrade, Restart and PowerDown: the device "restarts"; the connection stays open. */
API int TSFileIOFinishUpgrade(void) { return set_upgrade_pending(0) ? TSE_OK : TSE_COMM_NOT_STARTED; }
API int TSFileIOPowerDown(void) { return TSFileIOFinishUpgrade(); }
API int TSFileIORestart(void) { return TSFileIOFinishUpgrade(); }

API int TSFileIODebugUpgrade(void)
{
    char root[PATH_MAX], dev[NAME_MAX + 1], date[64];
    int e = dev_root(root, dev);
    if (e) return e;
    time_t now = time(NULL);
    struct tm tm;
    strftime(date, sizeof date, "%Y-%m-%d %H:%M:%S", localtime_r(&now, &tm));
    FILE *f = open_own(root, "DebugUpgrade.txt", "w");
    if (!f) return err_from_errno(TSE_IO_ERROR);
    fprintf(f, "Debug upgrade capture (TSFileIO stand-in)\r\nDevice: %s\r\nDate: %s\r\n", dev, date);
    return fclose(f) == 0 ? TSE_OK : TSE_IO_ERROR;
}

static void put32(unsigned char *p, uint32_t v) { for (int i = 0; i < 4; i++) p[i] = (unsigned char)(v >> 8 * i); }

/* Writes a blank (white) 240x320 24-bit BMP. */
static int write_blank_bmp(const char *path)
{
    enum { W = 240, H = 320, ROW = W * 3 };
    unsigned char header[54] = { 'B', 'M' }, row[ROW];
    put32(header + 2, 54 + ROW * H); /* file size */
    put32(header + 10, 54);          /* offset of the pixels */
    put32(header + 14, 40);          /* BITMAPINFOHEADER: size, width, height, 1 plane, 24 bits */
    put32(header + 18, W);
    put32(header + 22, H);
    put32(header + 26, 1 | 24 << 16);
    memset(row, 0xFF, sizeof row);
    FILE *f = fopen(path, "wb");
    int ok = f && fwrite(header, sizeof header, 1, f) == 1;
    for (int y = 0; ok && y < H; y++) ok = fwrite(row, sizeof row, 1, f) == 1;
    if (f && fclose(f) != 0) ok = 0;
    if (!ok && f) unlink(path);
    return ok ? TSE_OK : TSE_RECEIVE_FILE_FAILED;
}

API int TSFileIOCaptureScreen(const uint16_t *szFile)
{
    char root[PATH_MAX], screen[PATH_MAX], pc[PATH_MAX];
    int e = dev_root(root, NULL);
    if (e) return e;
    pc_path(szFile, pc);
    snprintf(screen, sizeof screen, "%s/.screen.bmp", root);
    if (access(screen, R_OK) == 0)
        return transfer(screen, pc, TSS_NONE, NULL, NULL, TSE_RECEIVE_FILE_FAILED);
    return write_blank_bmp(pc);
}
