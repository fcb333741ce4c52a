/* Stand-in for the modem control lines of a real serial port, for Mono's SerialPort on a pty
 * (socat pair): a pty refuses the modem-line ioctls (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) that
 * libMonoPosixHelper issues on Open, so this LD_PRELOAD shim answers them when the real call fails
 * with ENOTTY/EINVAL, keeping DTR/RTS as set and reporting DSR, CTS and CD on.
 * Build: gcc -shared -fPIC -o serialshim.so serialshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

#define MAXFD 4096
static int lines[MAXFD]; /* DTR/RTS set through the shim, per fd */

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r, *p, cur;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, request, arg);
    if (r == 0 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= MAXFD)
        return r;
    p = (int *)arg;
    cur = lines[fd];
    switch (request) {
    case TIOCMGET: if (!p) return r; *p = cur | TIOCM_DSR | TIOCM_CTS | TIOCM_CD; break;
    case TIOCMSET: if (!p) return r; cur = *p; break;
    case TIOCMBIS: if (!p) return r; cur |= *p; break;
    case TIOCMBIC: if (!p) return r; cur &= ~*p; break;
    default: return r;
    }
    lines[fd] = cur & (TIOCM_DTR | TIOCM_RTS);
    errno = 0;
    return 0;
}
