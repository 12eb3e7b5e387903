/* Stand-in for the modem lines (DTR, RTS and the rest) that a pseudo-terminal lacks, preloaded
   with LD_PRELOAD: every ioctl goes to the real one, and where the device refuses TIOCMGET,
   TIOCMSET, TIOCMBIS or TIOCMBIC with ENOTTY it answers success (TIOCMGET: no line set). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, argument);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)argument = 0;
        result = 0;
    }
    return result;
}
