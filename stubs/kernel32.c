/*
 * Stand-in for Windows' kernel32 INI functions, for systems that are not Windows.
 * Data.cs calls GetPrivateProfileString and WritePrivateProfileString through
 * [DllImport("kernel32")]; Mono loads this file, built as libkernel32.so, from the
 * folder of the program's exe. Only these two calls, with the callers' strings (UTF-8).
 * Section and key names are compared without case; lines are "key=value".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* The whole file, NUL-terminated; NULL when it can't be read. */
static char *read_file(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(*len + 1);
    *len = (long)fread(buf, 1, *len, f);
    buf[*len] = 0;
    fclose(f);
    return buf;
}

/* Trims blanks (and the \r of \r\n) from both ends of [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same_name(const char *s, const char *e, const char *name)
{
    trim(&s, &e);
    return (size_t)(e - s) == strlen(name) && strncasecmp(s, name, e - s) == 0;
}

/*
 * Finds the key in the first section of that name: value_at and value_end get its value,
 * section_end the end of the section's last non-blank line (-1 when the section is missing).
 * Returns 1 when the key is there.
 */
static int find_key(const char *buf, const char *app, const char *key,
                    const char **value_at, const char **value_end, long *section_end)
{
    const char *p = buf;
    int in_section = 0;
    *section_end = -1;
    while (*p) {
        const char *eol = strchr(p, '\n'), *s = p, *e;
        if (!eol) eol = p + strlen(p);
        e = eol;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *close = memchr(s, ']', e - s);
            if (in_section) break;
            in_section = close && same_name(s + 1, close, app);
            if (in_section) *section_end = e - buf;
        } else if (in_section && s < e) {
            const char *eq = memchr(s, '=', e - s);
            *section_end = e - buf;
            if (eq && same_name(s, eq, key)) {
                *value_at = eq + 1;
                *value_end = e;
                trim(value_at, value_end);
                return 1;
            }
        }
        p = *eol ? eol + 1 : eol;
    }
    return 0;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
                            char *out, int size, const char *file)
{
    long len = 0, section_end;
    const char *value = def ? def : "", *value_end = value + strlen(value);
    char *buf = read_file(file, &len);
    size_t n;
    if (buf) find_key(buf, app, key, &value, &value_end, &section_end);
    if (size <= 0) { free(buf); return 0; }
    n = value_end - value;
    if (n > (size_t)size - 1) n = size - 1;
    memcpy(out, value, n);
    out[n] = 0;
    free(buf);
    return (int)n;
}

long WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    long len = 0, section_end;
    const char *value_at, *value_end;
    char *buf = read_file(file, &len);
    FILE *f;
    if (!buf) buf = calloc(1, 1);
    if (!value) value = "";
    f = fopen(file, "wb");
    if (!f) { free(buf); return 0; }
    if (find_key(buf, app, key, &value_at, &value_end, &section_end)) {
        /* replaces the value in place */
        fwrite(buf, 1, value_at - buf, f);
        fputs(value, f);
        fputs(value_end, f);
    } else if (section_end >= 0) {
        /* adds the key after the section's last line */
        fwrite(buf, 1, section_end, f);
        fprintf(f, "\r\n%s=%s", key, value);
        fputs(buf + section_end, f);
    } else {
        /* adds the section at the end of the file */
        fputs(buf, f);
        if (len > 0 && buf[len - 1] != '\n') fputs("\r\n", f);
        fprintf(f, "[%s]\r\n%s=%s\r\n", app, key, value);
    }
    fclose(f);
    free(buf);
    return 1;
}
