/*
 * Stand-in for the native UDP search library USearch.dll that src/lib/UdpHelper.cs calls.
 * Built as libUSearch.so, where Mono finds [DllImport("USearch.dll")].
 *
 * The search never leaves this machine: whatever address the caller names, the command goes
 * to 127.0.0.1, or to the loopback address in the environment variable USEARCH_TARGET.
 * Each module answers with one datagram of "key=value" lines (name, alias, ip, mask, gateway,
 * mac, dhcp), which stubs/wise-device sends.
 */
#include <arpa/inet.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

#define MAX_MODULES 64

typedef struct {
    char name[64], alias[64], ip[32], mask[32], gate[32], mac[32];
    int dhcp;
} module_t;

static int sock = -1;
static unsigned long long search_ms = 3000;
static module_t modules[MAX_MODULES];
static int module_count;
static volatile int state = 1;      /* 0 while searching, 1 once the search time is over */
static volatile int stop_requested;
static int search_port;
static pthread_t collector;
static int collector_running;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void field(const char *msg, const char *key, char *out, size_t size)
{
    size_t klen = strlen(key);
    const char *line = msg;
    out[0] = '\0';
    while (line && *line) {
        if (strncmp(line, key, klen) == 0 && line[klen] == '=') {
            const char *v = line + klen + 1;
            size_t n = strcspn(v, "\n");
            if (n >= size)
                n = size - 1;
            memcpy(out, v, n);
            out[n] = '\0';
            return;
        }
        line = strchr(line, '\n');
        if (line)
            line++;
    }
}

static long long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

static void *collect(void *arg)
{
    long long end = now_ms() + (long long)search_ms;
    char buf[1024], dhcp[8];
    (void)arg;
    while (!stop_requested && now_ms() < end) {
        ssize_t n = recv(sock, buf, sizeof buf - 1, 0);
        if (n <= 0)
            continue;   /* receive timeout: look at the clock again */
        buf[n] = '\0';
        pthread_mutex_lock(&lock);
        if (module_count < MAX_MODULES) {
            module_t *m = &modules[module_count];
            field(buf, "name", m->name, sizeof m->name);
            field(buf, "alias", m->alias, sizeof m->alias);
            field(buf, "ip", m->ip, sizeof m->ip);
            field(buf, "mask", m->mask, sizeof m->mask);
            field(buf, "gateway", m->gate, sizeof m->gate);
            field(buf, "mac", m->mac, sizeof m->mac);
            field(buf, "dhcp", dhcp, sizeof dhcp);
            m->dhcp = atoi(dhcp);
            if (m->ip[0])
                module_count++;
        }
        pthread_mutex_unlock(&lock);
    }
    state = 1;
    return NULL;
}

/* Sends a command to the search port of the loopback target; -1 when it cannot. */
static int send_command(const char *command)
{
    struct sockaddr_in to;
    const char *target = getenv("USEARCH_TARGET");
    memset(&to, 0, sizeof to);
    to.sin_family = AF_INET;
    to.sin_port = htons(search_port);
    if (!target || !*target)
        target = "127.0.0.1";
    if (inet_pton(AF_INET, target, &to.sin_addr) != 1 || (ntohl(to.sin_addr.s_addr) >> 24) != 127)
        return -1;
    return sendto(sock, command, strlen(command), 0, (struct sockaddr *)&to, sizeof to) < 0 ? -1 : 0;
}

int USearch_Init(int iListenPort)
{
    struct sockaddr_in me;
    struct timeval tv = { 0, 100000 };
    int on = 1;
    if (sock >= 0)
        return 0;
    sock = socket(AF_INET, SOCK_DGRAM, 0);
    if (sock < 0)
        return -1;
    setsockopt(sock, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    setsockopt(sock, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    memset(&me, 0, sizeof me);
    me.sin_family = AF_INET;
    me.sin_port = htons(iListenPort);
    me.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(sock, (struct sockaddr *)&me, sizeof me) < 0) {
        close(sock);
        sock = -1;
        return -1;
    }
    return 0;
}

int USearch_SetOptions(unsigned long long searchtimeout, int findNumber)
{
    (void)findNumber;
    search_ms = searchtimeout;
    return 0;
}

int USearch_BroadcastStop(void)
{
    if (collector_running) {
        stop_requested = 1;
        pthread_join(collector, NULL);
        collector_running = 0;
    }
    state = 1;
    return 0;
}

int USearch_BroadcastStart(const char *sBroadcastIP, int iSearchPort, const char *sCommand)
{
    (void)sBroadcastIP;   /* never broadcast: see send_command */
    if (sock < 0)
        return -1;
    USearch_BroadcastStop();
    pthread_mutex_lock(&lock);
    module_count = 0;
    pthread_mutex_unlock(&lock);
    search_port = iSearchPort;
    if (send_command(sCommand) < 0)
        return -1;
    state = 0;
    stop_requested = 0;
    if (pthread_create(&collector, NULL, collect, NULL) != 0) {
        state = 1;
        return -1;
    }
    collector_running = 1;
    return 0;
}

int USearch_GetCount(void)
{
    int n;
    pthread_mutex_lock(&lock);
    n = module_count;
    pthread_mutex_unlock(&lock);
    return n;
}

static void copy_out(char *out, const char *value, size_t size)
{
    size_t n = strlen(value);
    if (n >= size)
        n = size - 1;
    memcpy(out, value, n);
    out[n] = '\0';
}

/* NodeIndex counts from 1. The sizes are the capacities UdpHelper gives its buffers. */
int USearch_GetModuleInfo(int NodeIndex, char *sName, char *sAlias, char *sIP, char *sMask, char *sGate, char *sMac, int *iDhcp)
{
    module_t m;
    pthread_mutex_lock(&lock);
    if (NodeIndex < 1 || NodeIndex > module_count) {
        pthread_mutex_unlock(&lock);
        return -1;
    }
    m = modules[NodeIndex - 1];
    pthread_mutex_unlock(&lock);
    copy_out(sName, m.name, 31);
    copy_out(sAlias, m.alias, 41);
    copy_out(sIP, m.ip, 21);
    copy_out(sMask, m.mask, 21);
    copy_out(sGate, m.gate, 21);
    copy_out(sMac, m.mac, 21);
    *iDhcp = m.dhcp;
    return 0;
}

/* Asks the module found at NodeIndex (by its MAC) to take the given network settings and alias. */
int USearch_ConfigModule(int NodeIndex, const char *sIP, const char *sMask, const char *sGate, const char *sMac, int iDhcp, const char *sAlias)
{
    char command[512];
    if (sock < 0 || NodeIndex < 1 || NodeIndex > USearch_GetCount())
        return -1;
    snprintf(command, sizeof command, "config\nmac=%s\nip=%s\nmask=%s\ngateway=%s\ndhcp=%d\nalias=%s\n",
             sMac, sIP, sMask, sGate, iDhcp, sAlias);
    return send_command(command);
}

int USearch_GetState(void)
{
    return state;
}

void USearch_Close(void)
{
    USearch_BroadcastStop();
    if (sock >= 0) {
        close(sock);
        sock = -1;
    }
}
