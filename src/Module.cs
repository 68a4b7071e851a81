/*
 * Declares the native entry points the game calls (Win32 windowing and GDI, OpenGL and GLU, the C
 * runtime, DirectInput, and the music.dll and glpng.dll libraries) and implements the game's
 * managers as static routines over raw struct pointers addressed by byte offsets. Most routines
 * ignore or read their self pointer and also reach shared manager pointers such as Input, Mouse,
 * Keyboard, Typing, TextureMgr and MapMgr. Each frame, InputProcess moves the cursor, routes
 * clicks to MapMgrClick and feeds keys into the typing buffer, and the draw routines emit
 * immediate-mode quads and lines. Constructors work on memory the caller supplies, and the
 * deleting destructors release it through delete, which is the C runtime free. Timers convert
 * GetTickCount milliseconds to float seconds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
	/// <summary>
	/// Returns milliseconds; every caller in this class multiplies by 0.001f to get seconds for the
	/// blink, frame-rate and particle timers.
	/// </summary>
	[DllImport("kernel32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern uint GetTickCount();

	/// <summary>
	/// The gl imports take raw GLenum values as uint. The numbers passed below are standard OpenGL
	/// constants: 3553 is GL_TEXTURE_2D, 3042 GL_BLEND, 7 GL_QUADS and 1 GL_LINES.
	/// </summary>
	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glDisable(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glEnd();

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glVertex3f(float p0, float p1, float p2);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glTexCoord2f(float p0, float p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glBegin(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glBindTexture(uint p0, uint p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glBlendFunc(uint p0, uint p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glEnable(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glColor3f(float p0, float p1, float p2);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glTranslatef(float p0, float p1, float p2);

	/// <summary>
	/// rand and srand share the C runtime's generator state, so srand seeds what rand returns
	/// later.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern int rand();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern double fabs(double p0);

	/// <summary>
	/// Builds bitmap glyph display lists from the font selected into the DC. FontsMgrKillFont and
	/// FontsMgrPrint assume each base covers 96 glyphs starting at character 32.
	/// </summary>
	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wglUseFontBitmapsA(HDC__* p0, uint p1, uint p2, uint p3);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* SelectObject(HDC__* p0, void* p1);

	/// <summary>
	/// The fourteen parameters follow the Win32 CreateFontA order; p13 is the face name as an ANSI
	/// C string.
	/// </summary>
	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int stricmp(sbyte* p0, sbyte* p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern uint glGenLists(int p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glDeleteLists(uint p0, int p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glPopAttrib();

	/// <summary>
	/// FontsMgrPrint uses this byte count as the glCallLists count, so the terminating zero is
	/// never drawn.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint strlen(sbyte* p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void glCallLists(int p0, uint p1, void* p2);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glListBase(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glPushAttrib(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glOrtho(double p0, double p1, double p2, double p3, double p4, double p5);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glLoadIdentity();

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glMatrixMode(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glRasterPos2f(float p0, float p1);

	/// <summary>
	/// Bound to the C runtime _itoa: it writes p0 in radix p2 into the buffer p1 and returns that
	/// buffer.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "_itoa")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* itoa(int p0, sbyte* p1, int p2);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* strcpy(sbyte* p0, sbyte* p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glColor4f(float p0, float p1, float p2, float p3);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glVertex2f(float p0, float p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atoi(sbyte* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int strcmp(sbyte* p0, sbyte* p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int fclose(_iobuf* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* strcat(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Each Music import takes the CMusic object pointer as its first argument; MusicCtor builds
	/// the object in memory the caller supplies.
	/// </summary>
	[DllImport("music.dll")]
	[SpecialName, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CMusic* MusicCtor(CMusic* p0);

	[DllImport("music.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicDtor(CMusic* p0);

	[DllImport("music.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicInit(CMusic* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicUpdate(CMusic* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicLoadSong(CMusic* p0, int p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicLoadSample(CMusic* p0, int p1, sbyte* p2, bool p3);

	[DllImport("music.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicPlaySong(CMusic* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicPlaySample(CMusic* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicStop(CMusic* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicSetVolume(CMusic* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicPause(CMusic* p0, int p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MusicRelease(CMusic* p0);

	/// <summary>
	/// glpng's loader reads the named PNG into a GL texture and returns the texture name, filling
	/// the pngInfo at p3.
	/// </summary>
	[DllImport("glpng.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint pngBind(sbyte* p0, int p1, int p2, pngInfo* p3, int p4, int p5, int p6);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void glGenTextures(int p0, uint* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int fseek(_iobuf* p0, int p1, int p2);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glLineWidth(float p0);

	/// <summary>
	/// Creates the DirectInput interface requested by the GUID at p2 and stores its pointer through
	/// p3.
	/// </summary>
	[DllImport("dinput8.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DirectInput8Create(HINSTANCE__* p0, uint p1, _GUID* p2, void** p3, IUnknown* p4);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memset(void* p0, int p1, uint p2);

	[DllImport("msvcrt.dll", EntryPoint = "malloc")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);

	[DllImport("msvcrt.dll", EntryPoint = "free")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void PostQuitMessage(int p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memcmp(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void NativeInitialize();

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void srand(uint p0);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SwapBuffers(HDC__* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DispatchMessageA(tagMSG* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TranslateMessage(tagMSG* p0);

	/// <summary>
	/// PeekMessageA, TranslateMessage and DispatchMessageA form the non-blocking Win32 message
	/// pump.
	/// </summary>
	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PeekMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glHint(uint p0, uint p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glDepthFunc(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glClearDepth(double p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glClearColor(float p0, float p1, float p2, float p3);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glShadeModel(uint p0);

	[DllImport("glu32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void gluPerspective(double p0, double p1, double p2, double p3);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glViewport(int p0, int p1, int p2, int p3);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int UnregisterClassA(sbyte* p0, HINSTANCE__* p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DestroyWindow(HWND__* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReleaseDC(HWND__* p0, HDC__* p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wglDeleteContext(HGLRC__* p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wglMakeCurrent(HDC__* p0, HGLRC__* p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern int ShowCursor(int p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ChangeDisplaySettingsA(_devicemodeA* p0, uint p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* SetFocus(HWND__* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetForegroundWindow(HWND__* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ShowWindow(HWND__* p0, int p1);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HGLRC__* wglCreateContext(HDC__* p0);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetPixelFormat(HDC__* p0, int p1, tagPIXELFORMATDESCRIPTOR* p2);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ChoosePixelFormat(HDC__* p0, tagPIXELFORMATDESCRIPTOR* p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* GetDC(HWND__* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AdjustWindowRectEx(tagRECT* p0, uint p1, int p2, uint p3);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort RegisterClassA(tagWNDCLASSA* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* LoadCursorA(HINSTANCE__* p0, sbyte* p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* LoadIconA(HINSTANCE__* p0, sbyte* p1);

	[DllImport("kernel32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* GetModuleHandleA(sbyte* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DefWindowProcA(HWND__* p0, uint p1, uint p2, int p3);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glClear(uint p0);

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glPopMatrix();

	[DllImport("opengl32.dll")]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glPushMatrix();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void glRotatef(float p0, float p1, float p2, float p3);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void NativeTerminate();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern uint _WinMainCRTStartup();

	/// <summary>
	/// Returns self without writing to it; fields keep whatever the allocation held until the
	/// manager's Init routine runs.
	/// </summary>
	[SpecialName]
	public unsafe static CBossMgr* BossMgrCtor(CBossMgr* self)
	{
		return self;
	}
	public unsafe static void BossMgrDtor(CBossMgr* self)
	{
	}
	[SpecialName]
	public unsafe static CCameraMgr* CameraMgrCtor(CCameraMgr* self)
	{
		return self;
	}
	public unsafe static void CameraMgrDtor(CCameraMgr* self)
	{
	}
	/// <summary>
	/// Widens to double for the C runtime fabs and narrows back. This is exact, because every float
	/// is representable as a double.
	/// </summary>
	public static float fabsf(float _X)
	{
		return (float)fabs((double)_X);
	}
	/// <summary>
	/// Both float overloads forward to fabsf, so float arguments never reach an integer abs.
	/// </summary>
	public static float abs(float _X)
	{
		return fabsf(_X);
	}
	public static float fabs(float _X)
	{
		return fabsf(_X);
	}
	/// <summary>
	/// Clears only the byte at offset 12; every other field is left as allocated.
	/// </summary>
	[SpecialName]
	public unsafe static CCharacterMgr* CharacterMgrCtor(CCharacterMgr* self)
	{
		*(sbyte*)((byte*)self + 12) = 0;
		return self;
	}
	public unsafe static void CharacterMgrDtor(CCharacterMgr* self)
	{
	}
	[SpecialName]
	public unsafe static CFontsMgr* FontsMgrCtor(CFontsMgr* self)
	{
		return self;
	}
	/// <summary>
	/// Deletes the display lists of all three font slots before the memory is released.
	/// </summary>
	public unsafe static void FontsMgrDtor(CFontsMgr* self)
	{
		FontsMgrKillAll(self);
	}
	/// <summary>
	/// A base of 0 is what glGenLists returns when it creates nothing, so it is skipped. Otherwise
	/// the 96 lists for characters 32 to 127 are deleted.
	/// </summary>
	public unsafe static void FontsMgrKillFont(CFontsMgr* self, uint @base)
	{
		if (@base != 0)
		{
			glDeleteLists(@base, 96);
		}
	}
	/// <summary>
	/// Does nothing when the base is 0 or the string is null, so an unloaded font prints nothing.
	/// </summary>
	public unsafe static void FontsMgrPrint(CFontsMgr* self, uint @base, sbyte* str)
	{
		if (@base != 0)
		{
			if (str != null)
			{
				// 131072 is GL_LIST_BIT. Pushing it saves the current list base, so the change
				// below is undone by glPopAttrib.
				glPushAttrib(131072u);
				// Glyph lists begin at character 32, so byte c calls list base + c − 32. For
				// example, with base 1000, 'A' (65) runs list 1033.
				glListBase(@base - 32u);
				// 5121 is GL_UNSIGNED_BYTE, so each byte of str is read as one list offset.
				glCallLists((int)strlen(str), 5121u, str);
				glPopAttrib();
			}
		}
	}
	/// <summary>
	/// The three font bases sit as ints at offsets 0, 4 and 8, and each is released in turn.
	/// </summary>
	public unsafe static void FontsMgrKillAll(CFontsMgr* self)
	{
		FontsMgrKillFont(self, (uint)(*(int*)self));
		FontsMgrKillFont(self, (uint)(*(int*)((byte*)self + 4)));
		FontsMgrKillFont(self, (uint)(*(int*)((byte*)self + 8)));
	}
	/// <summary>
	/// number selects a 4-byte slot with no range check; 0, 1 and 2 read the slots at offsets 0, 4
	/// and 8 that FontsMgrKillAll manages.
	/// </summary>
	public unsafe static uint FontsMgrGetFont(CFontsMgr* self, int number)
	{
		return (uint)*(int*)((byte*)self + number * 4);
	}
	[SpecialName]
	public unsafe static CHud* HudCtor(CHud* self)
	{
		return self;
	}
	public unsafe static void HudDtor(CHud* self)
	{
	}
	/// <summary>
	/// 5889 is GL_PROJECTION. The ortho volume spans 0 to 133 across and 100 to 0 down, so y grows
	/// downward in a 133 by 100 unit screen. 5888 (GL_MODELVIEW) is then reset to identity.
	/// </summary>
	public unsafe static void HudSetOrtho(CHud* self)
	{
		glMatrixMode(5889u);
		glLoadIdentity();
		glOrtho(0.0, 133.0, 100.0, 0.0, -100.0, 100.0);
		glMatrixMode(5888u);
		glLoadIdentity();
	}
	/// <summary>
	/// Reads keys from the shared Input rather than from self, and keeps a one-byte latch at self
	/// offset 0.
	/// </summary>
	public unsafe static void HudUpdateTyping(CHud* self)
	{
		// 14 and 57 are the DirectInput scan codes for Backspace and Space. Each edits the buffer
		// only while the latch is clear.
		if (InputKeyDown(Input, 14) && *(byte*)self == 0)
		{
			TypingBackspace(Typing);
		}
		if (InputKeyDown(Input, 57) && *(byte*)self == 0)
		{
			TypingAddSpace(Typing);
		}
		// The latch clears only when both keys are up. Holding a key therefore gives one edit per
		// press instead of one per frame.
		if (!InputKeyDown(Input, 57))
		{
			if (!InputKeyDown(Input, 14))
			{
				*(sbyte*)self = 0;
				return;
			}
		}
		*(sbyte*)self = 1;
	}
	[SpecialName]
	public unsafe static CMapMgr* MapMgrCtor(CMapMgr* self)
	{
		return self;
	}
	public unsafe static void MapMgrDtor(CMapMgr* self)
	{
	}
	/// <summary>
	/// Draws grid lines covering the 100 by 25 unit area that MainDrawMap's background quad fills.
	/// </summary>
	public unsafe static void MapMgrDrawGrid(CMapMgr* self)
	{
		// Only when the int at offset 8 equals 1 is the grid drawn grey, with white restored
		// after. Any other value draws in the current colour.
		if (*(int*)((byte*)self + 8) == 1)
		{
			glColor3f(0.5f, 0.5f, 0.5f);
		}
		int y;
		int x = 0;
		while (x <= 100)
		{
			y = 0;
			while (y <= 25)
			{
				// Each GL_LINES batch emits a vertical line at x spanning y 0 to 25 and a
				// horizontal line at y spanning x 0 to 100.
				glBegin(1u);
				glVertex2f(1f * x, 25f);
				glVertex2f(1f * x, 0f);
				glVertex2f(0f, 1f * y);
				glVertex2f(100f, 1f * y);
				glEnd();
				y++;
			}
			x++;
		}
		if (*(int*)((byte*)self + 8) == 1)
		{
			glColor3f(1f, 1f, 1f);
		}
	}
	/// <summary>
	/// Draws a 4 by 4 button frame at (PosX, PosY), then icon texture 3 inset over it.
	/// </summary>
	public unsafe static void MapMgrDrawButton(CMapMgr* self, float PosX, float PosY, [MarshalAs(UnmanagedType.U1)] bool isSelected)
	{
		// 770 and 771 are GL_SRC_ALPHA and GL_ONE_MINUS_SRC_ALPHA, ordinary alpha blending, so
		// transparent texels of the frame and icon show what is beneath.
		glEnable(3042u);
		glBlendFunc(770u, 771u);
		glEnable(3553u);
		// A selected button uses interface texture 3; an unselected one uses interface texture 2.
		if (isSelected)
		{
			glBindTexture(3553u, TextureMgrGetInterface(TextureMgr, 3));
		}
		else
		{
			glBindTexture(3553u, TextureMgrGetInterface(TextureMgr, 2));
		}
		glBegin(7u);
		glTexCoord2f(0f, 1f);
		glVertex3f(0f + PosX, 0f + PosY, 0f);
		glTexCoord2f(1f, 1f);
		glVertex3f(4f + PosX, 0f + PosY, 0f);
		glTexCoord2f(1f, 0f);
		glVertex3f(4f + PosX, 4f + PosY, 0f);
		glTexCoord2f(0f, 0f);
		glVertex3f(0f + PosX, 4f + PosY, 0f);
		glEnd();
		// The icon quad is inset 0.5 on each side, giving a 3 by 3 square. For example, PosX −10
		// spans −9.5 to −6.5.
		glBindTexture(3553u, TextureMgrGetIcon(TextureMgr, 3));
		glBegin(7u);
		glTexCoord2f(0f, 1f);
		glVertex3f(0.5f + PosX, 0.5f + PosY, 0f);
		glTexCoord2f(1f, 1f);
		glVertex3f(3.5f + PosX, 0.5f + PosY, 0f);
		glTexCoord2f(1f, 0f);
		glVertex3f(3.5f + PosX, 3.5f + PosY, 0f);
		glTexCoord2f(0f, 0f);
		glVertex3f(0.5f + PosX, 3.5f + PosY, 0f);
		glEnd();
		// Both states are disabled so that later untextured drawing, such as the grid or cursor,
		// is not blended or textured.
		glDisable(3553u);
		glDisable(3042u);
	}
	/// <summary>
	/// Draws interface texture 4 as a rectangle whose size is chosen by the Size code.
	/// </summary>
	public unsafe static void MapMgrDrawPanel(CMapMgr* self, float PosX, float PosY, int Size)
	{
		float height;
		float width;
		width = (height = 0f);
		// Size 6 gives 3.84 by 1.5 and Size 7 doubles that to 7.68 by 3. Any other Size leaves
		// both at zero, a zero-area quad that shows nothing.
		if (Size == 6)
		{
			width = 3.84f;
			height = 1.5f;
		}
		else if (Size == 7)
		{
			width = 7.68f;
			height = 3f;
		}
		glEnable(3042u);
		glBlendFunc(770u, 771u);
		glEnable(3553u);
		glBindTexture(3553u, TextureMgrGetInterface(TextureMgr, 4));
		glBegin(7u);
		glTexCoord2f(0f, 1f);
		glVertex3f(0f + PosX, 0f + PosY, 0f);
		glTexCoord2f(1f, 1f);
		glVertex3f(width + PosX, 0f + PosY, 0f);
		glTexCoord2f(1f, 0f);
		glVertex3f(width + PosX, height + PosY, 0f);
		glTexCoord2f(0f, 0f);
		glVertex3f(0f + PosX, height + PosY, 0f);
		glEnd();
		glDisable(3553u);
		glDisable(3042u);
	}
	[SpecialName]
	public unsafe static CMonstersMgr* MonstersMgrCtor(CMonstersMgr* self)
	{
		return self;
	}
	public unsafe static void MonstersMgrDtor(CMonstersMgr* self)
	{
	}
	public unsafe static void MonstersMgrUpdate(CMonstersMgr* self)
	{
		int i = 0;
		while (i < 5)
		{
			i++;
		}
	}
	/// <summary>
	/// The float at offset 4 is the emitter's lifetime in seconds. −1 marks no limit, and
	/// ParticlesMgrDraw never expires the emitter while it holds that value.
	/// </summary>
	[SpecialName]
	public unsafe static CParticlesMgr* ParticlesMgrCtor(CParticlesMgr* self)
	{
		*(sbyte*)self = 0;
		*(sbyte*)((byte*)self + 1) = 0;
		*(float*)((byte*)self + 4) = -1f;
		return self;
	}
	public unsafe static void ParticlesMgrDtor(CParticlesMgr* self)
	{
	}
	/// <summary>
	/// Stores the emitter settings past the particle records, resets the first MaxParticles
	/// records, then sets the respawn flag at offset 1 so that dead particles are replaced.
	/// </summary>
	public unsafe static void ParticlesMgrCreate(CParticlesMgr* self, float XPos, float YPos, float ZPos, float XGrav, float YGrav, float ZGrav, float LifeSpan, float ParticleSize, int ArcThrown, int MaxParticles, [MarshalAs(UnmanagedType.U1)] bool SuddenDeath, float ColorR, float ColorG, float ColorB)
	{
		*(float*)((byte*)self + 560012) = XGrav;
		*(float*)((byte*)self + 560016) = YGrav;
		*(float*)((byte*)self + 560020) = ZGrav;
		*(float*)((byte*)self + 560024) = XPos;
		*(float*)((byte*)self + 560028) = YPos;
		*(float*)((byte*)self + 560032) = ZPos;
		*(float*)((byte*)self + 560036) = ColorR;
		*(float*)((byte*)self + 560040) = ColorG;
		*(float*)((byte*)self + 560044) = ColorB;
		*(float*)((byte*)self + 560048) = LifeSpan;
		*(float*)((byte*)self + 560052) = ParticleSize;
		*(int*)((byte*)self + 560056) = MaxParticles;
		*(int*)((byte*)self + 560064) = ArcThrown;
		*(bool*)((byte*)self + 560060) = SuddenDeath;
		// Records are 56 bytes each starting at offset 12, and the settings begin at 560012 = 12 +
		// 10000 × 56. MaxParticles must therefore stay at or below 10000 so that record writes
		// stay below the settings.
		int i = 0;
		while (i < *(int*)((byte*)self + 560056))
		{
			ParticlesMgrResetParticle(self, i);
			i++;
		}
		*(sbyte*)((byte*)self + 1) = 1;
	}
	/// <summary>
	/// Draws and advances every active particle by one fixed step per call, so the speed of motion
	/// depends on how often this is called, not on elapsed time.
	/// </summary>
	public unsafe static void ParticlesMgrDraw(CParticlesMgr* self)
	{
		glEnable(3553u);
		glEnable(3042u);
		// 770 with 1 is GL_SRC_ALPHA and GL_ONE, additive blending: overlapping particles brighten
		// each other.
		glBlendFunc(770u, 1u);
		// Offset 8 holds the start time in seconds. When elapsed time exceeds the lifetime, and
		// the lifetime is not the −1 sentinel, the respawn flag clears and particles die out
		// without replacement. For example, start 100.0 and lifetime 2 clear the flag once the
		// clock passes 102.0.
		if (GetTickCount() * 0.001f - *(float*)((byte*)self + 8) > *(float*)((byte*)self + 4))
		{
			if (*(float*)((byte*)self + 4) != -1f)
			{
				*(sbyte*)((byte*)self + 1) = 0;
			}
		}
		int i = 0;
		// Record layout at 12 + i × 56: offsets 0–8 hold position, 12–20 velocity, 24–32
		// acceleration, 36–44 colour in thousandths, 48 the fade step, and 52 the life, used as
		// alpha.
		while (i < *(int*)((byte*)self + 560056))
		{
			// With the byte at 560060 clear, life is used as alpha, so particles fade as life
			// drops. Otherwise glColor3f sets alpha to 1, so particles stay opaque until reset.
			if (*(byte*)((byte*)self + 560060) == 0)
			{
				glColor4f(*(float*)((byte*)self + 12 + i * 56 + 36) / 1000f, *(float*)((byte*)self + 12 + i * 56 + 40) / 1000f, *(float*)((byte*)self + 12 + i * 56 + 44) / 1000f, *(float*)((byte*)self + 12 + i * 56 + 52));
			}
			else
			{
				glColor3f(*(float*)((byte*)self + 12 + i * 56 + 36) / 1000f, *(float*)((byte*)self + 12 + i * 56 + 40) / 1000f, *(float*)((byte*)self + 12 + i * 56 + 44) / 1000f);
			}
			// Every particle uses interface texture 0, drawn as a square centred on its position
			// with side ParticleSize. For example, size 0.4 spans ±0.2.
			glBindTexture(3553u, TextureMgrGetInterface(TextureMgr, 0));
			glBegin(7u);
			glTexCoord2f(0f, 1f);
			glVertex3f(-*(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56), -*(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56 + 4), 0f + *(float*)((byte*)self + 12 + i * 56 + 8));
			glTexCoord2f(1f, 1f);
			glVertex3f(*(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56), -*(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56 + 4), 0f + *(float*)((byte*)self + 12 + i * 56 + 8));
			glTexCoord2f(1f, 0f);
			glVertex3f(*(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56), *(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56 + 4), 0f + *(float*)((byte*)self + 12 + i * 56 + 8));
			glTexCoord2f(0f, 0f);
			glVertex3f(-*(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56), *(float*)((byte*)self + 560052) / 2f + *(float*)((byte*)self + 12 + i * 56 + 4), 0f + *(float*)((byte*)self + 12 + i * 56 + 8));
			glEnd();
			*(float*)((byte*)self + 12 + i * 56) = *(float*)((byte*)self + 12 + i * 56) + *(float*)((byte*)self + 12 + i * 56 + 12) / 1000f;
			*(float*)((byte*)self + 12 + i * 56 + 4) = *(float*)((byte*)self + 12 + i * 56 + 4) + *(float*)((byte*)self + 12 + i * 56 + 16) / 1000f;
			*(float*)((byte*)self + 12 + i * 56 + 8) = *(float*)((byte*)self + 12 + i * 56 + 8) + *(float*)((byte*)self + 12 + i * 56 + 20) / 1000f;
			*(float*)((byte*)self + 12 + i * 56 + 12) = *(float*)((byte*)self + 12 + i * 56 + 12) + *(float*)((byte*)self + 12 + i * 56 + 24) / 1000f;
			*(float*)((byte*)self + 12 + i * 56 + 16) = *(float*)((byte*)self + 12 + i * 56 + 16) + *(float*)((byte*)self + 12 + i * 56 + 28) / 1000f;
			*(float*)((byte*)self + 12 + i * 56 + 20) = *(float*)((byte*)self + 12 + i * 56 + 20) + *(float*)((byte*)self + 12 + i * 56 + 32) / 1000f;
			*(float*)((byte*)self + 12 + i * 56 + 52) = *(float*)((byte*)self + 12 + i * 56 + 52) - *(float*)((byte*)self + 12 + i * 56 + 48);
			// The lines above add velocity/1000 to position, acceleration/1000 to velocity, and
			// subtract the fade step from life. For example, a velocity of 250 moves 0.25 units
			// per call. A record is reset only once life reaches 0 while the respawn flag is 1.
			// After expiry, records keep moving and drawing with life below zero.
			if (*(float*)((byte*)self + 12 + i * 56 + 52) <= 0f && *(byte*)((byte*)self + 1) == 1)
			{
				ParticlesMgrResetParticle(self, i);
			}
			i++;
		}
		// Restores opaque white and disables texturing and blending for the drawing that follows.
		glColor4f(1f, 1f, 1f, 1f);
		glDisable(3553u);
		glDisable(3042u);
	}
	/// <summary>
	/// Subtracts MoveBy from the emitter Y stored at 560028. For example, Y 5 with MoveBy 2 becomes
	/// 3.
	/// </summary>
	public unsafe static void ParticlesMgrMoveY(CParticlesMgr* self, float MoveBy)
	{
		*(float*)((byte*)self + 560028) = *(float*)((byte*)self + 560028) - MoveBy;
	}
	/// <summary>
	/// Subtracts MoveBy from the emitter X stored at 560024.
	/// </summary>
	public unsafe static void ParticlesMgrMoveX(CParticlesMgr* self, float MoveBy)
	{
		*(float*)((byte*)self + 560024) = *(float*)((byte*)self + 560024) - MoveBy;
	}
	[SpecialName]
	public unsafe static CTextureMgr* TextureMgrCtor(CTextureMgr* self)
	{
		return self;
	}
	public unsafe static void TextureMgrDtor(CTextureMgr* self)
	{
	}
	/// <summary>
	/// Texture names are uint tables at fixed offsets. The gaps between the bases (16, 56, 76, 276,
	/// 316, 356) leave room for 10 textures, 5 backgrounds, 50 tiles, 10 sprites and 10 interface
	/// images. There is no range check; TextureID 2 here reads offset 24.
	/// </summary>
	public unsafe static uint TextureMgrGetTexture(CTextureMgr* self, int TextureID)
	{
		return (uint)*(int*)((byte*)self + 16 + TextureID * 4);
	}
	public unsafe static uint TextureMgrGetBackground(CTextureMgr* self, int TextureID)
	{
		return (uint)*(int*)((byte*)self + 56 + TextureID * 4);
	}
	public unsafe static uint TextureMgrGetTile(CTextureMgr* self, int TextureID)
	{
		return (uint)*(int*)((byte*)self + 76 + TextureID * 4);
	}
	public unsafe static uint TextureMgrGetSprite(CTextureMgr* self, int TextureID)
	{
		return (uint)*(int*)((byte*)self + 276 + TextureID * 4);
	}
	/// <summary>
	/// For example, TextureID 3 reads offset 328, the name that MapMgrDrawButton binds for a
	/// selected frame.
	/// </summary>
	public unsafe static uint TextureMgrGetInterface(CTextureMgr* self, int TextureID)
	{
		return (uint)*(int*)((byte*)self + 316 + TextureID * 4);
	}
	public unsafe static uint TextureMgrGetIcon(CTextureMgr* self, int TextureID)
	{
		return (uint)*(int*)((byte*)self + 356 + TextureID * 4);
	}
	/// <summary>
	/// Zeroes the blink timer at 64, the blink flag at 61, the byte at 0 and the 50-byte text
	/// buffer at offsets 1 to 50, so the text starts empty.
	/// </summary>
	[SpecialName]
	public unsafe static CTyping* TypingCtor(CTyping* self)
	{
		*(float*)((byte*)self + 64) = 0f;
		*(sbyte*)((byte*)self + 61) = 0;
		*(sbyte*)self = 0;
		int i = 0;
		while (i < 50)
		{
			*(sbyte*)((byte*)self + 1 + i) = 0;
			i++;
		}
		return self;
	}
	/// <summary>
	/// Scans the buffer from offset 1 and stops at the first zero byte or at the limit held as an
	/// int at offset 52. For example, "hi" with limit 50 gives 2, and a buffer with no zero before
	/// the limit gives the limit.
	/// </summary>
	public unsafe static int TypingGetLength(CTyping* self)
	{
		int i = 0;
		int length;
		while (true)
		{
			if (i >= *(int*)((byte*)self + 52))
			{
				length = *(int*)((byte*)self + 52);
				break;
			}
			if (*(sbyte*)((byte*)self + 1 + i) == 0)
			{
				length = i;
				break;
			}
			i++;
		}
		return length;
	}
	/// <summary>
	/// Zeroes the last character, shortening the text by one. An empty buffer has length 0, so
	/// nothing is written.
	/// </summary>
	public unsafe static void TypingBackspace(CTyping* self)
	{
		if (TypingGetLength(self) - 1 >= 0)
		{
			*(sbyte*)((byte*)self + 1 + (TypingGetLength(self) - 1)) = 0;
		}
	}
	public unsafe static void TypingDrawCursor(CTyping* self, float BlinkyX, float BlinkyY)
	{
		// Toggles the blink flag at most once every 0.5 s. The float at 64 keeps the second of the
		// last toggle.
		if (GetTickCount() * 0.001f - *(float*)((byte*)self + 64) > 0.5f)
		{
			*(float*)((byte*)self + 64) = GetTickCount() * 0.001f;
			*(bool*)((byte*)self + 61) = *(byte*)((byte*)self + 61) == 0;
		}
		if (*(byte*)((byte*)self + 61) == 1)
		{
			glLineWidth(2f);
			glBegin(1u);
			glVertex2f(BlinkyX + 1.26f * (float)TypingGetLength(self), BlinkyY);
			glVertex2f(BlinkyX + 1.26f * (float)TypingGetLength(self), BlinkyY + 3.2f);
			glEnd();
		}
	}
	[SpecialName]
	public unsafe static CWeaponsMgr* WeaponsMgrCtor(CWeaponsMgr* self)
	{
		return self;
	}
	public unsafe static void WeaponsMgrDtor(CWeaponsMgr* self)
	{
	}
	public unsafe static void WeaponsMgrInit(CWeaponsMgr* self)
	{
	}
	/// <summary>
	/// A GUID is 16 bytes, so a bytewise compare decides equality. The result is 1 or 0 as a
	/// Win32-style BOOL.
	/// </summary>
	public unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		bool equal = memcmp(rguid1, rguid2, 16u) == 0;
		return equal ? 1 : 0;
	}
	public unsafe static int GuidEquals(_GUID* guidOne, _GUID* guidOther)
	{
		return IsEqualGUID(guidOne, guidOther);
	}
	/// <summary>
	/// The 256-byte state buffer at offset 4 holds one byte per scan code. Zeroing it makes every
	/// key report up.
	/// </summary>
	public unsafe static void KeyboardClear(CKeyboard* self)
	{
		memset((byte*)self + 4, 0, 256u);
	}
	/// <summary>
	/// A key counts as down when the high bit 0x80 of its state byte is set. KeyboardKeyUp is the
	/// exact complement, and any byte key stays within the 256 entries.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool KeyboardKeyDown(CKeyboard* self, byte key)
	{
		return (*(byte*)((byte*)self + 4 + key) & 0x80) != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool KeyboardKeyUp(CKeyboard* self, byte key)
	{
		return (*(byte*)((byte*)self + 4 + key) & 0x80) == 0;
	}
	/// <summary>
	/// Button bytes start at offset 36 and follow the same 0x80 rule. The movement ints sit at 24
	/// and 28 and the wheel at 32.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool MouseButtonDown(CMouse* self, int button)
	{
		return (*(byte*)((byte*)self + 36 + button) & 0x80) != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool MouseButtonUp(CMouse* self, int button)
	{
		return (*(byte*)((byte*)self + 36 + button) & 0x80) == 0;
	}
	public unsafe static int MouseGetWheel(CMouse* self)
	{
		return *(int*)((byte*)self + 32);
	}
	/// <summary>
	/// Converts the integer deltas to float as they are written out.
	/// </summary>
	public unsafe static void MouseGetMovement(CMouse* self, float* dx, float* dy)
	{
		*dx = *(int*)((byte*)self + 24);
		*dy = *(int*)((byte*)self + 28);
	}
	/// <summary>
	/// Clears the first two ints; the rest of the gamepad is left as allocated.
	/// </summary>
	[SpecialName]
	public unsafe static CGamepad* GamepadCtor(CGamepad* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}
	[SpecialName]
	public unsafe static CMouse* MouseCtor(CMouse* self)
	{
		return self;
	}
	/// <summary>
	/// Queries the shared Mouse rather than self, and reports false when there is no mouse.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputButtonDown(CInputSystem* self, int button)
	{
		int pressed;
		if (Mouse != null)
		{
			pressed = (MouseButtonDown(Mouse, button)) ? 1 : 0;
		}
		else
		{
			pressed = 0;
		}
		return pressed != 0;
	}
	/// <summary>
	/// Also reports false without a mouse, so in that case a button is neither down nor up.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputButtonUp(CInputSystem* self, int button)
	{
		int released;
		if (Mouse != null)
		{
			released = (MouseButtonUp(Mouse, button)) ? 1 : 0;
		}
		else
		{
			released = 0;
		}
		return released != 0;
	}
	/// <summary>
	/// Without a mouse, dx and dy are left untouched, so the caller's values survive.
	/// </summary>
	public unsafe static void InputGetMouseMovement(CInputSystem* self, float* dx, float* dy)
	{
		if (Mouse != null)
		{
			MouseGetMovement(Mouse, dx, dy);
		}
	}
	public unsafe static int InputGetMouseWheel(CInputSystem* self)
	{
		int wheel;
		if (Mouse != null)
		{
			wheel = MouseGetWheel(Mouse);
		}
		else
		{
			wheel = 0;
		}
		return wheel;
	}
	/// <summary>
	/// The sbyte key is cast to byte, so negative codes wrap to 128–255; for example, −1 reads
	/// entry 255. Reports false when there is no keyboard.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputKeyDown(CInputSystem* self, sbyte key)
	{
		int pressed;
		if (Keyboard != null)
		{
			byte b = (byte)key;
			pressed = (KeyboardKeyDown(Keyboard, b) ? 1 : 0);
		}
		else
		{
			pressed = 0;
		}
		return pressed != 0;
	}
	/// <summary>
	/// Reports false when there is no keyboard, so without one a key is neither down nor up.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputKeyUp(CInputSystem* self, sbyte key)
	{
		int released;
		if (Keyboard != null)
		{
			byte b = (byte)key;
			released = (KeyboardKeyUp(Keyboard, b) ? 1 : 0);
		}
		else
		{
			released = 0;
		}
		return released != 0;
	}
	/// <summary>
	/// Runs the destructor, then frees the memory only when bit 0 of flags is set. self is returned
	/// either way, so after a free the caller must not use it.
	/// </summary>
	public unsafe static void* KeyboardDeletingDtor(CKeyboard* self, uint flags)
	{
		KeyboardDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	/// <summary>
	/// Follows the same rule as KeyboardDeletingDtor: destroy, free on bit 0, return self.
	/// </summary>
	public unsafe static void* MouseDeletingDtor(CMouse* self, uint flags)
	{
		MouseDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	/// <summary>
	/// Acquires whichever devices exist and reports true whether or not any were present.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputAcquire(CInputSystem* self)
	{
		if (Keyboard != null)
		{
			KeyboardAcquire(Keyboard);
		}
		if (Mouse != null)
		{
			MouseAcquire(Mouse);
		}
		return true;
	}
	public unsafe static void InputUnacquire(CInputSystem* self)
	{
		if (Keyboard != null)
		{
			KeyboardUnacquire(Keyboard);
		}
		if (Mouse != null)
		{
			MouseUnacquire(Mouse);
		}
	}
	/// <summary>
	/// Refreshes each present device. Key and button queries read whatever state the last update
	/// left.
	/// </summary>
	public unsafe static void InputUpdate(CInputSystem* self)
	{
		if (Keyboard != null)
		{
			KeyboardUpdate(Keyboard);
		}
		if (Mouse != null)
		{
			MouseUpdate(Mouse);
		}
	}
	/// <summary>
	/// Draws a 1 by 1 white quad whose top-left is (x, −y). Mouse is read directly, so it must be
	/// non-null here.
	/// </summary>
	public unsafe static void InputDrawCursor(CInputSystem* self)
	{
		glColor3f(1f, 1f, 1f);
		glBegin(7u);
		glVertex2f(0f + *(float*)Mouse, -1f + -*(float*)((byte*)Mouse + 4));
		glVertex2f(1f + *(float*)Mouse, -1f + -*(float*)((byte*)Mouse + 4));
		glVertex2f(1f + *(float*)Mouse, 0f + -*(float*)((byte*)Mouse + 4));
		glVertex2f(0f + *(float*)Mouse, 0f + -*(float*)((byte*)Mouse + 4));
		glEnd();
	}
	/// <summary>
	/// The cursor moves first, so clicks in InputProcessMouse use this frame's position; typing
	/// runs last.
	/// </summary>
	public unsafe static void InputProcess(CInputSystem* self)
	{
		InputUpdateCursor(self);
		InputProcessMouse(self);
		InputProcessTyping(self);
	}
	/// <summary>
	/// Adds the relative mouse motion, scaled by the factor at Mouse+8, to the cursor position.
	/// DirectInput's lY grows downward, and so does the stored Y; drawing and picking negate it back.
	/// </summary>
	public unsafe static void InputUpdateCursor(CInputSystem* self)
	{
		// The deltas are staged in self at offsets 60 and 64, then scaled. For example, dx 3 with
		// factor 0.1 adds 0.3 to x.
		InputGetMouseMovement(self, (float*)((byte*)self + 60), (float*)((byte*)self + 64));
		*(float*)Mouse = *(float*)Mouse + *(float*)((byte*)Mouse + 8) * *(float*)((byte*)self + 60);
		*(float*)((byte*)Mouse + 4) = *(float*)((byte*)Mouse + 4) + *(float*)((byte*)Mouse + 8) * *(float*)((byte*)self + 64);
	}
	/// <summary>
	/// The left button passes true to MapMgrClick and the right button passes false. Both click flags are
	/// cleared on entry and again before returning, so they are set only during this call.
	/// </summary>
	public unsafe static void InputProcessMouse(CInputSystem* self)
	{
		*(sbyte*)((byte*)self + 69) = 0;
		*(sbyte*)((byte*)self + 70) = 0;
		if (InputButtonDown(self, 0))
		{
			// The stored Y is negated before the call, matching the orientation InputDrawCursor
			// draws. With both buttons held, MapMgrClick runs twice in one frame.
			MapMgrClick(MapMgr, *(float*)Mouse, -*(float*)((byte*)Mouse + 4), true);
			*(sbyte*)((byte*)self + 69) = 1;
		}
		if (InputButtonDown(self, 1))
		{
			MapMgrClick(MapMgr, *(float*)Mouse, -*(float*)((byte*)Mouse + 4), false);
			*(sbyte*)((byte*)self + 70) = 1;
		}
		InputGetMouseWheel(self);
		InputGetMouseWheel(self);
		if (*(byte*)((byte*)self + 69) != 0)
		{
			*(sbyte*)((byte*)self + 69) = 0;
		}
		if (*(byte*)((byte*)self + 70) != 0)
		{
			*(sbyte*)((byte*)self + 70) = 0;
		}
	}
	/// <summary>
	/// The latch at offset 68 is shared by backspace, space and the character scan, so only one
	/// edit is taken until the latch is cleared elsewhere. A character key sets the latch only when
	/// TypingAddKey accepts it.
	/// </summary>
	public unsafe static void InputProcessTyping(CInputSystem* self)
	{
		// Backspace (14) and Space (57) are tested before the character scan, so they claim the
		// latch first.
		if (InputKeyDown(self, 14) && *(byte*)((byte*)self + 68) == 0)
		{
			TypingBackspace(Typing);
			*(sbyte*)((byte*)self + 68) = 1;
		}
		if (InputKeyDown(self, 57) && *(byte*)((byte*)self + 68) == 0)
		{
			TypingAddSpace(Typing);
			*(sbyte*)((byte*)self + 68) = 1;
		}
		int i = 0;
		while (i < 63)
		{
			// The && chain short-circuits: TypingAddKey is called only for keys held while the
			// latch is clear, and its result decides whether the latch is set.
			if (InputKeyDown(self, (sbyte)i) && *(byte*)((byte*)self + 68) == 0 && TypingAddKey(Typing, i))
			{
				*(sbyte*)((byte*)self + 68) = 1;
			}
			i++;
		}
	}
	/// <summary>
	/// Scans codes 0 to 62, skipping 42 and 54 (left and right Shift). The result is true when none
	/// of the rest is held, so holding only Shift still gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputNoKeyPressed(CInputSystem* self)
	{
		bool result;
		int i = 0;
		while (true)
		{
			if (i >= 63)
			{
				result = true;
				break;
			}
			if (i != 42 && i != 54 && InputKeyDown(self, (sbyte)i))
			{
				result = false;
				break;
			}
			i++;
		}
		return result;
	}
	/// <summary>
	/// The same destroy-then-free rule, but FontsMgrDtor first deletes the three fonts' display
	/// lists.
	/// </summary>
	public unsafe static void* FontsMgrDeletingDtor(CFontsMgr* self, uint flags)
	{
		FontsMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* TextureMgrDeletingDtor(CTextureMgr* self, uint flags)
	{
		TextureMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	/// <summary>
	/// MusicDtor is the native music.dll destructor; bit 0 then frees the memory with the C runtime
	/// free.
	/// </summary>
	public unsafe static void* MusicDeletingDtor(CMusic* self, uint flags)
	{
		MusicDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* HudDeletingDtor(CHud* self, uint flags)
	{
		HudDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* TypingDeletingDtor(CTyping* self, uint flags)
	{
		TypingDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* ParticlesMgrDeletingDtor(CParticlesMgr* self, uint flags)
	{
		ParticlesMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* CharacterMgrDeletingDtor(CCharacterMgr* self, uint flags)
	{
		CharacterMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* MapMgrDeletingDtor(CMapMgr* self, uint flags)
	{
		MapMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* MonstersMgrDeletingDtor(CMonstersMgr* self, uint flags)
	{
		MonstersMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* WeaponsMgrDeletingDtor(CWeaponsMgr* self, uint flags)
	{
		WeaponsMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* CameraMgrDeletingDtor(CCameraMgr* self, uint flags)
	{
		CameraMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	public unsafe static void* BossMgrDeletingDtor(CBossMgr* self, uint flags)
	{
		BossMgrDtor(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}
	/// <summary>
	/// Every gl call here acts on the current rendering context, so one must be current before this
	/// runs. Always returns 1.
	/// </summary>
	public unsafe static int MainInitGL(CMain* self)
	{
		// 7425 is GL_SMOOTH shading. Below, 2929 (GL_DEPTH_TEST) is disabled, so later draws cover
		// earlier ones whatever their z. 515 is GL_LEQUAL, and 3152/4354 request the nicest
		// perspective correction.
		glShadeModel(7425u);
		glClearColor(0f, 0f, 0f, 0.5f);
		glClearDepth(1.0);
		glDisable(2929u);
		glDepthFunc(515u);
		glHint(3152u, 4354u);
		// Managers are initialised in a fixed order, and input is set up last with the ints at
		// offsets 0 and 4 of self.
		FontsMgrInit(FontsMgr);
		TextureMgrInit(TextureMgr);
		MusicInit(Music);
		CharacterMgrInit(CharacterMgr);
		MapMgrInit(MapMgr);
		MonstersMgrInit(MonstersMgr);
		WeaponsMgrInit(WeaponsMgr);
		CameraMgrInit(CameraMgr);
		BossMgrInit(BossMgr);
		InputInit(Input, *(int*)self, *(int*)((byte*)self + 4), false, 3u);
		// Button 7 is selected before the first menu frame, and the song starts with arguments −1
		// and 0.
		MainSelectButton(self, 7);
		MusicPlaySong(Music, -1, 0);
		return 1;
	}
	/// <summary>
	/// A zero height becomes 1 so the aspect division never divides by zero. For example, 800 by
	/// 600 gives aspect 1.333 with a 45 degree field, near plane 0.1 and far plane 100.
	/// </summary>
	public unsafe static void MainResize(CMain* self, int width, int height)
	{
		if (height == 0)
		{
			height = 1;
		}
		glViewport(0, 0, width, height);
		glMatrixMode(5889u);
		glLoadIdentity();
		gluPerspective(45.0, (float)width / (float)height, 0.1f, 100.0);
		glMatrixMode(5888u);
		glLoadIdentity();
	}
	/// <summary>
	/// The device context handle is stored as a pointer at offset 52.
	/// </summary>
	public unsafe static HDC__* MainGetHDC(CMain* self)
	{
		return *(HDC__**)((byte*)self + 52);
	}
	/// <summary>
	/// The active state is an int used as a boolean at offset 48.
	/// </summary>
	public unsafe static int MainIsActive(CMain* self)
	{
		return *(int*)((byte*)self + 48);
	}
	public unsafe static void MainSetActive(CMain* self, int truefalse)
	{
		*(int*)((byte*)self + 48) = truefalse;
	}
	public unsafe static int MainIsFullscreen(CMain* self)
	{
		return *(int*)((byte*)self + 40);
	}
	public unsafe static void MainSetFullscreen(CMain* self, int truefalse)
	{
		*(int*)((byte*)self + 40) = truefalse;
	}
	/// <summary>
	/// Key flags are ints from offset 60; for example, key 65 lives at offset 320. Offsets 60 to
	/// 1083 hold 256 entries before the frame-rate timer at 1084, and KeyNumber is not range
	/// checked.
	/// </summary>
	public unsafe static int MainGetKey(CMain* self, uint KeyNumber)
	{
		return *(int*)((byte*)self + 60 + KeyNumber * 4u);
	}
	public unsafe static void MainSetKey(CMain* self, uint KeyNumber, int truefalse)
	{
		*(int*)((byte*)self + 60 + KeyNumber * 4u) = truefalse;
	}
	/// <summary>
	/// Counts frames at 1088. Once more than one second has passed since the time at 1084, the
	/// count is published to offset 8 and restarted. For example, 60 frames in 1.02 s publish 60.
	/// </summary>
	public unsafe static void MainCountFps(CMain* self)
	{
		*(int*)((byte*)self + 1088) = *(int*)((byte*)self + 1088) + 1;
		if (GetTickCount() * 0.001f - *(float*)((byte*)self + 1084) > 1f)
		{
			*(int*)((byte*)self + 8) = *(int*)((byte*)self + 1088);
			*(int*)((byte*)self + 1088) = 0;
			*(float*)((byte*)self + 1084) = GetTickCount() * 0.001f;
		}
	}
	/// <summary>
	/// Draws a blue backdrop from −12 to 12 across and −10 to 10 up, a grid of size-6 panels, then
	/// the eight menu buttons.
	/// </summary>
	public unsafe static void MainDrawMenu(CMain* self)
	{
		glColor3f(0.25f, 0.3764f, 0.9725f);
		glBegin(7u);
		glVertex3f(-12f, -10f, 0f);
		glVertex3f(12f, -10f, 0f);
		glVertex3f(12f, 10f, 0f);
		glVertex3f(-12f, 10f, 0f);
		glEnd();
		glColor3f(1f, 1f, 1f);
		glPushMatrix();
		int column;
		// Panels sit at x = −11 + 6 × column and y = 5.5 − 3 × row. Row 0 column 0 is at (−11,
		// 5.5), and row 5 column 3 is at (7, −9.5).
		for (int row = 0; row < 6; row++)
		{
			for (column = 0; column < 4; column++)
			{
				MapMgrDrawPanel(MapMgr, -11f + 6f * (float)column, 5.5f - 3f * (float)row, 6);
			}
		}
		glPopMatrix();
		glPushMatrix();
		// Selection flags are the bytes at offsets 24 to 31, one per button. The buttons are laid
		// out three, two and three per row, with the middle row's centre left empty.
		MapMgrDrawButton(MapMgr, -10f, 4f, *(byte*)((byte*)self + 24) != 0);
		MapMgrDrawButton(MapMgr, -2.5f, 4f, *(byte*)((byte*)self + 25) != 0);
		MapMgrDrawButton(MapMgr, 5f, 4f, *(byte*)((byte*)self + 26) != 0);
		MapMgrDrawButton(MapMgr, -10f, -1.5f, *(byte*)((byte*)self + 27) != 0);
		MapMgrDrawButton(MapMgr, 5f, -1.5f, *(byte*)((byte*)self + 28) != 0);
		MapMgrDrawButton(MapMgr, -10f, -7f, *(byte*)((byte*)self + 29) != 0);
		MapMgrDrawButton(MapMgr, -2.5f, -7f, *(byte*)((byte*)self + 30) != 0);
		MapMgrDrawButton(MapMgr, 5f, -7f, *(byte*)((byte*)self + 31) != 0);
		glPopMatrix();
	}
	/// <summary>
	/// Draws background 0 over the 100 by 25 map area, then the optional layers and grid in that
	/// order. With depth testing off, later layers cover earlier ones.
	/// </summary>
	public unsafe static void MainDrawMap(CMain* self)
	{
		glEnable(3553u);
		glBindTexture(3553u, TextureMgrGetBackground(TextureMgr, 0));
		glBegin(7u);
		glTexCoord2f(0f, 1f);
		glVertex3f(0f, 0f, 0f);
		glTexCoord2f(1f, 1f);
		glVertex3f(100f, 0f, 0f);
		glTexCoord2f(1f, 0f);
		glVertex3f(100f, 25f, 0f);
		glTexCoord2f(0f, 0f);
		glVertex3f(0f, 25f, 0f);
		glEnd();
		glDisable(3553u);
		// MapMgr bytes 0, 2 and 3 switch layer 0, layer 1 and the grid on when non-zero.
		if (*(byte*)MapMgr != 0)
		{
			glPushMatrix();
			// Layer 0 is shifted 0.01 units along −z inside its own pushed matrix, so the shift
			// does not affect layer 1 or the grid.
			glTranslatef(0f, 0f, -0.01f);
			MapMgrDrawLayer(MapMgr, 0);
			glPopMatrix();
		}
		if (*(byte*)((byte*)MapMgr + 2) != 0)
		{
			glPushMatrix();
			MapMgrDrawLayer(MapMgr, 1);
			glPopMatrix();
		}
		if (*(byte*)((byte*)MapMgr + 3) != 0)
		{
			glPushMatrix();
			MapMgrDrawGrid(MapMgr);
			glPopMatrix();
		}
	}
}
