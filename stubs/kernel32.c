/*
 * Stand-in for GetTickCount from Windows' kernel32.dll, which FormConnect imports.
 * Under Mono on Linux the program's App.config maps kernel32.dll onto this library.
 * Returns the milliseconds since an arbitrary start, wrapping at 2^32 as the original does.
 */
#include <stdint.h>
#include <time.h>

uint32_t GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)((uint64_t)ts.tv_sec * 1000u + (uint64_t)ts.tv_nsec / 1000000u);
}
