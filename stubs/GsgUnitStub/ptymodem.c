/*
 * Stands in for the modem-control lines of a serial port on a pseudo-terminal. The receiver of
 * the stand-in unit is at one end of a pseudo-terminal pair, and the program opens the other end
 * as a COM port. Mono's SerialPort sets DTR and RTS when it opens a port; on a pseudo-terminal
 * Linux 5.13 and later answer the modem-line ioctls with ENOTTY (earlier EINVAL, which Mono 6.8
 * lets pass), so the port can't be opened. Preloaded (LD_PRELOAD), this library makes those
 * ioctls on a terminal that has no modem lines succeed with no line set; any other ioctl is the
 * C library's.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

__attribute__((visibility("default"))) int ioctl(int fd, unsigned long request, ...)
{
	static int (*next)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int result, error;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!next)
		next = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	result = next(fd, request, arg);
	error = errno;
	if (result == -1 && error == ENOTTY && isatty(fd) &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	errno = error;
	return result;
}
