/* Stand-in for Windows' WinSpool.drv: only SetDefaultPrinter, handed on to CUPS (libcups). */
#include <cups/cups.h>

/* Makes the named printer the only default; returns 0 (FALSE) and changes nothing when there is none of that name. */
int SetDefaultPrinter(const char *name)
{
    cups_dest_t *dests;
    int count = cupsGetDests(&dests);
    cups_dest_t *dest = name == NULL ? NULL : cupsGetDest(name, NULL, count, dests);
    int done = 0;
    if (dest != NULL)
    {
        for (int i = 0; i < count; i++)
            dests[i].is_default = &dests[i] == dest;
        done = cupsSetDests2(CUPS_HTTP_DEFAULT, count, dests) == 0;
    }
    cupsFreeDests(count, dests);
    return done;
}
