// Replacement for the Lsj.Util.Win32 P/Invoke library: the user32.dll functions that
// MonitorWindowHelper calls.
using System.Runtime.InteropServices;
using Lsj.Util.Win32.BaseTypes;
using Lsj.Util.Win32.Enums;
using Lsj.Util.Win32.Structs;

namespace Lsj.Util.Win32;

/// <summary>
/// Called by EnumDisplayMonitors once for each display monitor; returns false to stop.
/// </summary>
public delegate BOOL Monitorenumproc([In] HMONITOR hMonitor, [In] HDC hdcMonitor, [In] in RECT lprcMonitor, [In] LPARAM dwData);

public static class User32
{
    [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
    public static extern HMONITOR MonitorFromWindow([In] HWND hwnd, [In] MonitorDefaultFlags dwFlags);

    [DllImport("user32.dll", EntryPoint = "GetMonitorInfoW", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
    public static extern BOOL GetMonitorInfo([In] HMONITOR hMonitor, ref MONITORINFOEX lpmi);

    [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
    public static extern BOOL SetWindowPos([In] HWND hWnd, [In] HWND hWndInsertAfter, [In] int X, [In] int Y, [In] int cx, [In] int cy, [In] SetWindowPosFlags uFlags);
}
