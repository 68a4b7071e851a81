/*
 * These structs declare no fields, only a size, so sizeof gives the byte count that Alloc zeroes
 * and that stack locals reserve; every offset Module reads or writes must fall inside that size.
 */
using System.Runtime.InteropServices;

// Native types that Module.cs names, opaque in the decompiler's style; Module reads their fields at byte offsets.
[StructLayout(LayoutKind.Sequential, Size = 1092)] internal struct CMain { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct CInputSystem { }
/// <summary>
/// Holds the 256 key-state bytes at 4 to 259, filled by KeyboardUpdate, then the device pointer at
/// 264, which ends the 272 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct CKeyboard { }
/// <summary>
/// Holds the cursor X and stored Y at 0 and 4, the speed at 8 and the device pointer at 16, then
/// the 16-byte DIMOUSESTATE at 24 to 39.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CMouse { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CGamepad { }
[StructLayout(LayoutKind.Sequential, Size = 68)] internal struct CTyping { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CHud { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CFontsMgr { }
[StructLayout(LayoutKind.Sequential, Size = 396)] internal struct CTextureMgr { }
/// <summary>
/// Particles of 56 bytes run from offset 12 up to the settings at 560012, room for exactly 10000,
/// and the arc int fills the last four bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 560068)] internal struct CParticlesMgr { }
/// <summary>
/// Has 12 bytes of flags and the click tile, then 20000 bytes of tiles: two layers of 25 rows of
/// 100 ints.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20012)] internal struct CMapMgr { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CCameraMgr { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CCharacterMgr { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct CMonstersMgr { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct CWeaponsMgr { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct CBossMgr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CMusic { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagMSG { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct tagWNDCLASSA { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct tagPIXELFORMATDESCRIPTOR { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 156)] internal struct _devicemodeA { }
/// <summary>
/// Sixteen bytes, the size of System.Guid, so InputInit can pass a Guid's address as this pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct pngInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HGLRC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HICON__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HMENU__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HFONT__ { }
[StructLayout(LayoutKind.Sequential)] internal struct _iobuf { }
