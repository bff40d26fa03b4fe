/* Stand-in of the host program's native API that the parts call through DllImport("hostnative"): memory and the
   command-state queries. The queries call back into the host stand-in (HostStandIn.MonitorService) through the
   function pointers it registers at start. */
#include <stdlib.h>

typedef int (*query)(int);
static query commandActive, nestedDepth, activeCommandFlags, lastNotifiedSSLength;

void hostnative_register(query active, query depth, query flags, query ssLength)
{
    commandActive = active;
    nestedDepth = depth;
    activeCommandFlags = flags;
    lastNotifiedSSLength = ssLength;
}

void *new(unsigned int size) { return malloc(size); }
void delete(void *p) { free(p); }

unsigned int acedCommandActive(void) { return (unsigned int)commandActive(0); }
int acedGetCommandNestedDepth(void) { return nestedDepth(0); }
unsigned int acedGetActiveCommandFlags(int command) { return (unsigned int)activeCommandFlags(command); }
int acedGetLastNotifiedSSLength(void) { return lastNotifiedSSLength(0); }
