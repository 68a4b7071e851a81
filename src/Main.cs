using System;
using System.Runtime.InteropServices;

// The start: the objects, the window and GL context, the message loop and the frame.
internal partial class Module
{
	public unsafe static CMain* Game;
	public unsafe static CInputSystem* Input;
	public unsafe static CKeyboard* Keyboard;
	public unsafe static CMouse* Mouse;
	public unsafe static CTyping* Typing;
	public unsafe static CHud* Hud;
	public unsafe static CFontsMgr* FontsMgr;
	public unsafe static CTextureMgr* TextureMgr;
	public unsafe static CMusic* Music;
	public unsafe static CCharacterMgr* CharacterMgr;
	public unsafe static CMapMgr* MapMgr;
	public unsafe static CMonstersMgr* MonstersMgr;
	public unsafe static CWeaponsMgr* WeaponsMgr;
	public unsafe static CCameraMgr* CameraMgr;
	public unsafe static CBossMgr* BossMgr;
	public unsafe static CParticlesMgr* ParticlesMgr;

	public unsafe delegate int WindowProcedure(HWND__* hWnd, uint uMsg, uint wParam, int lParam);
	// Kept in a static field so the collector never frees what RegisterClassA holds.
	public unsafe static WindowProcedure WndProcDelegate = WndProc;
	public unsafe static sbyte* ClassName = CString("OpenGL");
	public unsafe static sbyte* FpsLabel = CString("FPS: ");

	public unsafe static sbyte* CString(string text)
	{
		return (sbyte*)Marshal.StringToHGlobalAnsi(text);
	}
	public unsafe static void* Alloc(int size)
	{
		return memset(@new((uint)size), 0, (uint)size);
	}
	public unsafe static int Main()
	{
		srand(GetTickCount());
		MainCreate();
		if (MessageBoxA(null, CString("Would you like to run in fullscreen mode?"), CString("Start fullscreen?"), 36u) == 6)
		{
			MainSetFullscreen(Game, 1);
		}
		if (CreateGLWindow(CString("Map Editor"), 640, 480, 16) == 0)
		{
			MainRelease();
			return 1;
		}
		tagMSG msg;
		bool done = false;
		while (!done)
		{
			if (PeekMessageA(&msg, null, 0u, 0u, 1u) != 0)
			{
				// WM_QUIT
				if (*(uint*)((byte*)&msg + 8) == 18u)
				{
					done = true;
				}
				else
				{
					TranslateMessage(&msg);
					DispatchMessageA(&msg);
				}
			}
			else if (MainIsActive(Game) != 0)
			{
				if (MainGetKey(Game, 27u) != 0)
				{
					done = true;
				}
				else
				{
					MainDrawScene(Game);
					SwapBuffers(MainGetHDC(Game));
				}
			}
		}
		KillGLWindow();
		MainRelease();
		return 0;
	}
	public unsafe static void MainCreate()
	{
		Game = (CMain*)Alloc(sizeof(CMain));
		Input = (CInputSystem*)Alloc(sizeof(CInputSystem));
		Typing = TypingCtor((CTyping*)Alloc(sizeof(CTyping)));
		*(int*)((byte*)Typing + 52) = 20;
		Hud = HudCtor((CHud*)Alloc(sizeof(CHud)));
		FontsMgr = FontsMgrCtor((CFontsMgr*)Alloc(sizeof(CFontsMgr)));
		TextureMgr = TextureMgrCtor((CTextureMgr*)Alloc(sizeof(CTextureMgr)));
		Music = MusicCtor((CMusic*)Alloc(sizeof(CMusic)));
		CharacterMgr = CharacterMgrCtor((CCharacterMgr*)Alloc(sizeof(CCharacterMgr)));
		MapMgr = MapMgrCtor((CMapMgr*)Alloc(sizeof(CMapMgr)));
		MonstersMgr = MonstersMgrCtor((CMonstersMgr*)Alloc(sizeof(CMonstersMgr)));
		WeaponsMgr = WeaponsMgrCtor((CWeaponsMgr*)Alloc(sizeof(CWeaponsMgr)));
		CameraMgr = CameraMgrCtor((CCameraMgr*)Alloc(sizeof(CCameraMgr)));
		BossMgr = BossMgrCtor((CBossMgr*)Alloc(sizeof(CBossMgr)));
		ParticlesMgr = ParticlesMgrCtor((CParticlesMgr*)Alloc(sizeof(CParticlesMgr)));
	}
	public unsafe static void MainRelease()
	{
		FontsMgrDeletingDtor(FontsMgr, 1u);
		TextureMgrDeletingDtor(TextureMgr, 1u);
		MusicDeletingDtor(Music, 1u);
		HudDeletingDtor(Hud, 1u);
		TypingDeletingDtor(Typing, 1u);
		ParticlesMgrDeletingDtor(ParticlesMgr, 1u);
		CharacterMgrDeletingDtor(CharacterMgr, 1u);
		MapMgrDeletingDtor(MapMgr, 1u);
		MonstersMgrDeletingDtor(MonstersMgr, 1u);
		WeaponsMgrDeletingDtor(WeaponsMgr, 1u);
		CameraMgrDeletingDtor(CameraMgr, 1u);
		BossMgrDeletingDtor(BossMgr, 1u);
		if (Keyboard != null)
		{
			KeyboardDeletingDtor(Keyboard, 1u);
			Keyboard = null;
		}
		if (Mouse != null)
		{
			MouseDeletingDtor(Mouse, 1u);
			Mouse = null;
		}
		// IDirectInput8A::Release
		InputDeviceCall(*(void**)Input, 2);
		delete(Input);
		delete(Game);
	}
	public unsafe static int CreateGLWindow(sbyte* title, int width, int height, int bits)
	{
		tagRECT rect;
		int* r = (int*)&rect;
		r[0] = 0;
		r[1] = 0;
		r[2] = width;
		r[3] = height;
		HINSTANCE__* instance = GetModuleHandleA(null);
		*(int*)((byte*)Game + 4) = (int)instance;
		tagWNDCLASSA wc;
		memset(&wc, 0, (uint)sizeof(tagWNDCLASSA));
		// CS_HREDRAW | CS_VREDRAW | CS_OWNDC, the window procedure, the instance, the default icon
		// and arrow, the class name.
		*(uint*)&wc = 35u;
		*(IntPtr*)((byte*)&wc + 8) = Marshal.GetFunctionPointerForDelegate(WndProcDelegate);
		*(HINSTANCE__**)((byte*)&wc + 24) = instance;
		*(HICON__**)((byte*)&wc + 32) = LoadIconA(null, (sbyte*)32517);
		*(HICON__**)((byte*)&wc + 40) = LoadCursorA(null, (sbyte*)32512);
		*(sbyte**)((byte*)&wc + 64) = ClassName;
		if (RegisterClassA(&wc) == 0)
		{
			return 0;
		}
		if (MainIsFullscreen(Game) != 0)
		{
			_devicemodeA mode;
			memset(&mode, 0, (uint)sizeof(_devicemodeA));
			*(short*)((byte*)&mode + 36) = (short)sizeof(_devicemodeA);
			*(uint*)((byte*)&mode + 40) = 1835008u;
			*(int*)((byte*)&mode + 104) = bits;
			*(int*)((byte*)&mode + 108) = width;
			*(int*)((byte*)&mode + 112) = height;
			// CDS_FULLSCREEN; a mode that can't be had leaves the game in a window.
			if (ChangeDisplaySettingsA(&mode, 4u) != 0)
			{
				MainSetFullscreen(Game, 0);
			}
		}
		uint exStyle = 262400u;
		uint style = 13565952u;
		if (MainIsFullscreen(Game) != 0)
		{
			// WS_EX_APPWINDOW and WS_POPUP, without the cursor.
			exStyle = 262144u;
			style = 2147483648u;
			ShowCursor(0);
		}
		AdjustWindowRectEx(&rect, style, 0, exStyle);
		HWND__* hWnd = CreateWindowExA(exStyle, ClassName, title, style | 100663296u, 0, 0, r[2] - r[0], r[3] - r[1], null, null, instance, null);
		*(int*)Game = (int)hWnd;
		if (hWnd == null)
		{
			KillGLWindow();
			return 0;
		}
		HDC__* hDC = GetDC(hWnd);
		*(HDC__**)((byte*)Game + 52) = hDC;
		tagPIXELFORMATDESCRIPTOR pfd;
		memset(&pfd, 0, (uint)sizeof(tagPIXELFORMATDESCRIPTOR));
		// Version 1, PFD_DRAW_TO_WINDOW | PFD_SUPPORT_OPENGL | PFD_DOUBLEBUFFER, RGBA, the colour bits
		// and a 16-bit depth buffer.
		*(short*)&pfd = (short)sizeof(tagPIXELFORMATDESCRIPTOR);
		*(short*)((byte*)&pfd + 2) = 1;
		*(uint*)((byte*)&pfd + 4) = 37u;
		*((byte*)&pfd + 9) = (byte)bits;
		*((byte*)&pfd + 23) = 16;
		int format = hDC == null ? 0 : ChoosePixelFormat(hDC, &pfd);
		if (format == 0 || SetPixelFormat(hDC, format, &pfd) == 0)
		{
			KillGLWindow();
			return 0;
		}
		HGLRC__* hRC = wglCreateContext(hDC);
		*(HGLRC__**)((byte*)Game + 32) = hRC;
		if (hRC == null || wglMakeCurrent(hDC, hRC) == 0)
		{
			KillGLWindow();
			return 0;
		}
		ShowWindow(hWnd, 5);
		SetForegroundWindow(hWnd);
		SetFocus(hWnd);
		MainResize(Game, width, height);
		if (MainInitGL(Game) == 0)
		{
			KillGLWindow();
			return 0;
		}
		return 1;
	}
	public unsafe static void KillGLWindow()
	{
		if (MainIsFullscreen(Game) != 0)
		{
			ChangeDisplaySettingsA(null, 0u);
			ShowCursor(1);
		}
		HGLRC__* hRC = *(HGLRC__**)((byte*)Game + 32);
		if (hRC != null)
		{
			wglMakeCurrent(null, null);
			wglDeleteContext(hRC);
			*(HGLRC__**)((byte*)Game + 32) = null;
		}
		HWND__* hWnd = (HWND__*)*(int*)Game;
		if (MainGetHDC(Game) != null)
		{
			ReleaseDC(hWnd, MainGetHDC(Game));
			*(HDC__**)((byte*)Game + 52) = null;
		}
		if (hWnd != null)
		{
			DestroyWindow(hWnd);
			*(int*)Game = 0;
		}
		UnregisterClassA(ClassName, (HINSTANCE__*)*(int*)((byte*)Game + 4));
	}
	public unsafe static int WndProc(HWND__* hWnd, uint uMsg, uint wParam, int lParam)
	{
		switch (uMsg)
		{
		case 6u: // WM_ACTIVATE
			MainSetActive(Game, (wParam & 0xFFFF) != 0 ? 1 : 0);
			if (MainIsActive(Game) != 0)
			{
				InputAcquire(Input);
			}
			else
			{
				InputUnacquire(Input);
			}
			return 0;
		case 16u: // WM_CLOSE
			PostQuitMessage(0);
			return 0;
		case 256u: // WM_KEYDOWN
			MainSetKey(Game, wParam, 1);
			return 0;
		case 257u: // WM_KEYUP
			MainSetKey(Game, wParam, 0);
			return 0;
		case 5u: // WM_SIZE: width and height in the low and high words
			MainResize(Game, lParam & 0xFFFF, (lParam >> 16) & 0xFFFF);
			return 0;
		}
		return DefWindowProcA(hWnd, uMsg, wParam, lParam);
	}
	/// <summary>
	/// One frame: Tab (cleared once taken) switches between the menu (screen 0) and the map
	/// editor (screen 1), then the HUD is drawn over either.
	/// </summary>
	public unsafe static void MainDrawScene(CMain* self)
	{
		glClear(16640u);
		glLoadIdentity();
		InputUpdate(Input);
		if (MainGetKey(self, 9u) != 0)
		{
			MainSetKey(self, 9u, 0);
			*(int*)((byte*)self + 12) = *(int*)((byte*)self + 12) == 0 ? 1 : 0;
		}
		if (*(int*)((byte*)self + 12) == 0)
		{
			glTranslatef(0f, 0f, -24f);
			MainDrawMenu(self);
		}
		else
		{
			MainDrawEditor(self);
		}
		MainDrawHud(self);
		MainCountFps(self);
	}
	/// <summary>
	/// Moves the cursor and takes clicks and typing, keeps the particle emitter on the cursor,
	/// then draws the map, the particles and the cursor from the camera.
	/// </summary>
	public unsafe static void MainDrawEditor(CMain* self)
	{
		float x = *(float*)Mouse;
		float y = *(float*)((byte*)Mouse + 4);
		InputProcess(Input);
		if (*(byte*)((byte*)ParticlesMgr + 1) == 0)
		{
			ParticlesMgrCreate(ParticlesMgr, x, -y, 0f, 0f, -2000f, 0f, 2f, 0.4f, 200, 200, false, 1f, 0.5f, 0.1f);
		}
		// The emitter's Move functions subtract, so the cursor's motion is passed negated; the
		// cursor's stored Y is the map's Y negated.
		ParticlesMgrMoveX(ParticlesMgr, x - *(float*)Mouse);
		ParticlesMgrMoveY(ParticlesMgr, *(float*)((byte*)Mouse + 4) - y);
		glTranslatef(-*(float*)CameraMgr, -*(float*)((byte*)CameraMgr + 4), -*(float*)((byte*)CameraMgr + 8));
		MainDrawMap(self);
		ParticlesMgrDraw(ParticlesMgr);
		InputDrawCursor(Input);
	}
	/// <summary>
	/// The FPS count on both screens and, on the map editor, the typed text with its cursor, in
	/// the HUD's 133 by 100 projection; the typing latch is cleared once no key is down.
	/// </summary>
	public unsafe static void MainDrawHud(CMain* self)
	{
		sbyte* text = stackalloc sbyte[16];
		sbyte* number = stackalloc sbyte[12];
		glMatrixMode(5889u);
		glPushMatrix();
		HudSetOrtho(Hud);
		strcpy(text, FpsLabel);
		strcat(text, itoa(*(int*)((byte*)self + 8), number, 10));
		glRasterPos2f(2f, 4f);
		FontsMgrPrint(FontsMgr, FontsMgrGetFont(FontsMgr, 0), text);
		if (*(int*)((byte*)self + 12) == 1)
		{
			glRasterPos2f(2f, 96f);
			FontsMgrPrint(FontsMgr, FontsMgrGetFont(FontsMgr, 0), (sbyte*)Typing + 1);
			TypingDrawCursor(Typing, 2f, 93.3f);
		}
		glMatrixMode(5889u);
		glPopMatrix();
		glMatrixMode(5888u);
		if (InputNoKeyPressed(Input))
		{
			*((byte*)Input + 68) = 0;
		}
	}
}
