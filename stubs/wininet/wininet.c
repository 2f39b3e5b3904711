/*
 * Stand-in for Windows' wininet.dll on Linux, for Mono: only InternetGetConnectedState, which
 * ChatClient1 calls before it reconnects. It reports a connection when any network interface,
 * loopback included (the stand-in server listens there), is up and running.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *item;
    int connected = 0;
    (void)reserved;
    if (getifaddrs(&list) != 0)
        return 0;
    for (item = list; item != NULL; item = item->ifa_next)
        if ((item->ifa_flags & IFF_UP) && (item->ifa_flags & IFF_RUNNING))
            connected = 1;
    freeifaddrs(list);
    if (flags != NULL)
        *flags = connected ? 0x40 : 0; /* INTERNET_CONNECTION_CONFIGURED */
    return connected;
}
