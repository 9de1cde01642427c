/* Stand-in for a serial port's line: preloaded into Mono (LD_PRELOAD), it lets SerialPort use a
 * Linux pty, such as the one socat joins to the modem stand-in. A pty has no modem-control lines
 * and its termios refuses some settings of a UART (even parity). On a pty, and only there, those
 * calls succeed: the lines are kept in memory and a refused tcsetattr counts as done. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

static int lines;

/* UNIX 98 pty slaves have the majors 136 to 143. */
static int is_pty(int fd)
{
	struct stat st;
	return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
		&& major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	if (is_pty(fd)) {
		switch (request) {
		case TIOCMGET: *(int *)arg = lines; return 0;
		case TIOCMSET: lines = *(int *)arg; return 0;
		case TIOCMBIS: lines |= *(int *)arg; return 0;
		case TIOCMBIC: lines &= ~*(int *)arg; return 0;
		}
	}
	return real_ioctl(fd, request, arg);
}

int tcsetattr(int fd, int actions, const struct termios *termios)
{
	static int (*real_tcsetattr)(int, int, const struct termios *);

	if (!real_tcsetattr)
		real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	if (real_tcsetattr(fd, actions, termios) == 0 || is_pty(fd))
		return 0;
	return -1;
}
