/* Stands for the panel's serial-port driver where a pseudo-terminal behaves otherwise, for the
   device stand-in's ports (stubs/device.py). Preloaded into Mono (LD_PRELOAD):
   - ioctl: the modem-line requests (TIOCMGET/SET/BIS/BIC), which a pty refuses and Mono's
     SerialPort.Open asks, succeed, reporting DTR, RTS, CTS, DSR and CD.
   - poll/read: on the panel ReadExisting on an empty port returns "" at once; Mono waits for data
     (a poll with no timeout even for 0 bytes). An untimed poll for input on a non-blocking pty
     slave answers "ready" at once, and a read finding nothing there then waits for data, so a
     0-byte read returns 0 and a longer one still waits as on the panel. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <unistd.h>

static int serial(int fd)   /* a pty slave (majors 136-143) opened non-blocking, as Mono does */
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 &&
           major(st.st_rdev) <= 143 && (fcntl(fd, F_GETFL) & O_NONBLOCK);
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, req, arg);
    if (r < 0 && (errno == ENOTTY || errno == EINVAL) &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        r = 0;
    }
    return r;
}

int poll(struct pollfd *fds, nfds_t n, int timeout)
{
    static int (*real)(struct pollfd *, nfds_t, int);
    if (!real)
        real = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    if (n == 1 && timeout < 0 && fds->events == POLLIN && serial(fds->fd)) {
        fds->revents = POLLIN;
        return 1;
    }
    return real(fds, n, timeout);
}

ssize_t read(int fd, void *buf, size_t count)
{
    static ssize_t (*real)(int, void *, size_t);
    ssize_t r;
    if (!real)
        real = (ssize_t (*)(int, void *, size_t))dlsym(RTLD_NEXT, "read");
    r = real(fd, buf, count);
    if (r < 0 && errno == EAGAIN && serial(fd)) {
        if (count == 0)
            return 0;
        struct pollfd p = { fd, POLLIN, 0 };
        while (poll(&p, 1, 100) == 0 || ((r = real(fd, buf, count)) < 0 && errno == EAGAIN))
            ;
    }
    return r;
}
