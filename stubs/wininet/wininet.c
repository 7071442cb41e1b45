/* Stand-in for Windows' wininet.dll, which Linux lacks: InternetGetConnectedState (as
   InternetManager.CheckConnection calls it) reports whether this machine has a network
   interface other than loopback that is up, with the LAN flag in *flags. */
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *i;
    int connected = 0;
    (void)reserved;
    if (getifaddrs(&list) == 0) {
        for (i = list; i != 0; i = i->ifa_next)
            if (i->ifa_addr != 0 && (i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
                connected = 1;
        freeifaddrs(list);
    }
    *flags = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
