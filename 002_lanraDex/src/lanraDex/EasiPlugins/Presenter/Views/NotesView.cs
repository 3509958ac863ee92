using System.Windows;
using System.Windows.Controls;

namespace lanraDex.EasiPlugins.Presenter.Views;

/// <summary>
/// The presenter's notes, shown on the editing screen while the slides show on the other monitor.
/// </summary>
class NotesView : UserControl
{
    public NotesView()
    {
        Content = new TextBox
        {
            AcceptsReturn = true,
            TextWrapping = TextWrapping.Wrap,
        };
    }
}
