using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Sytazo.EasiNote;
using Sytazo.EasiNote.UI;
using Walterlv.Windows.Media;

namespace lanraDex.EasiPlugins.Presenter;

/// <summary>
/// The presenter plugin: puts its two buttons into the host window.
/// </summary>
class Program : EasiPlugin
{
    protected override void OnRunning()
    {
        var handler = new PresenterUIPatchHandler();
        var displayButton = new Button { Content = "display from the current page" };
        displayButton.Click += handler.DisplayFromCurrentButton_Click;
        var settingsButton = new Button { Content = "settings" };
        settingsButton.Click += handler.SettingsButton_Click;

        // The buttons sit beside the ShellFrameView, so that the handler finds it from their root.
        var window = Window.GetWindow(EN.EditingBoardApi.Board);
        var panel = (Panel)window.FindDecendents<ShellFrameView>().First().Parent;
        panel.Children.Add(new StackPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Top,
            Children = { displayButton, settingsButton },
        });
    }
}
