/* Stand-in for the Win32 functions the game calls (user32, kernel32, gdi32 and the wgl functions of
   opengl32) over X11 and GLX: one X window with its DC and GLX context, GDI fonts through
   glXUseXFont, window messages made from X events, MessageBoxA on the terminal. The same X events
   feed the DirectInput stand-in (dinput8.c). Handles at their x64 sizes: an HWND is the X window. */
#include <GL/glx.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef int (*WNDPROC)(void *, unsigned, unsigned, int);
typedef struct { void *hwnd; unsigned message; unsigned long wParam; long lParam; unsigned time; int x, y, priv; } MSG;
typedef struct { unsigned style; WNDPROC proc; int cls, wnd; void *instance, *icon, *cursor, *brush; const char *menu, *name; } WNDCLASSA;
typedef struct { Window window; XFontStruct *font; } DC;

static Display *display;
static XVisualInfo *visual;
static WNDPROC window_proc;
static char class_name[64];
static Atom wm_delete;
static int quit_posted, quit_code, cursor_count;
static DC dc;
unsigned char stub_keys[256], stub_buttons[4];
int stub_motion[3];
static int last_x, last_y, seen_pointer;

static long long now_ns(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return t.tv_sec * 1000000000LL + t.tv_nsec;
}

unsigned GetTickCount(void) { return (unsigned)(now_ns() / 1000000); }
/* The base address where Windows loads an executable, standing for this program's module. */
void *GetModuleHandleA(const char *name) { return name ? NULL : (void *)0x400000; }
void *LoadIconA(void *instance, const char *name) { return NULL; }
void *LoadCursorA(void *instance, const char *name) { return NULL; }
int ShowCursor(int show) { return cursor_count += show ? 1 : -1; }
/* An X window's size is its client area, so the rectangle stays as it is. */
int AdjustWindowRectEx(void *rect, unsigned style, int menu, unsigned exStyle) { return 1; }
/* The X screen's mode can't be changed: the window keeps its size, and success is reported. */
int ChangeDisplaySettingsA(void *mode, unsigned flags) { return 0; }
int DefWindowProcA(void *hwnd, unsigned message, unsigned wParam, int lParam) { return 0; }
int TranslateMessage(const MSG *msg) { return 0; }
void PostQuitMessage(int code) { quit_posted = 1; quit_code = code; }

unsigned short RegisterClassA(const WNDCLASSA *wc)
{
	window_proc = wc->proc;
	snprintf(class_name, sizeof class_name, "%s", wc->name);
	return 1;
}

int UnregisterClassA(const char *name, void *instance)
{
	if (!class_name[0] || strcmp(name, class_name)) return 0;
	class_name[0] = 0;
	window_proc = NULL;
	return 1;
}

void *CreateWindowExA(unsigned exStyle, const char *cls, const char *title, unsigned style, int x, int y, int width,
	int height, void *parent, void *menu, void *instance, void *param)
{
	static int attributes[] = { GLX_RGBA, GLX_DOUBLEBUFFER, GLX_RED_SIZE, 1, GLX_GREEN_SIZE, 1, GLX_BLUE_SIZE, 1, GLX_DEPTH_SIZE, 16, None };
	if (!class_name[0] || strcmp(cls, class_name)) return NULL;
	if (!display && !(display = XOpenDisplay(NULL))) return NULL;
	if (!visual && !(visual = glXChooseVisual(display, DefaultScreen(display), attributes))) return NULL;
	XSetWindowAttributes a;
	a.colormap = XCreateColormap(display, RootWindow(display, visual->screen), visual->visual, AllocNone);
	a.event_mask = KeyPressMask | KeyReleaseMask | ButtonPressMask | ButtonReleaseMask | PointerMotionMask
		| StructureNotifyMask | FocusChangeMask;
	Window w = XCreateWindow(display, RootWindow(display, visual->screen), x, y, width, height, 0, visual->depth,
		InputOutput, visual->visual, CWColormap | CWEventMask, &a);
	XStoreName(display, w, title);
	wm_delete = XInternAtom(display, "WM_DELETE_WINDOW", False);
	XSetWMProtocols(display, w, &wm_delete, 1);
	return (void *)w;
}

int DestroyWindow(void *hwnd)
{
	XDestroyWindow(display, (Window)hwnd);
	XSync(display, False);
	return 1;
}

int ShowWindow(void *hwnd, int show)
{
	if (show) XMapRaised(display, (Window)hwnd); else XUnmapWindow(display, (Window)hwnd);
	XSync(display, False);
	return 0;
}

int SetForegroundWindow(void *hwnd)
{
	XRaiseWindow(display, (Window)hwnd);
	return 1;
}

void *SetFocus(void *hwnd)
{
	XSetInputFocus(display, (Window)hwnd, RevertToParent, CurrentTime);
	XSync(display, False);
	return NULL;
}

void *GetDC(void *hwnd)
{
	dc.window = (Window)hwnd;
	return &dc;
}

int ReleaseDC(void *hwnd, DC *hdc) { return hdc == &dc; }

/* The one visual the window was made with: double-buffered RGBA with a depth buffer. */
int ChoosePixelFormat(DC *hdc, const void *pfd) { return visual ? (int)visual->visualid : 0; }
int SetPixelFormat(DC *hdc, int format, const void *pfd) { return visual && format == (int)visual->visualid; }
void *wglCreateContext(DC *hdc) { return glXCreateContext(display, visual, NULL, True); }
int wglDeleteContext(GLXContext context) { glXDestroyContext(display, context); return 1; }
int wglMakeCurrent(DC *hdc, GLXContext context)
{
	return display && glXMakeCurrent(display, context ? hdc->window : None, context);
}

/* Shows the frame, then waits for the next tick of a 60 Hz clock, as a display's vertical sync would. */
int SwapBuffers(DC *hdc)
{
	static long long due;
	glXSwapBuffers(display, hdc->window);
	long long t = now_ns();
	if (due < t - 16666667) due = t;
	due += 16666667;
	struct timespec wait = { due / 1000000000, due % 1000000000 };
	clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &wait, NULL);
	return 1;
}

/* The misc-fixed core font (xfonts-base) nearest to the height. */
void *CreateFontA(int height, int width, int escapement, int orientation, int weight, unsigned italic,
	unsigned underline, unsigned strikeOut, unsigned charSet, unsigned precision, unsigned clip, unsigned quality,
	unsigned pitch, const char *face)
{
	static const char *names[] = { "5x8", "6x10", "6x13", "7x14", "8x16", "9x18", "10x20", "12x24" };
	static const int heights[] = { 8, 10, 13, 14, 16, 18, 20, 24 };
	int best = 0;
	for (int i = 1; i < 8; i++)
		if (abs(heights[i] - abs(height)) < abs(heights[best] - abs(height))) best = i;
	return display ? XLoadQueryFont(display, names[best]) : NULL;
}

void *SelectObject(DC *hdc, XFontStruct *font)
{
	XFontStruct *old = hdc->font;
	hdc->font = font;
	return old;
}

int wglUseFontBitmapsA(DC *hdc, unsigned first, unsigned count, unsigned base)
{
	if (!hdc->font) return 0;
	XFontStruct *f = hdc->font;
	glXUseXFont(f->fid, first, count, base);
	/* glXUseXFont leaves a character without ink (the space) an empty list; Windows moves the raster position by its
	   width. Mesa won't compile an empty bitmap, so it is one clear pixel. */
	static const GLubyte clear[4];
	for (unsigned c = first; c < first + count; c++) {
		XCharStruct *m = f->per_char && c >= f->min_char_or_byte2 && c <= f->max_char_or_byte2 ? &f->per_char[c - f->min_char_or_byte2] : &f->max_bounds;
		if (m->lbearing != m->rbearing) continue;
		glNewList(base + c - first, GL_COMPILE);
		glBitmap(1, 1, 0, 0, m->width, 0, clear);
		glEndList();
	}
	return 1;
}

/* Prints the caption and text; a yes/no question (MB_YESNO) is answered on standard input, no answer being No. */
int MessageBoxA(void *hwnd, const char *text, const char *caption, unsigned type)
{
	char line[16];
	fprintf(stderr, "%s: %s\n", caption, text);
	if ((type & 15) != 4) return 1;
	fprintf(stderr, "[y/N] ");
	return fgets(line, sizeof line, stdin) && (line[0] == 'y' || line[0] == 'Y') ? 6 : 7;
}

static unsigned virtual_key(KeySym k)
{
	if (k >= XK_a && k <= XK_z) return (unsigned)(k - XK_a + 'A');
	if ((k >= XK_0 && k <= XK_9) || k == XK_space) return (unsigned)k;
	switch (k) {
	case XK_Escape: return 27;
	case XK_Tab: return 9;
	case XK_BackSpace: return 8;
	case XK_Return: return 13;
	case XK_Shift_L: case XK_Shift_R: return 16;
	case XK_Left: case XK_Up: case XK_Right: case XK_Down: return (unsigned)(k - XK_Left + 37);
	}
	return 0;
}

/* Turns the next X event into a message (only PM_REMOVE); pointer and button events only feed the mouse state. */
int PeekMessageA(MSG *msg, void *hwnd, unsigned first, unsigned last, unsigned remove)
{
	memset(msg, 0, sizeof *msg);
	if (quit_posted) {
		quit_posted = 0;
		msg->message = 0x12;
		msg->wParam = (unsigned long)quit_code;
		return 1;
	}
	while (display && XPending(display)) {
		XEvent e;
		XNextEvent(display, &e);
		msg->hwnd = (void *)e.xany.window;
		switch (e.type) {
		case KeyPress: case KeyRelease:
			stub_keys[(e.xkey.keycode - 8) & 255] = e.type == KeyPress ? 0x80 : 0;
			msg->message = e.type == KeyPress ? 0x100 : 0x101;
			msg->wParam = virtual_key(XLookupKeysym(&e.xkey, 0));
			return 1;
		case MotionNotify:
			if (seen_pointer) {
				stub_motion[0] += e.xmotion.x - last_x;
				stub_motion[1] += e.xmotion.y - last_y;
			}
			seen_pointer = 1;
			last_x = e.xmotion.x;
			last_y = e.xmotion.y;
			break;
		case ButtonPress: case ButtonRelease:
			if (e.xbutton.button >= 4 && e.xbutton.button <= 5) {
				if (e.type == ButtonPress) stub_motion[2] += e.xbutton.button == 4 ? 120 : -120;
			} else if (e.xbutton.button <= 3) {
				/* X buttons 1, 2, 3 are left, middle, right; DirectInput's 0, 1, 2 are left, right, middle. */
				static const int index[] = { 0, 0, 2, 1 };
				stub_buttons[index[e.xbutton.button]] = e.type == ButtonPress ? 0x80 : 0;
			}
			break;
		case ConfigureNotify:
			msg->message = 5;
			msg->lParam = e.xconfigure.width | e.xconfigure.height << 16;
			return 1;
		case FocusIn: case FocusOut:
			msg->message = 6;
			msg->wParam = e.type == FocusIn;
			return 1;
		case ClientMessage:
			if ((Atom)e.xclient.data.l[0] != wm_delete) break;
			msg->message = 0x10;
			return 1;
		}
	}
	return 0;
}

int DispatchMessageA(const MSG *msg)
{
	return window_proc ? window_proc(msg->hwnd, msg->message, (unsigned)msg->wParam, (int)msg->lParam) : 0;
}
