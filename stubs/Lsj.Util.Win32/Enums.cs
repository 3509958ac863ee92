// Replacement for the Lsj.Util.Win32 P/Invoke library: the Win32 flags that MonitorWindowHelper
// uses, with their Win32 values.
namespace Lsj.Util.Win32.Enums;

public enum MonitorDefaultFlags : uint
{
    MONITOR_DEFAULTTONEAREST = 2,
}

public enum SetWindowPosFlags : uint
{
    SWP_NOZORDER = 0x0004,
}
