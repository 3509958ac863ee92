using System.Windows;

namespace lanraDex.EasiPlugins.Presenter.Views;

/// <summary>
/// The presenter's settings dialog.
/// </summary>
class SettingsWindow : Window
{
    public SettingsWindow()
    {
        Title = "Settings";
    }
}
