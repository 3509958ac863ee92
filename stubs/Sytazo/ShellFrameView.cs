// Stand-in for the whiteboard host's main window content.
using System.Windows.Controls;

namespace Sytazo.EasiNote.UI;

public class ShellFrameView : UserControl
{
}
