/* Stand-in for DirectInput 8 (dinput8.dll): DirectInput8Create gives an IDirectInput8A COM object
   that makes the system keyboard and mouse devices. Their state comes from the X events that the
   Win32 stand-in (win32.c) reads: a key byte is 0x80 while held, at the X keycode less 8 (the PC scan
   code that DirectInput uses); the mouse gives DIMOUSESTATE, motion since the last read. */
#include <stdlib.h>
#include <string.h>

#define E_INVALIDARG 0x80070057
#define E_NOINTERFACE 0x80004002
#define DIERR_DEVICENOTREG 0x80040154
#define DIERR_NOTACQUIRED 0x8007000C

extern unsigned char stub_keys[256], stub_buttons[4];
extern int stub_motion[3];

/* kind: -1 the DirectInput object, 0 the keyboard, 1 the mouse. */
typedef struct { void **vtable; int references, kind, acquired; unsigned size; } Object;

static const unsigned char IID_IDirectInput8A[16] = { 0x30, 0x80, 0x79, 0xBF, 0x3A, 0x48, 0xA2, 0x4D, 0xAA, 0x99, 0x5D, 0x64, 0xED, 0x36, 0x97, 0x00 };
static const unsigned char GUID_SysMouse[16] = { 0x60, 0x2B, 0x1D, 0x6F, 0xA0, 0xD5, 0xCF, 0x11, 0xBF, 0xC7, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00 };
static const unsigned char GUID_SysKeyboard[16] = { 0x61, 0x2B, 0x1D, 0x6F, 0xA0, 0xD5, 0xCF, 0x11, 0xBF, 0xC7, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00 };

static unsigned Release(Object *o)
{
	int left = --o->references;
	if (!left) free(o);
	return (unsigned)left;
}

static int Acquire(Object *d)
{
	if (d->kind == 1) memset(stub_motion, 0, sizeof stub_motion);
	d->acquired = 1;
	return 0;
}

static int Unacquire(Object *d)
{
	d->acquired = 0;
	return 0;
}

static int GetDeviceState(Object *d, unsigned size, void *state)
{
	if (!d->acquired) return (int)DIERR_NOTACQUIRED;
	if (size != d->size) return (int)E_INVALIDARG;
	if (d->kind == 0) {
		memcpy(state, stub_keys, 256);
	} else {
		memcpy(state, stub_motion, sizeof stub_motion);
		memcpy((char *)state + 12, stub_buttons, 4);
		memset(stub_motion, 0, sizeof stub_motion);
	}
	return 0;
}

/* Only the state size (DIDATAFORMAT's dwDataSize) is taken from the data format. */
static int SetDataFormat(Object *d, const unsigned *format)
{
	if (format[3] != (d->kind == 0 ? 256u : 16u)) return (int)E_INVALIDARG;
	d->size = format[3];
	return 0;
}

static int SetCooperativeLevel(Object *d, void *hwnd, unsigned flags) { return 0; }

static void *device_vtable[14] = { 0, 0, Release, 0, 0, 0, 0, Acquire, Unacquire, GetDeviceState, 0, SetDataFormat, 0, SetCooperativeLevel };

static Object *make(void **vtable, int kind)
{
	Object *o = calloc(1, sizeof *o);
	o->vtable = vtable;
	o->references = 1;
	o->kind = kind;
	return o;
}

static int CreateDevice(Object *input, const unsigned char *guid, Object **device, void *outer)
{
	int kind = !memcmp(guid, GUID_SysKeyboard, 16) ? 0 : !memcmp(guid, GUID_SysMouse, 16) ? 1 : -1;
	if (kind < 0) return (int)DIERR_DEVICENOTREG;
	*device = make(device_vtable, kind);
	return 0;
}

static void *input_vtable[4] = { 0, 0, Release, CreateDevice };

int DirectInput8Create(void *instance, unsigned version, const unsigned char *iid, void **out, void *outer)
{
	if (version != 0x0800 || memcmp(iid, IID_IDirectInput8A, 16)) return (int)E_NOINTERFACE;
	*out = make(input_vtable, -1);
	return 0;
}
