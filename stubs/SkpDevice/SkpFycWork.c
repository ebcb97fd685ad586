/* Stand-in for the tax device library SkpFycWork.dll (OperateDisk) and setupapi.dll's disk list: both ask the SkpDevice program on 127.0.0.1:$SKPDEVICE_PORT. */
#include <arpa/inet.h>
#include <malloc.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

static const char *NoDevice = "<?xml version=\"1.0\" encoding=\"gbk\"?><business comment=\"\" id=\"\"><body yylxdm=\"1\"><output>"
    "<returncode>10007</returncode><returnmsg>未检测到税控盘</returnmsg></output></body></business>";
static char name[256];

/* Sends req, half-closes, reads the whole reply (malloc'd, NUL-ended); NULL when the program is not running. */
static char *ask(const char *req)
{
    const char *p = getenv("SKPDEVICE_PORT");
    struct sockaddr_in a = {0};
    a.sin_family = AF_INET;
    a.sin_port = htons(p ? atoi(p) : 17931);
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    int s = socket(AF_INET, SOCK_STREAM, 0);
    if (s < 0 || connect(s, (struct sockaddr *)&a, sizeof a) < 0) { if (s >= 0) close(s); return NULL; }
    for (size_t n = strlen(req), w; n > 0; req += w, n -= w)
        if ((ssize_t)(w = send(s, req, n, MSG_NOSIGNAL)) <= 0) { close(s); return NULL; }
    shutdown(s, SHUT_WR);
    size_t len = 0, cap = 4096;
    char *r = malloc(cap);
    for (ssize_t got; (got = read(s, r + len, cap - len - 1)) > 0;)
        if ((len += got) + 1 == cap) r = realloc(r, cap *= 2);
    close(s);
    r[len] = 0;
    return r;
}

/* Mono marshals LPStr as UTF-8, so both texts pass as UTF-8; out is Mono's malloc'd buffer of the StringBuilder's capacity and the reply is cut to fit it. */
void OperateDisk(const char *in, char *out)
{
    char *r = ask(in);
    size_t n = strlen(r ? r : NoDevice), max = malloc_usable_size(out);
    if (n >= max) n = max - 1;
    memcpy(out, r ? r : NoDevice, n);
    out[n] = 0;
    free(r);
}

void *SetupDiGetClassDevs(void *guid, void *enumerator, void *hwnd, int flags)
{
    char *r = ask("SetupDiGetClassDevs");
    strncpy(name, r ? r : "", sizeof name - 1);
    free(r);
    return name;
}

int SetupDiEnumDeviceInfo(void *set, int index, void *data)
{
    return index == 0 && name[0];
}

/* The friendly name as UTF-16LE (ASCII names only). */
int SetupDiGetDeviceRegistryProperty(void *set, void *data, int property, int *type, unsigned char *buf, int size, int *required)
{
    int n = strlen(name);
    *type = 1;
    *required = (n + 1) * 2;
    if (size < *required) return 0;
    for (int i = 0; i <= n; i++) { buf[2 * i] = name[i]; buf[2 * i + 1] = 0; }
    return 1;
}

int SetupDiDestroyDeviceInfoList(void *set)
{
    return 1;
}
