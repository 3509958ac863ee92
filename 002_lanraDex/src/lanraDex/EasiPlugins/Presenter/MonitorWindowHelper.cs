/*
 * Wraps Win32 monitor APIs to count displays and to move a WPF window onto a monitor other than
 * another window's. Both enumerations collect into a local through a callback that returns true to
 * keep going. Moving looks up the first window's nearest monitor, picks the first other monitor
 * rectangle and makes the second window fill it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using Lsj.Util.Win32;
using Lsj.Util.Win32.BaseTypes;
using Lsj.Util.Win32.Structs;
using static Lsj.Util.Win32.User32;

namespace lanraDex.EasiPlugins.Presenter;

public static class MonitorWindowHelper
{
    [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern BOOL EnumDisplayMonitors(
        [In] HDC hdc,
        nint lprcClip,
        [In] Monitorenumproc lpfnEnum,
        [In] LPARAM dwData);

    public static int GetMonitorCount()
    {
        var count = 0;
        // A null HDC and a zero clip rectangle enumerate every monitor in virtual-screen
        // coordinates.
        EnumDisplayMonitors((HDC)IntPtr.Zero, 0, (HMONITOR hMonitor, HDC hdc, in RECT pRect, LPARAM dwData) =>
        {
            count++;
            return true;
        }, default);
        return count;
    }

    private static List<RECT> GetMonitorRects()
    {
        var list = new List<RECT>();
        // pRect is copied into the list because RECT is a struct.
        EnumDisplayMonitors((HDC)IntPtr.Zero, 0, (HMONITOR hMonitor, HDC hdc, in RECT pRect, LPARAM dwData) =>
        {
            list.Add(pRect);
            return true;
        }, default);

        return list;
    }

    public static void MoveWindowToDifferentMonitor(System.Windows.Window theWindowToDetectMonitor,
        System.Windows.Window theWindowToMoveToOtherMonitor)
    {
        var theWindowToDetectMonitorHandle = new WindowInteropHelper(theWindowToDetectMonitor).Handle;
        var theWindowToMoveToOtherMonitorHandle = new WindowInteropHelper(theWindowToMoveToOtherMonitor).Handle;

        // MONITOR_DEFAULTTONEAREST returns a monitor even when the window is off-screen.
        var monitor = MonitorFromWindow((HWND)theWindowToDetectMonitorHandle, Lsj.Util.Win32.Enums.MonitorDefaultFlags.MONITOR_DEFAULTTONEAREST);
        MONITORINFOEX info = new();
        // cbSize must hold the struct size before GetMonitorInfo, which also tells the API to fill
        // the extended struct.
        info.cbSize = (DWORD)Marshal.SizeOf(info);
        if (GetMonitorInfo(monitor, ref info))
        {
            var rects = GetMonitorRects();
            // RECT compares by value. E.g. with monitors (0,0,1920,1080) and (1920,0,3840,1080)
            // and the window on the first, the second is chosen.
            var chooseRect = rects.FirstOrDefault(x => !Equals(x, info.rcMonitor));
            // With one monitor no rectangle differs, FirstOrDefault yields the all-zero RECT and
            // the window is not moved.
            if (!Equals(chooseRect, default(RECT)))
            {
                // For the example above this gives x 1920, y 0, width 1920, height 1080;
                // SWP_NOZORDER keeps the z order, so the zero insert-after handle is ignored.
                SetWindowPos((HWND)theWindowToMoveToOtherMonitorHandle,
                    (HWND)IntPtr.Zero,
                    chooseRect.left,
                    chooseRect.top,
                    chooseRect.right - chooseRect.left,
                    chooseRect.bottom - chooseRect.top,
                    Lsj.Util.Win32.Enums.SetWindowPosFlags.SWP_NOZORDER);
            }
        }
    }
}
