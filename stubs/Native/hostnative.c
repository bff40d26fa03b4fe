/* Stand-in of the host program's native API that the parts call through DllImport("hostnative"): memory and the
   command-state queries; and of the Windows API functions that they import from user32.dll, which Mono lacks
   (user32.dll.config maps them here). The queries call back into the host stand-in (HostStandIn.MonitorService)
   through the function pointers it registers at start. */
#include <stdlib.h>
#include <sys/mman.h>

typedef int (*query)(int);
static query commandActive, nestedDepth, activeCommandFlags, lastNotifiedSSLength, keyState, doubleClickTime;

void hostnative_register(query active, query depth, query flags, query ssLength, query keys, query doubleClick)
{
    commandActive = active;
    nestedDepth = depth;
    activeCommandFlags = flags;
    lastNotifiedSSLength = ssLength;
    keyState = keys;
    doubleClickTime = doubleClick;
}

void *new(unsigned int size) { return malloc(size); }
void delete(void *p) { free(p); }

/* Memory below 2 GB, for the lists of the input state that hold 32-bit addresses (the keywords used in a selection). */
void *hostnative_low(unsigned int size)
{
    for (unsigned long at = 0x10000000; at < 0x80000000; at += 0x10000000)
    {
        char *p = mmap((void *)at, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
        if (p != MAP_FAILED && (unsigned long)p + size <= 0x80000000) return p;
        if (p != MAP_FAILED) munmap(p, size);
    }
    return 0;
}

unsigned int acedCommandActive(void) { return (unsigned int)commandActive(0); }
int acedGetCommandNestedDepth(void) { return nestedDepth(0); }
unsigned int acedGetActiveCommandFlags(int command) { return (unsigned int)activeCommandFlags(command); }
int acedGetLastNotifiedSSLength(void) { return lastNotifiedSSLength(0); }

short GetKeyState(int virtualKey) { return (short)keyState(virtualKey); }
unsigned int GetDoubleClickTime(void) { return (unsigned int)doubleClickTime(0); }
