/* Stand-in for Windows CE's coredll.dll SetLocalTime: the panel's clock is set there, while this
   machine's clock is left alone. The time asked is logged to stderr. Built as libcoredll.so. */
#include <stdio.h>

typedef struct { short y, mo, dow, d, h, mi, s, ms; } SYSTEMTIME;

int SetLocalTime(const SYSTEMTIME *st)
{
    fprintf(stderr, "SetLocalTime %04d-%02d-%02d %02d:%02d:%02d\n", st->y, st->mo, st->d, st->h, st->mi, st->s);
    return 1;
}
