/*
 * Drives the program's own code against a real GL window to check startup and teardown, map clicks
 * and the Tab switch, cursor motion, particle motion and respawn, typing, and the FPS count.
 * Parallel runs are off because every test builds and frees the same static objects in Module.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as Main does (the objects, then CreateGLWindow, which runs MainInitGL)
// and takes it down after; device state is set in the objects' memory as DirectInput would leave it.
public unsafe class GameTests : IDisposable
{
	/// <summary>
	/// Reads back one framebuffer pixel for the map colour check.
	/// </summary>
	[DllImport("libGL.so.1")]
	static extern void glReadPixels(int x, int y, int width, int height, uint format, uint type, byte* pixels);

	public GameTests()
	{
		Module.MainCreate();
		// The call returns 1 only after the window, pixel format, context and MainInitGL all
		// succeed.
		Assert.Equal(1, Module.CreateGLWindow(Module.CString("Tests"), 640, 480, 16));
	}

	public void Dispose()
	{
		// KillGLWindow reads its handles out of Game, so it has to run before MainRelease deletes
		// Game.
		Module.KillGLWindow();
		Module.MainRelease();
	}

	/// <summary>
	/// Reads a layer 0 tile. For example, cell (50, 12) is int 1250, at byte 12 + 5000.
	/// </summary>
	static int Tile(int x, int y) => *(int*)((byte*)Module.MapMgr + 12 + (y * 100 + x) * 4);

	static string Typed() => Marshal.PtrToStringAnsi((IntPtr)((byte*)Module.Typing + 1));

	// One frame of input: the keys held, InputProcess, then the HUD, which clears the typing latch once no key is down.
	static void Frame(params int[] held)
	{
		byte* keys = (byte*)Module.Keyboard + 4;
		for (int i = 0; i < 256; i++) keys[i] = 0;
		// The high bit marks a key as down in DirectInput's key-state bytes.
		foreach (int key in held) keys[key] = 0x80;
		Module.InputProcess(Module.Input);
		Module.MainDrawHud(Module.Game);
	}

	[Fact]
	public void StartBringsUpWindowFontsTexturesDevicesAndMenuThenTakesItDown()
	{
		byte* game = (byte*)Module.Game;
		Assert.NotEqual(0, *(int*)game);
		Assert.True(*(IntPtr*)(game + 32) != IntPtr.Zero);
		for (int i = 0; i < 3; i++) Assert.NotEqual(0u, Module.FontsMgrGetFont(Module.FontsMgr, i));
		Assert.NotEqual(0u, Module.TextureMgrGetBackground(Module.TextureMgr, 0));
		foreach (int i in new[] { 0, 2, 3, 4 }) Assert.NotEqual(0u, Module.TextureMgrGetInterface(Module.TextureMgr, i));
		Assert.NotEqual(0u, Module.TextureMgrGetIcon(Module.TextureMgr, 3));
		Assert.NotEqual(0u, Module.TextureMgrGetTile(Module.TextureMgr, 0));
		Assert.True(*(IntPtr*)((byte*)Module.Keyboard + 264) != IntPtr.Zero);
		Assert.True(*(IntPtr*)((byte*)Module.Mouse + 16) != IntPtr.Zero);
		// The menu starts with button 7 selected, and it is the only one of the eight flags that
		// is set.
		for (int n = 0; n < 8; n++) Assert.Equal(n == 7 ? 1 : 0, game[24 + n]);
		// The handles are nulled here, so the KillGLWindow in Dispose skips the context, the DC
		// and the window.
		Module.KillGLWindow();
		Assert.Equal(0, *(int*)game);
		Assert.True(*(IntPtr*)(game + 32) == IntPtr.Zero && *(IntPtr*)(game + 52) == IntPtr.Zero);
	}

	[Fact]
	public void ClicksEditTheCellUnderTheCursorAndTabShowsTheMap()
	{
		byte* mouse = (byte*)Module.Mouse;
		*(float*)mouse = 50.5f;
		*(float*)(mouse + 4) = -12.5f;
		// Byte 36 is the left button, the first button byte of DIMOUSESTATE at 24; byte 37 is the
		// right button.
		mouse[36] = 0x80;
		Module.InputProcess(Module.Input);
		// X 50.5 and stored Y -12.5 give map point (50.5, 12.5), so the click lands in cell (50,
		// 12) and sets the click tile 1.
		Assert.Equal(1, Tile(50, 12));
		mouse[36] = 0;
		mouse[37] = 0x80;
		Module.InputProcess(Module.Input);
		Assert.Equal(0, Tile(50, 12));
		// Left of the map, where a truncated column would be 0.
		*(float*)mouse = -0.5f;
		mouse[36] = 0x80;
		mouse[37] = 0;
		Module.InputProcess(Module.Input);
		// MapMgrClick's range check rejects x < 0 before (int)x would truncate -0.5 to column 0.
		Assert.Equal(0, Tile(0, 12));
		*(float*)mouse = 50.5f;
		// Puts tile 1 back in cell (50, 12) so the frame drawn below shows it.
		Module.InputProcess(Module.Input);

		*(float*)mouse = 10f;
		*(float*)(mouse + 4) = -20f;
		Module.MainSetKey(Module.Game, 9u, 1);
		// The frame takes the Tab key, clears it and flips the screen from 0 to 1.
		Module.MainDrawScene(Module.Game);
		Assert.Equal(1, *(int*)((byte*)Module.Game + 12));
		Assert.Equal(0, Module.MainGetKey(Module.Game, 9u));
		// The centre of cell (50, 12) on screen shows tile 0's colour.
		byte* pixel = stackalloc byte[4];
		// The camera is 91 units back with a 45 degree view, so 480 pixels span about 75 units,
		// roughly 6.4 pixels a unit. The cell's centre, 0.5 units right of the camera, therefore
		// falls near pixel (323, 240).
		glReadPixels(323, 240, 1, 1, 6408u, 5121u, pixel);
		Assert.Equal(new byte[] { 0xa0, 0x60, 0x30 }, new[] { pixel[0], pixel[1], pixel[2] });
	}

	[Fact]
	public void CursorMovesTheWayTheMouseMoves()
	{
		byte* mouse = (byte*)Module.Mouse;
		float x = *(float*)mouse, mapY = -*(float*)(mouse + 4);
		// Right and down: DirectInput's lY is positive downward, and the map's Y grows upward.
		*(int*)(mouse + 24) = 10;
		*(int*)(mouse + 28) = 10;
		// Offsets 24 and 28 are lX and lY, the first two ints of DIMOUSESTATE.
		Module.InputProcess(Module.Input);
		Assert.True(*(float*)mouse > x);
		Assert.True(-*(float*)(mouse + 4) < mapY);
	}

	[Fact]
	public void ParticlesAdvanceFadeAndRespawnAtTheOrigin()
	{
		CParticlesMgr* particles = Module.ParticlesMgr;
		Module.ParticlesMgrCreate(particles, 5f, 6f, 0f, 0f, -100f, 0f, 1f, 0.4f, 40, 10, false, 1f, 0.5f, 0.1f);
		float* first = (float*)((byte*)particles + 12);
		// After a reset, a particle sits at the origin with alpha, float 13, at 1.
		Assert.Equal(new[] { 5f, 6f, 1f }, new[] { first[0], first[1], first[13] });
		float velocityX = first[3];
		Module.ParticlesMgrDraw(particles);
		// Each draw adds one thousandth of the velocity, float 3, to the position.
		Assert.Equal(5f + velocityX / 1000f, first[0], 5);
		Assert.True(first[13] < 1f);
		// The Move functions subtract, so moving by -2 shifts the origin from 5 to 7.
		Module.ParticlesMgrMoveX(particles, -2f);
		// An almost faded particle respawns at the moved origin on the next draw.
		first[13] = 0.0001f;
		Module.ParticlesMgrDraw(particles);
		Assert.Equal(new[] { 7f, 6f, 1f }, new[] { first[0], first[1], first[13] });
	}

	[Fact]
	public void TypingTakesEachPressOnceWithShiftSpaceBackspaceAndTheLimit()
	{
		// Shift (42) together with key 50, which is 'm', types 'M'.
		Frame(42, 50);
		Frame();
		Frame(30);
		// The key held from the last frame is ignored, because the latch clears only on a frame
		// with no key down.
		Frame(30);
		Frame();
		Frame(57);
		Frame();
		Frame(3);
		Frame();
		Assert.Equal("Ma 2", Typed());
		// Key 14 removes one character, and holding it into a second frame removes nothing more.
		Frame(14);
		Frame(14);
		Frame();
		Assert.Equal("Ma ", Typed());
		for (int i = 0; i < 30; i++)
		{
			Frame(30);
			Frame();
		}
		// The limit of 20 set in MainCreate stops the appending.
		Assert.Equal(20, Typed().Length);
	}

	[Fact]
	public void FpsIsPublishedOnceASecondHasPassed()
	{
		byte* game = (byte*)Module.Game;
		float now = Module.GetTickCount() * 0.001f;
		*(float*)(game + 1084) = now;
		*(int*)(game + 1088) = 1;
		// Less than a second has passed, so the count only rises from 1 to 2 and the published FPS
		// stays 0.
		Module.MainCountFps(Module.Game);
		Assert.Equal(new[] { 0, 2 }, new[] { *(int*)(game + 8), *(int*)(game + 1088) });
		*(float*)(game + 1084) = now - 2f;
		// Two seconds have passed, so the count rises to 3, is published at offset 8 and is reset
		// to 0.
		Module.MainCountFps(Module.Game);
		Assert.Equal(new[] { 3, 0 }, new[] { *(int*)(game + 8), *(int*)(game + 1088) });
	}
}
