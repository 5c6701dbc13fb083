/*
 * Stand-in for a serial port's modem-control lines, loaded with LD_PRELOAD.
 * Mono's SerialPort sets RTS and DTR when it opens a port; a pseudo-terminal (the module
 * stand-in's serial line) has no such lines and refuses those ioctls with ENOTTY. This shim
 * answers success for TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC when the real call fails
 * that way, and passes every other call on unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
