/*
 * Stand-in for the few user32.dll and kernel32.dll entry points that Velvino.PInvoke imports, for
 * Mono on X11 (Velvino.Util.dll.config maps both dlls here; Windows ignores that file).
 * - SendMessage posts the message to the Windows Forms window hWnd (an X window under Mono) as a
 *   ClientMessage of type _SWF_PostMessageAtom, which Mono delivers to that window's WndProc.
 * - RegisterHotKey grabs the key on the root window from a display connection of its own, read by
 *   a thread that posts WM_HOTKEY (wParam = id) to hWnd on each press; UnregisterHotKey ungrabs.
 * - The file-mapping calls use POSIX shared memory under the mapping's name.
 * X errors (a stale window id) are ignored.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

#define WM_HOTKEY 0x312
#define FILE_MAP_WRITE 2

static Display *hk_dpy;
static struct { Window hwnd; int id; KeyCode code; unsigned int mods; } hotkeys[16];
static struct { void *addr; size_t len; } views[16];

static int ignore_error(Display *dpy, XErrorEvent *e) { return 0; }

static Display *open_display(void)
{
	XSetErrorHandler(ignore_error);
	return XOpenDisplay(NULL);
}

static void post(Display *dpy, Window hwnd, long msg, long wparam, long lparam)
{
	XEvent ev = {0};
	ev.xclient.type = ClientMessage;
	ev.xclient.window = hwnd;
	ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
	ev.xclient.format = 32;
	ev.xclient.data.l[0] = hwnd;
	ev.xclient.data.l[1] = msg;
	ev.xclient.data.l[2] = wparam;
	ev.xclient.data.l[3] = lparam;
	XSendEvent(dpy, hwnd, False, NoEventMask, &ev);
	XFlush(dpy);
}

/* Posted rather than sent: the caller does not wait for the window to handle it. */
long SendMessage(void *hwnd, unsigned int msg, void *wparam, void *lparam)
{
	Display *dpy = open_display();
	if (!dpy)
		return 0;
	post(dpy, (Window)hwnd, msg, (long)wparam, (long)lparam);
	XSync(dpy, False);
	XCloseDisplay(dpy);
	return 0;
}

static void *hotkey_loop(void *arg)
{
	XEvent ev;
	for (;;) {
		XNextEvent(hk_dpy, &ev);
		if (ev.type != KeyPress)
			continue;
		for (int i = 0; i < 16; i++)
			if (hotkeys[i].hwnd && hotkeys[i].code == ev.xkey.keycode &&
			    hotkeys[i].mods == (ev.xkey.state & (Mod1Mask | ControlMask | ShiftMask | Mod4Mask)))
				post(hk_dpy, hotkeys[i].hwnd, WM_HOTKEY, hotkeys[i].id, 0);
	}
	return NULL;
}

/* Windows virtual-key code to keysym: letters, digits, F-keys and the common named keys. */
static KeySym vk_to_keysym(unsigned int vk)
{
	static const struct { unsigned int vk; KeySym sym; } named[] = {
		{0x08, XK_BackSpace}, {0x09, XK_Tab}, {0x0D, XK_Return}, {0x1B, XK_Escape}, {0x20, XK_space},
		{0x21, XK_Prior}, {0x22, XK_Next}, {0x23, XK_End}, {0x24, XK_Home}, {0x25, XK_Left},
		{0x26, XK_Up}, {0x27, XK_Right}, {0x28, XK_Down}, {0x2D, XK_Insert}, {0x2E, XK_Delete}};
	if (vk >= 'A' && vk <= 'Z')
		return XK_a + vk - 'A';
	if (vk >= '0' && vk <= '9')
		return XK_0 + vk - '0';
	if (vk >= 0x70 && vk <= 0x87)
		return XK_F1 + vk - 0x70;
	for (unsigned int i = 0; i < sizeof named / sizeof named[0]; i++)
		if (named[i].vk == vk)
			return named[i].sym;
	return NoSymbol;
}

/* The grab is repeated with Caps Lock and Num Lock, which Windows hotkeys ignore. */
static void grab(KeyCode code, unsigned int mods, int on)
{
	static const unsigned int locks[] = {0, LockMask, Mod2Mask, LockMask | Mod2Mask};
	Window root = DefaultRootWindow(hk_dpy);
	for (int i = 0; i < 4; i++)
		if (on)
			XGrabKey(hk_dpy, code, mods | locks[i], root, False, GrabModeAsync, GrabModeAsync);
		else
			XUngrabKey(hk_dpy, code, mods | locks[i], root);
	XSync(hk_dpy, False);
}

int RegisterHotKey(void *hwnd, int id, unsigned int modifiers, unsigned int vk)
{
	static const unsigned int masks[] = {Mod1Mask, ControlMask, ShiftMask, Mod4Mask};
	pthread_t thread;
	unsigned int mods = 0;
	if (!hk_dpy) {
		XInitThreads();
		if (!(hk_dpy = open_display()))
			return 0;
		pthread_create(&thread, NULL, hotkey_loop, NULL);
	}
	KeyCode code = XKeysymToKeycode(hk_dpy, vk_to_keysym(vk & 0xFFFF));
	if (!code)
		return 0;
	for (int i = 0; i < 4; i++)
		if (modifiers & (1 << i))
			mods |= masks[i];
	for (int i = 0; i < 16; i++)
		if (!hotkeys[i].hwnd) {
			hotkeys[i].id = id;
			hotkeys[i].code = code;
			hotkeys[i].mods = mods;
			hotkeys[i].hwnd = (Window)hwnd;
			grab(code, mods, 1);
			return 1;
		}
	return 0;
}

int UnregisterHotKey(void *hwnd, int id)
{
	for (int i = 0; i < 16; i++)
		if (hk_dpy && hotkeys[i].hwnd == (Window)hwnd && hotkeys[i].id == id) {
			hotkeys[i].hwnd = 0;
			grab(hotkeys[i].code, hotkeys[i].mods, 0);
			return 1;
		}
	return 0;
}

/* "Local\smartstart" becomes "/Local_smartstart". */
static void shm_name(const char *name, char *buf, size_t size)
{
	snprintf(buf, size, "/%s", name);
	for (char *p = buf + 1; *p; p++)
		if (*p == '\\' || *p == '/')
			*p = '_';
}

/* A handle is the descriptor plus one, so that a failure (-1) gives NULL. */
void *CreateFileMapping(void *file, void *attributes, unsigned int protect, unsigned int size_high,
			unsigned int size_low, const char *name)
{
	char buf[256];
	struct stat st;
	shm_name(name, buf, sizeof buf);
	int fd = shm_open(buf, O_RDWR | O_CREAT, 0600);
	if (fd >= 0 && fstat(fd, &st) == 0 && st.st_size < size_low)
		ftruncate(fd, size_low);
	return (void *)(intptr_t)(fd + 1);
}

void *OpenFileMapping(unsigned int access, int inherit, const char *name)
{
	char buf[256];
	shm_name(name, buf, sizeof buf);
	return (void *)(intptr_t)(shm_open(buf, O_RDWR, 0) + 1);
}

/* Zero bytes maps the whole mapping, as on Windows. */
void *MapViewOfFile(void *mapping, unsigned int access, unsigned int offset_high, unsigned int offset_low,
		    size_t bytes)
{
	struct stat st;
	int fd = (int)(intptr_t)mapping - 1;
	if (!bytes && fstat(fd, &st) == 0)
		bytes = st.st_size;
	void *p = mmap(NULL, bytes, access & FILE_MAP_WRITE ? PROT_READ | PROT_WRITE : PROT_READ, MAP_SHARED, fd,
		       offset_low);
	if (p == MAP_FAILED)
		return NULL;
	for (int i = 0; i < 16; i++)
		if (!views[i].addr) {
			views[i].addr = p;
			views[i].len = bytes;
			break;
		}
	return p;
}

int UnmapViewOfFile(void *addr)
{
	for (int i = 0; i < 16; i++)
		if (addr && views[i].addr == addr) {
			views[i].addr = NULL;
			return munmap(addr, views[i].len) == 0;
		}
	return 0;
}

int CloseHandle(void *handle)
{
	return close((int)(intptr_t)handle - 1) == 0;
}
