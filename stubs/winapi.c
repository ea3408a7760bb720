/*
 * Stand-in for the Windows DLLs that Util imports: kernel32's GetPrivateProfileString and
 * WritePrivateProfileString, and winmm's PlaySound. Built as libwinapi.so; App.config maps
 * "kernel32" and "winmm.DLL" to it under Mono. The INI functions work on the real file.
 * There is no sound device here, so PlaySound only checks that it was given a WAVE file.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* Util joins the program folder and "\Tida.ini": take '\' as '/'. */
static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static char *read_file(const char *path)
{
    char *unix_name = unix_path(path);
    FILE *f = fopen(unix_name, "rb");
    free(unix_name);
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    n = (long)fread(text, 1, n, f);
    text[n] = '\0';
    fclose(f);
    return text;
}

/* Copies [start, end) without the white space around it. */
static void trimmed(const char *start, const char *end, char *out, size_t size)
{
    while (start < end && isspace((unsigned char)*start))
        start++;
    while (end > start && isspace((unsigned char)end[-1]))
        end--;
    size_t n = (size_t)(end - start) < size - 1 ? (size_t)(end - start) : size - 1;
    memmove(out, start, n);
    out[n] = '\0';
}

/*
 * Walks the lines of text. Returns where the key's line starts and sets *line_end, or NULL;
 * *section_end is where a new key of the section goes (NULL when the section is missing).
 */
static const char *find_key(const char *text, const char *section, const char *key,
                            const char **line_end, const char **section_end)
{
    char name[512];
    int in_section = 0;
    *section_end = NULL;
    for (const char *line = text; *line; )
    {
        const char *end = strchr(line, '\n');
        const char *next = end ? end + 1 : line + strlen(line);
        if (!end)
            end = next;
        trimmed(line, end, name, sizeof name);
        if (name[0] == '[')
        {
            char *close = strchr(name, ']');
            if (close)
                *close = '\0';
            trimmed(name + 1, name + strlen(name), name, sizeof name);
            in_section = strcasecmp(name, section) == 0;
            if (in_section)
                *section_end = next;
        }
        else if (in_section)
        {
            const char *eq = memchr(line, '=', end - line);
            if (eq)
            {
                trimmed(line, eq, name, sizeof name);
                if (strcasecmp(name, key) == 0)
                {
                    *line_end = next;
                    return line;
                }
            }
            if (name[0])
                *section_end = next;
        }
        line = next;
    }
    return NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *result, int size, const char *path)
{
    if (size <= 0)
        return 0;
    const char *value = def ? def : "";
    const char *value_end = value + strlen(value);
    const char *line_end, *section_end;
    char *text = read_file(path);
    const char *line = text ? find_key(text, section, key, &line_end, &section_end) : NULL;
    if (line)
    {
        value = strchr(line, '=') + 1;
        value_end = line_end;
    }
    trimmed(value, value_end, result, (size_t)size);
    free(text);
    return (int)strlen(result);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *path)
{
    char *text = read_file(path);
    if (!text)
        text = strdup("");
    const char *line_end, *section_end;
    const char *line = find_key(text, section, key, &line_end, &section_end);
    const char *head_end, *tail;
    char entry[1024];
    if (line)
    {
        head_end = line;
        tail = line_end;
        snprintf(entry, sizeof entry, "%s=%s\n", key, value);
    }
    else if (section_end)
    {
        head_end = tail = section_end;
        snprintf(entry, sizeof entry, "%s%s=%s\n",
                 section_end > text && section_end[-1] != '\n' ? "\n" : "", key, value);
    }
    else
    {
        head_end = tail = text + strlen(text);
        snprintf(entry, sizeof entry, "%s[%s]\n%s=%s\n",
                 head_end > text && head_end[-1] != '\n' ? "\n" : "", section, key, value);
    }
    char *unix_name = unix_path(path);
    FILE *f = fopen(unix_name, "wb");
    free(unix_name);
    if (!f)
    {
        free(text);
        return 0;
    }
    fwrite(text, 1, head_end - text, f);
    fputs(entry, f);
    fputs(tail, f);
    fclose(f);
    free(text);
    return 1;
}

int PlaySound(const unsigned char *sound, void *module, int flags)
{
    (void)module;
    (void)flags;
    if (!sound || memcmp(sound, "RIFF", 4) != 0 || memcmp(sound + 8, "WAVE", 4) != 0)
        return 0;
    unsigned long size = sound[4] | sound[5] << 8 | sound[6] << 16 | (unsigned long)sound[7] << 24;
    fprintf(stderr, "PlaySound: %lu bytes\n", size + 8);
    return 1;
}
