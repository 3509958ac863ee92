// Replacement for the Lsj.Util.Win32 P/Invoke library: the Win32 structures that
// MonitorWindowHelper uses.
using System.Runtime.InteropServices;
using Lsj.Util.Win32.BaseTypes;

namespace Lsj.Util.Win32.Structs;

public struct RECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct MONITORINFOEX
{
    public DWORD cbSize;
    public RECT rcMonitor;
    public RECT rcWork;
    public DWORD dwFlags;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string szDevice;
}
