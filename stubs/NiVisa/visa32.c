/*
 * Stand-in for the NI-VISA library (visa32), which can't be had here. A native shared library
 * (libvisa32.so) exporting only the vi* functions that TalriTiaNiVisa's NiVisaLibrary calls, with the
 * VISA signatures and status codes. It does real TCP work for the resources
 * TCPIP[n]::host::port::SOCKET and TCPIP[n]::host[::name][::INSTR] (instrument port 5025).
 * TCP carries no VISA END indicator, so here a read ends at '\n' (VI_SUCCESS_TERM_CHAR) and a
 * write that does not end with '\n' gets one. viFindRsrc lists the resources named in the
 * environment variable VISA_STUB_RESOURCES, separated by ';'.
 */
#include <ctype.h>
#include <errno.h>
#include <fcntl.h>
#include <netdb.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <poll.h>
#include <pthread.h>
#include <regex.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

typedef int32_t ViStatus;
typedef uint32_t ViUInt32;
typedef ViUInt32 ViObject, ViSession, ViFindList, ViAttr, ViAccessMode;
typedef uintptr_t ViAttrState; /* ViUInt64 in 64-bit VISA, ViUInt32 in 32-bit */
typedef char ViChar;

#define EXPORT __attribute__((visibility("default")))

#define VI_SUCCESS             ((ViStatus)0)
#define VI_SUCCESS_TERM_CHAR   ((ViStatus)0x3FFF0005)
#define VI_SUCCESS_MAX_CNT     ((ViStatus)0x3FFF0006)
#define VI_ERROR_INV_OBJECT    ((ViStatus)0xBFFF000E)
#define VI_ERROR_INV_EXPR      ((ViStatus)0xBFFF0010)
#define VI_ERROR_RSRC_NFOUND   ((ViStatus)0xBFFF0011)
#define VI_ERROR_INV_RSRC_NAME ((ViStatus)0xBFFF0012)
#define VI_ERROR_TMO           ((ViStatus)0xBFFF0015)
#define VI_ERROR_NSUP_ATTR     ((ViStatus)0xBFFF001D)
#define VI_ERROR_ALLOC         ((ViStatus)0xBFFF003C)
#define VI_ERROR_IO            ((ViStatus)0xBFFF003E)
#define VI_ERROR_CONN_LOST     ((ViStatus)0xBFFF00A6)

#define VI_ATTR_TMO_VALUE 0x3FFF001Au
#define VI_TMO_INFINITE   0xFFFFFFFFu
#define VI_FIND_BUFLEN    256
#define DEFAULT_TMO       2000u
#define INSTR_PORT        "5025"
#define MAX_OBJECTS       64

enum kind { FREE = 0, RM, SESSION, FIND };

struct object {
	enum kind kind;
	ViSession rm;          /* resource manager that opened it */
	ViUInt32 tmo;          /* VI_ATTR_TMO_VALUE in ms */
	int fd;
	unsigned char rbuf[4096];
	size_t rpos, rlen;
	char *text;            /* find list: copy of the setting, */
	char **list;           /* its matching names */
	int count, next;
};

static struct object objects[MAX_OBJECTS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Handles are slot index + 1, so VI_NULL (0) is never a valid object. */
static ViObject new_object(enum kind kind, ViSession rm)
{
	ViObject h = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < MAX_OBJECTS; i++) {
		if (objects[i].kind == FREE) {
			memset(&objects[i], 0, sizeof objects[i]);
			objects[i].kind = kind;
			objects[i].rm = rm;
			objects[i].tmo = DEFAULT_TMO;
			objects[i].fd = -1;
			h = (ViObject)(i + 1);
			break;
		}
	}
	pthread_mutex_unlock(&lock);
	return h;
}

static struct object *get(ViObject vi, enum kind kind)
{
	if (vi == 0 || vi > MAX_OBJECTS || objects[vi - 1].kind == FREE)
		return NULL;
	if (kind != FREE && objects[vi - 1].kind != kind)
		return NULL;
	return &objects[vi - 1];
}

static void release(struct object *o)
{
	if (o->fd >= 0)
		close(o->fd);
	free(o->list);
	free(o->text);
	o->kind = FREE;
}

static void copy_desc(ViChar desc[], const char *name)
{
	if (desc != NULL) {
		strncpy(desc, name, VI_FIND_BUFLEN - 1);
		desc[VI_FIND_BUFLEN - 1] = 0;
	}
}

static long long now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

/* Waits for events until the deadline (-1: forever): >0 ready, 0 timed out, <0 error. */
static int wait_fd(int fd, short events, long long deadline)
{
	for (;;) {
		struct pollfd p = { fd, events, 0 };
		long long left = deadline < 0 ? -1 : deadline - now_ms();
		if (deadline >= 0 && left < 0)
			left = 0;
		int r = poll(&p, 1, (int)left);
		if (r >= 0 || errno != EINTR)
			return r;
	}
}

static long long deadline_of(ViUInt32 tmo)
{
	return tmo == VI_TMO_INFINITE ? -1 : now_ms() + tmo;
}

/*
 * VISA expression to an anchored POSIX extended expression: '?' is any one character,
 * '*' and '+' repeat what precedes, [list] and [!list], (a|b), '\' escapes.
 */
static int to_ere(const char *in, char *out, size_t size)
{
	size_t n = 0;
#define PUT(c) do { if (n + 1 >= size) return -1; out[n++] = (c); } while (0)
	PUT('^'); PUT('(');
	for (; *in; in++) {
		char c = *in;
		if (c == '?') {
			PUT('.');
		} else if (c == '\\' && in[1]) {
			in++;
			if (!isalnum((unsigned char)*in))
				PUT('\\');
			PUT(*in);
		} else if (c == '[') {
			PUT('[');
			if (in[1] == '!') { PUT('^'); in++; }
		} else if (strchr(".^${}", c)) {
			PUT('\\'); PUT(c);
		} else {
			PUT(c);
		}
	}
	PUT(')'); PUT('$');
	out[n] = 0;
	return 0;
#undef PUT
}

EXPORT ViStatus viOpenDefaultRM(ViSession *vi)
{
	ViObject h = new_object(RM, 0);
	if (vi != NULL)
		*vi = h;
	return h ? VI_SUCCESS : VI_ERROR_ALLOC;
}

/* Closing a resource manager closes every session and find list it opened. */
EXPORT ViStatus viClose(ViObject vi)
{
	pthread_mutex_lock(&lock);
	struct object *o = get(vi, FREE);
	if (o != NULL) {
		if (o->kind == RM) {
			for (int i = 0; i < MAX_OBJECTS; i++)
				if (objects[i].kind != FREE && objects[i].rm == vi)
					release(&objects[i]);
		}
		release(o);
	}
	pthread_mutex_unlock(&lock);
	return o != NULL ? VI_SUCCESS : VI_ERROR_INV_OBJECT;
}

EXPORT ViStatus viFindRsrc(ViSession sesn, const ViChar *expr, ViFindList *vi, ViUInt32 *retCnt, ViChar desc[])
{
	if (vi != NULL)
		*vi = 0;
	if (retCnt != NULL)
		*retCnt = 0;
	if (get(sesn, RM) == NULL)
		return VI_ERROR_INV_OBJECT;
	size_t size = 2 * strlen(expr) + 8;
	char *ere = malloc(size);
	regex_t re;
	if (ere == NULL)
		return VI_ERROR_ALLOC;
	if (to_ere(expr, ere, size) != 0 || regcomp(&re, ere, REG_EXTENDED | REG_ICASE | REG_NOSUB) != 0) {
		free(ere);
		return VI_ERROR_INV_EXPR;
	}
	free(ere);

	const char *setting = getenv("VISA_STUB_RESOURCES");
	char *text = strdup(setting != NULL ? setting : "");
	char **list = text != NULL ? calloc(strlen(text) / 2 + 1, sizeof *list) : NULL;
	int count = 0;
	if (list == NULL) {
		free(text);
		regfree(&re);
		return VI_ERROR_ALLOC;
	}
	char *save = NULL;
	for (char *name = strtok_r(text, ";", &save); name != NULL; name = strtok_r(NULL, ";", &save))
		if (regexec(&re, name, 0, NULL, 0) == 0)
			list[count++] = name;
	regfree(&re);

	ViObject h = count > 0 ? new_object(FIND, sesn) : 0;
	if (h == 0) {
		free(list);
		free(text);
		return count > 0 ? VI_ERROR_ALLOC : VI_ERROR_RSRC_NFOUND;
	}
	struct object *o = get(h, FIND);
	o->text = text;
	o->list = list;
	o->count = count;
	o->next = 1;
	copy_desc(desc, list[0]);
	if (vi != NULL)
		*vi = h;
	if (retCnt != NULL)
		*retCnt = (ViUInt32)count;
	return VI_SUCCESS;
}

EXPORT ViStatus viFindNext(ViFindList vi, ViChar desc[])
{
	struct object *o = get(vi, FIND);
	if (o == NULL)
		return VI_ERROR_INV_OBJECT;
	if (o->next >= o->count)
		return VI_ERROR_RSRC_NFOUND;
	copy_desc(desc, o->list[o->next++]);
	return VI_SUCCESS;
}

/* Connects to host:port within tmo ms; refused or unknown hosts are "not found", as in VISA. */
static ViStatus connect_tcp(const char *host, const char *port, ViUInt32 tmo, int *fd_out)
{
	struct addrinfo hints, *res, *a;
	memset(&hints, 0, sizeof hints);
	hints.ai_family = AF_UNSPEC;
	hints.ai_socktype = SOCK_STREAM;
	if (getaddrinfo(host, port, &hints, &res) != 0)
		return VI_ERROR_RSRC_NFOUND;
	ViStatus st = VI_ERROR_RSRC_NFOUND;
	long long deadline = deadline_of(tmo);
	for (a = res; a != NULL; a = a->ai_next) {
		int fd = socket(a->ai_family, a->ai_socktype, a->ai_protocol);
		if (fd < 0)
			continue;
		fcntl(fd, F_SETFL, fcntl(fd, F_GETFL) | O_NONBLOCK);
		int err = connect(fd, a->ai_addr, a->ai_addrlen) == 0 ? 0 : errno;
		if (err == EINPROGRESS) {
			socklen_t len = sizeof err;
			if (wait_fd(fd, POLLOUT, deadline) == 0) {
				err = ETIMEDOUT;
				st = VI_ERROR_TMO;
			} else if (getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &len) != 0) {
				err = errno;
			}
		}
		if (err == 0) {
			int one = 1;
			setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof one);
			*fd_out = fd;
			st = VI_SUCCESS;
			break;
		}
		close(fd);
	}
	freeaddrinfo(res);
	return st;
}

/* The access mode is not used: the stand-in takes no locks. */
EXPORT ViStatus viOpen(ViSession sesn, const ViChar *name, ViAccessMode mode, ViUInt32 timeout, ViSession *vi)
{
	(void)mode;
	if (vi != NULL)
		*vi = 0;
	if (get(sesn, RM) == NULL)
		return VI_ERROR_INV_OBJECT;
	char buf[VI_FIND_BUFLEN];
	char *tok[5];
	int n = 0;
	strncpy(buf, name, sizeof buf - 1);
	buf[sizeof buf - 1] = 0;
	for (char *p = buf; p != NULL && n < 5; n++) {
		tok[n] = p;
		p = strstr(p, "::");
		if (p != NULL) {
			*p = 0;
			p += 2;
		}
	}
	if (strncasecmp(tok[0], "TCPIP", 5) != 0)
		return VI_ERROR_RSRC_NFOUND;
	if (tok[0][5 + strspn(tok[0] + 5, "0123456789")] != 0 || n < 2 || n > 4 || tok[1][0] == 0)
		return VI_ERROR_INV_RSRC_NAME;
	const char *port = INSTR_PORT;
	if (strcasecmp(tok[n - 1], "SOCKET") == 0) {
		if (n != 4 || tok[2][0] == 0 || tok[2][strspn(tok[2], "0123456789")] != 0)
			return VI_ERROR_INV_RSRC_NAME;
		port = tok[2];
	} else if (n == 4 && strcasecmp(tok[3], "INSTR") != 0) {
		return VI_ERROR_INV_RSRC_NAME;
	}

	int fd = -1;
	ViStatus st = connect_tcp(tok[1], port, timeout != 0 ? timeout : DEFAULT_TMO, &fd);
	if (st != VI_SUCCESS)
		return st;
	ViObject h = new_object(SESSION, sesn);
	if (h == 0) {
		close(fd);
		return VI_ERROR_ALLOC;
	}
	get(h, SESSION)->fd = fd;
	if (vi != NULL)
		*vi = h;
	return VI_SUCCESS;
}

static ViStatus socket_error(int err)
{
	return (err == ECONNRESET || err == EPIPE || err == ENOTCONN) ? VI_ERROR_CONN_LOST : VI_ERROR_IO;
}

EXPORT ViStatus viRead(ViSession vi, unsigned char *buf, ViUInt32 cnt, ViUInt32 *retCnt)
{
	struct object *o = get(vi, SESSION);
	ViUInt32 n = 0;
	ViStatus st = VI_SUCCESS_MAX_CNT;
	long long deadline = o != NULL ? deadline_of(o->tmo) : 0;
	if (o == NULL)
		st = VI_ERROR_INV_OBJECT;
	while (o != NULL && n < cnt) {
		if (o->rpos == o->rlen) {
			int r = wait_fd(o->fd, POLLIN, deadline);
			if (r <= 0) {
				st = r == 0 ? VI_ERROR_TMO : VI_ERROR_IO;
				break;
			}
			ssize_t got = recv(o->fd, o->rbuf, sizeof o->rbuf, 0);
			if (got < 0 && (errno == EAGAIN || errno == EINTR))
				continue;
			if (got <= 0) {
				st = got == 0 ? VI_ERROR_CONN_LOST : socket_error(errno);
				break;
			}
			o->rpos = 0;
			o->rlen = (size_t)got;
		}
		unsigned char c = o->rbuf[o->rpos++];
		buf[n++] = c;
		if (c == '\n') {
			st = VI_SUCCESS_TERM_CHAR;
			break;
		}
	}
	if (retCnt != NULL)
		*retCnt = n;
	return st;
}

static ViStatus send_all(struct object *o, const unsigned char *p, size_t len, int flags, long long deadline, ViUInt32 *sent)
{
	while (len > 0) {
		ssize_t r = send(o->fd, p, len, MSG_NOSIGNAL | flags);
		if (r < 0 && (errno == EAGAIN || errno == EINTR)) {
			int w = wait_fd(o->fd, POLLOUT, deadline);
			if (w <= 0)
				return w == 0 ? VI_ERROR_TMO : VI_ERROR_IO;
			continue;
		}
		if (r < 0)
			return socket_error(errno);
		p += r;
		len -= (size_t)r;
		if (sent != NULL)
			*sent += (ViUInt32)r;
	}
	return VI_SUCCESS;
}

/* The newline stands for the END indicator that closes each VISA write. */
EXPORT ViStatus viWrite(ViSession vi, const unsigned char *buf, ViUInt32 cnt, ViUInt32 *retCnt)
{
	struct object *o = get(vi, SESSION);
	ViUInt32 sent = 0;
	ViStatus st = VI_ERROR_INV_OBJECT;
	if (o != NULL) {
		long long deadline = deadline_of(o->tmo);
		int end = cnt > 0 && buf[cnt - 1] != '\n';
		st = send_all(o, buf, cnt, end ? MSG_MORE : 0, deadline, &sent);
		if (st == VI_SUCCESS && end)
			st = send_all(o, (const unsigned char *)"\n", 1, 0, deadline, NULL);
	}
	if (retCnt != NULL)
		*retCnt = sent;
	return st;
}

EXPORT ViStatus viGetAttribute(ViObject vi, ViAttr attrName, void *attrValue)
{
	struct object *o = get(vi, FREE);
	if (o == NULL)
		return VI_ERROR_INV_OBJECT;
	if (o->kind != SESSION || attrName != VI_ATTR_TMO_VALUE)
		return VI_ERROR_NSUP_ATTR;
	*(ViUInt32 *)attrValue = o->tmo;
	return VI_SUCCESS;
}

EXPORT ViStatus viSetAttribute(ViObject vi, ViAttr attrName, ViAttrState attrValue)
{
	struct object *o = get(vi, FREE);
	if (o == NULL)
		return VI_ERROR_INV_OBJECT;
	if (o->kind != SESSION || attrName != VI_ATTR_TMO_VALUE)
		return VI_ERROR_NSUP_ATTR;
	o->tmo = (ViUInt32)attrValue;
	return VI_SUCCESS;
}
