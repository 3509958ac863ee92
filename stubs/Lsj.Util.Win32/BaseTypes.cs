// Replacement for the Lsj.Util.Win32 P/Invoke library, which no registry here serves: the Win32
// base types that MonitorWindowHelper uses, each laid out as its native type.
using System;

namespace Lsj.Util.Win32.BaseTypes;

public struct BOOL
{
    private int value;

    public static implicit operator bool(BOOL b) => b.value != 0;

    public static implicit operator BOOL(bool b) => new() { value = b ? 1 : 0 };
}

public struct DWORD
{
    private uint value;

    public static explicit operator DWORD(int v) => new() { value = (uint)v };
}

public struct HDC
{
    private IntPtr value;

    public static explicit operator HDC(IntPtr v) => new() { value = v };
}

public struct HWND
{
    private IntPtr value;

    public static explicit operator HWND(IntPtr v) => new() { value = v };
}

public struct HMONITOR
{
    private IntPtr value;

    public static explicit operator HMONITOR(IntPtr v) => new() { value = v };
}

public struct LPARAM
{
    private IntPtr value;

    public static explicit operator LPARAM(IntPtr v) => new() { value = v };
}
