/*
 * Stand-in for the two INI calls that Tool imports from kernel32, a Windows DLL that this
 * machine lacks: GetPrivateProfileString and WritePrivateProfileString, built into
 * libkernel32.so so that Mono's DllImport("kernel32") finds it. A section "[name]" holds
 * "key=value" lines; as on Windows, '\' in a path is a separator.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>

#define LINE_SIZE 4096

static void to_unix_path(const char *path, char *out, size_t size)
{
    size_t i;
    for (i = 0; path[i] && i + 1 < size; i++)
        out[i] = path[i] == '\\' ? '/' : path[i];
    out[i] = '\0';
}

static char *trim(char *s)
{
    char *end;
    while (*s == ' ' || *s == '\t')
        s++;
    end = s + strlen(s);
    while (end > s && strchr(" \t\r\n", end[-1]))
        *--end = '\0';
    return s;
}

/* Returns 1 when line is a section heading, and sets *is_wanted when it names section. */
static int is_section(char *line, const char *section, int *is_wanted)
{
    char *s = trim(line), *end = strchr(s, ']');
    if (*s != '[' || end == NULL)
        return 0;
    *end = '\0';
    *is_wanted = strcasecmp(trim(s + 1), section) == 0;
    return 1;
}

/* Returns the value when line is "key=value" for the key, else NULL. */
static char *value_of(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (eq == NULL)
        return NULL;
    *eq = '\0';
    return strcasecmp(trim(line), key) == 0 ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    char file[LINE_SIZE], line[LINE_SIZE];
    const char *found = def ? def : "";
    char *value = NULL;
    int in_section = 0;
    FILE *f;

    to_unix_path(path, file, sizeof file);
    f = fopen(file, "r");
    while (f != NULL && value == NULL && fgets(line, sizeof line, f) != NULL)
    {
        if (!is_section(line, section, &in_section) && in_section)
            value = value_of(line, key);
    }
    if (f != NULL)
        fclose(f);
    if (size <= 0)
        return 0;
    strncpy(ret, value != NULL ? value : found, size - 1);
    ret[size - 1] = '\0';
    return (int)strlen(ret);
}

/* As on Windows, a null value removes the key. */
static void put(FILE *out, const char *key, const char *val)
{
    if (val != NULL)
        fprintf(out, "%s=%s\n", key, val);
}

/* The result is a Win32 BOOL, a 32-bit int. */
int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char file[LINE_SIZE], temp[LINE_SIZE + 4], line[LINE_SIZE], copy[LINE_SIZE];
    int in_section = 0, has_section = 0, written = 0;
    FILE *in, *out;

    to_unix_path(path, file, sizeof file);
    snprintf(temp, sizeof temp, "%s.tmp", file);
    in = fopen(file, "r");
    out = fopen(temp, "w");
    if (out == NULL)
    {
        if (in != NULL)
            fclose(in);
        return 0;
    }
    while (in != NULL && fgets(line, sizeof line, in) != NULL)
    {
        strcpy(copy, line);
        if (is_section(copy, section, &in_section))
        {
            /* Leaving the wanted section: its key was missing, so it goes at the section's end. */
            if (has_section && !written)
            {
                put(out, key, val);
                written = 1;
            }
            has_section |= in_section;
        }
        else if (in_section && !written && value_of(copy, key) != NULL)
        {
            put(out, key, val);
            written = 1;
            continue;
        }
        fputs(line, out);
        if (line[strlen(line) - 1] != '\n')
            fputc('\n', out);
    }
    if (!written && val != NULL)
    {
        if (!has_section)
            fprintf(out, "[%s]\n", section);
        put(out, key, val);
    }
    if (in != NULL)
        fclose(in);
    return fclose(out) == 0 && rename(temp, file) == 0;
}
