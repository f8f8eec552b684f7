/* Stand-in for the patrol reader behind plcommpro.dll and RadioLib.dll: its folder, files and
   parameters. Parameters are "Key=Value" lines in options.txt, written with defaults at first use. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>
#include "store.h"

static const char defaults[] =
    "~SerialNumber=1234567890\r\n~IsOnlyRFMachine=0\r\nMainver=Ver 1.0.0\r\n~MaxUserCount=30\r\n"
    "~MaxFingerCount=30\r\n~MaxRouteLogCount=10\r\nDeviceID=1\r\nCurrVSType=2\r\nCouteVerify=1\r\n"
    "IdleMinute=30\r\nDtFmt=0\r\n";

void sb_printf(sbuf *b, const char *fmt, ...)
{
    va_list ap;
    int n;
    va_start(ap, fmt);
    n = vsnprintf(NULL, 0, fmt, ap);
    va_end(ap);
    if (b->len + n + 1 > b->cap)
        b->s = realloc(b->s, b->cap = (b->len + n + 1) * 2);
    va_start(ap, fmt);
    vsnprintf(b->s + b->len, n + 1, fmt, ap);
    va_end(ap);
    b->len += n;
}

/* Cuts s in place at each sep, at most max pieces, each without a trailing '\r'. */
int split(char *s, char sep, char **out, int max)
{
    int n = 0;
    char *end;
    while (n < max) {
        out[n++] = s;
        end = strchr(s, sep);
        if (end && n < max)
            *end = 0;
        if (*s && s[strlen(s) - 1] == '\r')
            s[strlen(s) - 1] = 0;
        if (!end || n == max)
            break;
        s = end + 1;
    }
    return n;
}

static char *path_of(const char *name, char *path)
{
    const char *dir = getenv("PATROL_DEVICE_DIR");
    Dl_info info;
    char *slash;
    if (dir && *dir)
        snprintf(path, PATH_MAX, "%s", dir);
    else {
        dladdr((void *)path_of, &info);
        snprintf(path, PATH_MAX, "%s", info.dli_fname);
        slash = strrchr(path, '/');
        strcpy(slash ? slash + 1 : path, "Device");
    }
    mkdir(path, 0777);
    snprintf(path + strlen(path), PATH_MAX - strlen(path), "/%s", name);
    return path;
}

int dev_ready(void)
{
    char path[PATH_MAX];
    return access(path_of("", path), W_OK) == 0;
}

char *read_file(const char *name)
{
    char path[PATH_MAX], *s;
    FILE *f = fopen(path_of(name, path), "rb");
    long n;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    rewind(f);
    s = malloc(n + 1);
    s[fread(s, 1, n, f)] = 0;
    fclose(f);
    return s;
}

int write_file(const char *name, const char *data, int size)
{
    char path[PATH_MAX];
    FILE *f = fopen(path_of(name, path), "wb");
    int ok;
    if (!f)
        return 0;
    ok = fwrite(data, 1, size, f) == (size_t)size;
    return fclose(f) == 0 && ok;
}

int remove_file(const char *name)
{
    char path[PATH_MAX];
    return remove(path_of(name, path)) == 0;
}

static char *read_params(void)
{
    char *text = read_file("options.txt");
    if (!text) {
        write_file("options.txt", defaults, sizeof defaults - 1);
        text = strdup(defaults);
    }
    return text;
}

static int is_key(const char *line, const char *key)
{
    size_t n = strlen(key);
    return !strncmp(line, key, n) && line[n] == '=';
}

/* Copies the value of key into value; 0 when the reader has no such parameter. */
int get_param(const char *key, char *value, int size)
{
    char *text = read_params(), *line, *save;
    int found = 0;
    for (line = strtok_r(text, "\r\n", &save); line && !found; line = strtok_r(NULL, "\r\n", &save))
        if ((found = is_key(line, key)))
            snprintf(value, size, "%s", line + strlen(key) + 1);
    free(text);
    return found;
}

int set_param(const char *key, const char *value)
{
    char *text = read_params(), *line, *save;
    sbuf b = {0};
    int done = 0, ok;
    for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save))
        if (is_key(line, key) && !done++)
            sb_printf(&b, "%s=%s\r\n", key, value);
        else
            sb_printf(&b, "%s\r\n", line);
    if (!done)
        sb_printf(&b, "%s=%s\r\n", key, value);
    ok = write_file("options.txt", b.s, b.len);
    free(text);
    free(b.s);
    return ok;
}
