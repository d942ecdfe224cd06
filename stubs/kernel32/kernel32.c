/* Stand-in for the two file calls of the Windows kernel32.dll that the rendition engine (031)
 * makes: CopyFile and DeleteFile with UTF-16 paths. Mono loads this library in place of
 * kernel32.dll (and Kernel32.dll). The long-path prefixes \\?\ and \\?\UNC\ are taken off and, as on
 * Windows, a backslash separates folders (MONO_IOMAP=all gives managed code the same paths); on a
 * failure errno is left for Marshal.GetLastWin32Error. */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static char *to_path(const uint16_t *s)
{
    size_t n = 0, i = 0, o = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1);
    while (i < n) {
        uint32_t c = s[i++];
        if (c >= 0xD800 && c < 0xDC00 && i < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[i++] - 0xDC00);
        if (c < 0x80) out[o++] = c;
        else if (c < 0x800) { out[o++] = 0xC0 | c >> 6; out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[o++] = 0xE0 | c >> 12; out[o++] = 0x80 | (c >> 6 & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xF0 | c >> 18; out[o++] = 0x80 | (c >> 12 & 0x3F); out[o++] = 0x80 | (c >> 6 & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
    if (strncmp(out, "\\\\?\\UNC\\", 8) == 0) memmove(out + 2, out + 8, o - 7);
    else if (strncmp(out, "\\\\?\\", 4) == 0) memmove(out, out + 4, o - 3);
    for (i = 0; out[i]; i++)
        if (out[i] == '\\') out[i] = '/';
    return out;
}

int CopyFile(const uint16_t *existing, const uint16_t *target, int failIfExists)
{
    char *from = to_path(existing), *to = to_path(target), buf[65536];
    int ok = 0, in = open(from, O_RDONLY), out = -1;
    ssize_t r;
    if (in >= 0) out = open(to, O_WRONLY | O_CREAT | O_TRUNC | (failIfExists ? O_EXCL : 0), 0644);
    if (out >= 0) {
        ok = 1;
        while ((r = read(in, buf, sizeof buf)) > 0)
            if (write(out, buf, r) != r) { ok = 0; break; }
        if (r < 0) ok = 0;
        int e = errno;
        close(out);
        errno = e;
    }
    if (in >= 0) { int e = errno; close(in); errno = e; }
    free(from);
    free(to);
    return ok;
}

int DeleteFile(const uint16_t *name)
{
    char *path = to_path(name);
    int ok = unlink(path) == 0;
    free(path);
    return ok;
}
