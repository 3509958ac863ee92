// Stand-in for the whiteboard host's window helpers.
using System.Windows;

namespace Sytazo.EasiNote.Utils.Windows;

public static class WindowExtensions
{
    public static bool? EnsureShowModalDialog(this Window window) => window.ShowDialog();
}
