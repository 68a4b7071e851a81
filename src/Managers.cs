using System;
using System.Runtime.InteropServices;

// The managers' init and drawing, the input devices and the typing functions that Module.cs calls.
internal partial class Module
{
	/// <summary>
	/// Builds the three bitmap fonts, 96 display lists each from character 32, at 13, 16 and 24
	/// pixels; the 13-pixel font is 6 pixels wide, the 1.26 HUD units a character that the typing
	/// cursor counts on.
	/// </summary>
	public unsafe static void FontsMgrInit(CFontsMgr* self)
	{
		int* heights = stackalloc int[3] { -13, -16, -24 };
		sbyte* face = CString("Courier New");
		for (int i = 0; i < 3; i++)
		{
			uint @base = glGenLists(96);
			SelectObject(MainGetHDC(Game), CreateFontA(heights[i], 0, 0, 0, 400, 0u, 0u, 0u, 0u, 4u, 0u, 4u, 0u, face));
			wglUseFontBitmapsA(MainGetHDC(Game), 32u, 96u, @base);
			*(int*)((byte*)self + i * 4) = (int)@base;
		}
	}
	/// <summary>
	/// Loads the textures that the screens draw: background 0, interface 0, 2, 3 and 4, icon 3 and
	/// tile 0, from the data folder under the folder the program is started from.
	/// </summary>
	public unsafe static void TextureMgrInit(CTextureMgr* self)
	{
		string[] files = { "background0", "interface0", "interface2", "interface3", "interface4", "icon3", "tile0" };
		int[] offsets = { 56, 316, 324, 328, 332, 368, 76 };
		pngInfo info;
		for (int i = 0; i < files.Length; i++)
		{
			// No mipmaps, the file's own alpha, repeat wrap and linear filters.
			*(int*)((byte*)self + offsets[i]) = (int)pngBind(CString("data/" + files[i] + ".png"), 0, -2, &info, 10497, 9729, 9729);
		}
	}
	public unsafe static void CharacterMgrInit(CCharacterMgr* self)
	{
	}
	public unsafe static void MonstersMgrInit(CMonstersMgr* self)
	{
	}
	public unsafe static void BossMgrInit(CBossMgr* self)
	{
	}
	/// <summary>
	/// Shows both layers and the grid in its grey tint, empties every tile and makes a left click
	/// place tile value 1, which draws tile texture 0.
	/// </summary>
	public unsafe static void MapMgrInit(CMapMgr* self)
	{
		*(sbyte*)self = 1;
		*(sbyte*)((byte*)self + 2) = 1;
		*(sbyte*)((byte*)self + 3) = 1;
		*(int*)((byte*)self + 4) = 1;
		*(int*)((byte*)self + 8) = 1;
		memset((byte*)self + 12, 0, 20000u);
	}
	/// <summary>
	/// Puts the camera over the centre of the 100 by 25 map, far enough back that a 45 degree view
	/// at 4:3 shows its whole width.
	/// </summary>
	public unsafe static void CameraMgrInit(CCameraMgr* self)
	{
		*(float*)self = 50f;
		*(float*)((byte*)self + 4) = 12.5f;
		*(float*)((byte*)self + 8) = 91f;
	}
	/// <summary>
	/// Draws each filled tile of a layer as a blended one-unit quad at its cell, column x and row y.
	/// Tiles are ints from offset 12, 25 rows of 100 per layer; a value n draws tile texture n - 1.
	/// </summary>
	public unsafe static void MapMgrDrawLayer(CMapMgr* self, int layer)
	{
		glEnable(3042u);
		glBlendFunc(770u, 771u);
		glEnable(3553u);
		for (int y = 0; y < 25; y++)
		{
			for (int x = 0; x < 100; x++)
			{
				int tile = *(int*)((byte*)self + 12 + ((layer * 25 + y) * 100 + x) * 4);
				if (tile != 0)
				{
					glBindTexture(3553u, TextureMgrGetTile(TextureMgr, tile - 1));
					glBegin(7u);
					glTexCoord2f(0f, 1f);
					glVertex3f(x, y, 0f);
					glTexCoord2f(1f, 1f);
					glVertex3f(x + 1f, y, 0f);
					glTexCoord2f(1f, 0f);
					glVertex3f(x + 1f, y + 1f, 0f);
					glTexCoord2f(0f, 0f);
					glVertex3f(x, y + 1f, 0f);
					glEnd();
				}
			}
		}
		glDisable(3553u);
		glDisable(3042u);
	}
	/// <summary>
	/// A left click puts the click tile in the layer 0 cell under (x, y) and a right click empties
	/// it; a point outside the map changes nothing.
	/// </summary>
	public unsafe static void MapMgrClick(CMapMgr* self, float x, float y, [MarshalAs(UnmanagedType.U1)] bool left)
	{
		if (x >= 0f && x < 100f && y >= 0f && y < 25f)
		{
			*(int*)((byte*)self + 12 + ((int)y * 100 + (int)x) * 4) = left ? *(int*)((byte*)self + 4) : 0;
		}
	}
	/// <summary>
	/// Respawns particle i at the emitter origin with a random velocity spread over ArcThrown, the
	/// gravity as its acceleration, the colour scaled by 1000, full alpha and a fade rate that a
	/// longer LifeSpan slows.
	/// </summary>
	public unsafe static void ParticlesMgrResetParticle(CParticlesMgr* self, int i)
	{
		float* particle = (float*)((byte*)self + 12 + i * 56);
		int arc = *(int*)((byte*)self + 560064);
		for (int axis = 0; axis < 3; axis++)
		{
			particle[axis] = *(float*)((byte*)self + 560024 + axis * 4);
			particle[3 + axis] = (float)(rand() % arc - arc / 2);
			particle[6 + axis] = *(float*)((byte*)self + 560012 + axis * 4);
			particle[9 + axis] = *(float*)((byte*)self + 560036 + axis * 4) * 1000f;
		}
		particle[12] = ((float)(rand() % 100) / 1000f + 0.003f) / *(float*)((byte*)self + 560048);
		particle[13] = 1f;
	}
	/// <summary>
	/// Opens DirectInput and, as flags ask, the keyboard (bit 1) and the mouse (bit 2), each in the
	/// foreground with exclusive or shared access. The cursor starts at the map's centre, moving
	/// about one map unit for six pixels of mouse motion.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputInit(CInputSystem* self, int hWnd, int hInstance, [MarshalAs(UnmanagedType.U1)] bool exclusive, uint flags)
	{
		Guid iid = new Guid("bf798030-483a-4da2-aa99-5d64ed369700");
		if (DirectInput8Create((HINSTANCE__*)hInstance, 2048u, (_GUID*)&iid, (void**)self, null) < 0)
		{
			return false;
		}
		uint level = exclusive ? 5u : 6u;
		if ((flags & 1u) != 0u)
		{
			Keyboard = (CKeyboard*)Alloc(sizeof(CKeyboard));
			Guid keyboard = new Guid("6f1d2b61-d5a0-11cf-bfc7-444553540000");
			if (!InputCreateDevice(self, (_GUID*)&keyboard, (void**)((byte*)Keyboard + 264), 256, hWnd, level))
			{
				return false;
			}
		}
		if ((flags & 2u) != 0u)
		{
			Mouse = MouseCtor((CMouse*)Alloc(sizeof(CMouse)));
			Guid mouse = new Guid("6f1d2b60-d5a0-11cf-bfc7-444553540000");
			if (!InputCreateDevice(self, (_GUID*)&mouse, (void**)((byte*)Mouse + 16), 16, hWnd, level))
			{
				return false;
			}
			*(float*)Mouse = 50f;
			*(float*)((byte*)Mouse + 4) = -12.5f;
			*(float*)((byte*)Mouse + 8) = 0.16f;
		}
		return true;
	}
	/// <summary>
	/// CreateDevice, SetDataFormat with a data format of the state's size, SetCooperativeLevel.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool InputCreateDevice(CInputSystem* self, _GUID* guid, void** device, int stateSize, int hWnd, uint level)
	{
		void* input = *(void**)self;
		if (((delegate* unmanaged[Stdcall]<void*, _GUID*, void**, void*, int>)(*(void***)input)[3])(input, guid, device, null) < 0)
		{
			return false;
		}
		// DIDATAFORMAT: size, object size, relative axes, state size.
		int* format = stackalloc int[8] { 32, 24, 2, stateSize, 0, 0, 0, 0 };
		return ((delegate* unmanaged[Stdcall]<void*, int*, int>)(*(void***)*device)[11])(*device, format) >= 0
			&& ((delegate* unmanaged[Stdcall]<void*, HWND__*, uint, int>)(*(void***)*device)[13])(*device, (HWND__*)hWnd, level) >= 0;
	}
	public unsafe static void InputDestroyDevice(void** device)
	{
		// Unacquire, then Release.
		InputDeviceCall(*device, 8);
		InputDeviceCall(*device, 2);
		*device = null;
	}
	public unsafe static int InputDeviceCall(void* device, int slot)
	{
		return device == null ? -1 : ((delegate* unmanaged[Stdcall]<void*, int>)(*(void***)device)[slot])(device);
	}
	public unsafe static int InputGetDeviceState(void* device, uint size, void* state)
	{
		return device == null ? -1 : ((delegate* unmanaged[Stdcall]<void*, uint, void*, int>)(*(void***)device)[9])(device, size, state);
	}
	public unsafe static void KeyboardDtor(CKeyboard* self)
	{
		InputDestroyDevice((void**)((byte*)self + 264));
	}
	public unsafe static void MouseDtor(CMouse* self)
	{
		InputDestroyDevice((void**)((byte*)self + 16));
	}
	public unsafe static void KeyboardAcquire(CKeyboard* self)
	{
		KeyboardClear(self);
		InputDeviceCall(*(void**)((byte*)self + 264), 7);
	}
	public unsafe static void MouseAcquire(CMouse* self)
	{
		InputDeviceCall(*(void**)((byte*)self + 16), 7);
	}
	public unsafe static void KeyboardUnacquire(CKeyboard* self)
	{
		InputDeviceCall(*(void**)((byte*)self + 264), 8);
	}
	public unsafe static void MouseUnacquire(CMouse* self)
	{
		InputDeviceCall(*(void**)((byte*)self + 16), 8);
	}
	/// <summary>
	/// Reads the 256 key bytes; when input was lost the keys read as up and the device is acquired
	/// again.
	/// </summary>
	public unsafe static void KeyboardUpdate(CKeyboard* self)
	{
		if (InputGetDeviceState(*(void**)((byte*)self + 264), 256u, (byte*)self + 4) < 0)
		{
			KeyboardAcquire(self);
		}
	}
	/// <summary>
	/// Reads DIMOUSESTATE; when input was lost there is no motion and no button, and the device is
	/// acquired again.
	/// </summary>
	public unsafe static void MouseUpdate(CMouse* self)
	{
		if (InputGetDeviceState(*(void**)((byte*)self + 16), 16u, (byte*)self + 24) < 0)
		{
			memset((byte*)self + 24, 0, 16u);
			MouseAcquire(self);
		}
	}
	/// <summary>
	/// Selects menu button n: one selection flag per button at bytes 24 to 31.
	/// </summary>
	public unsafe static void MainSelectButton(CMain* self, int n)
	{
		memset((byte*)self + 24, 0, 8u);
		*(sbyte*)((byte*)self + 24 + n) = 1;
	}
	public unsafe static void TypingDtor(CTyping* self)
	{
	}
	/// <summary>
	/// Appends the letter or digit of a DirectInput key code, upper case while a Shift key (42 or
	/// 54) is held, while the text is shorter than the limit at offset 52. True when it appended.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool TypingAddKey(CTyping* self, int key)
	{
		const string keys = "  1234567890    qwertyuiop    asdfghjkl     zxcvbnm";
		int length = TypingGetLength(self);
		if (key >= keys.Length || keys[key] == ' ' || length >= *(int*)((byte*)self + 52))
		{
			return false;
		}
		char c = keys[key];
		if (InputKeyDown(Input, 42) || InputKeyDown(Input, 54))
		{
			c = char.ToUpperInvariant(c);
		}
		*(sbyte*)((byte*)self + 1 + length) = (sbyte)c;
		return true;
	}
	public unsafe static void TypingAddSpace(CTyping* self)
	{
		int length = TypingGetLength(self);
		if (length < *(int*)((byte*)self + 52))
		{
			*(sbyte*)((byte*)self + 1 + length) = 32;
		}
	}
}
