/*
 * Part of the DEA device stand-in (stubs/DeaDevice), not of Phoenix: a preload library for
 * Mono's SerialPort on a pseudo-terminal. Opening a port sets DTR/RTS with modem-control ioctls,
 * which a pty refuses ("Inappropriate ioctl for device"); this lets TIOCMBIS, TIOCMBIC, TIOCMSET
 * and TIOCMGET succeed there. Built by DeaDevice.csproj; use: LD_PRELOAD=<dir>/libptyioctl.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
