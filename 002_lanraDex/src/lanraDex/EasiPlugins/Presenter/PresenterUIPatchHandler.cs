/*
 * Click handlers for presenter buttons in the host UI. Display-from-current acts only in
 * whiteboard mode with a loaded editing board. It runs the host command, moves the displaying
 * board's window to a monitor other than the editing board's, and shows a NotesView beside the
 * shell frame, reusing any it finds. Settings opens SettingsWindow as a modal dialog owned by the
 * editing board's window and styled from its resources.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Sytazo.EasiNote;
using Sytazo.EasiNote.UI;
using Sytazo.EasiNote.Utils.Windows;
using Sytazo.Paint;
using lanraDex.EasiPlugins.Presenter.Views;
using Walterlv.Windows.Media;
using Panel = System.Windows.Controls.Panel;

namespace lanraDex.EasiPlugins.Presenter;

class PresenterUIPatchHandler
{
    internal void DisplayFromCurrentButton_Click(object sender, RoutedEventArgs e)
    {
        if (EN.App.CurrentMode != AppMode.Whiteboard)
        {
            return;
        }

        if (!EN.EditingBoardApi.IsLoaded)
        {
            return;
        }

        // The command runs before both board windows are looked up and moved apart.
        ENCommands.DisplayFormCurrent.Execute(null);
        var editingWindow = Window.GetWindow(EN.EditingBoardApi.Board);
        var displayingWindow = Window.GetWindow(EN.DisplayingBoardApi.Board);
        MonitorWindowHelper.MoveWindowToDifferentMonitor(editingWindow, displayingWindow);

        if (sender is FrameworkElement fe)
        {
            // Searches from the visual root for the first ShellFrameView, whose parent panel holds
            // the covers.
            var shellFrameView = fe.FindRoot().FindDecendents<ShellFrameView>().FirstOrDefault();
            if (shellFrameView?.Parent is Panel panel)
            {
                // The cover is matched by runtime type name only, not by type.
                var displayingCover = panel.Children.OfType<Grid>().FirstOrDefault(x =>
                    x.GetType().Name == "DisplayingCover");

                NotesView? notesView;
                // With a cover the view goes inside it; otherwise it goes straight into the panel.
                if (displayingCover is not null)
                {
                    notesView = displayingCover.Children.OfType<NotesView>().FirstOrDefault();
                    if (notesView is null)
                    {
                        notesView = new NotesView();
                        displayingCover.Children.Add(notesView);
                    }
                }
                else
                {
                    notesView = panel.Children.OfType<NotesView>().FirstOrDefault();
                    if (notesView is null)
                    {
                        notesView = new NotesView();
                        // Index 1 places it right after the first child; the panel holds
                        // shellFrameView, so it has at least one child and the index is valid.
                        panel.Children.Insert(1, notesView);
                    }
                }

                // A view that a later click reuses is shown again here.
                notesView.Visibility = Visibility.Visible;
            }
        }
    }

    internal void SettingsButton_Click(object sender, RoutedEventArgs e)
    {
        var window = Window.GetWindow(EN.EditingBoardApi.Board);
        var settingsWindow = new SettingsWindow()
        {
            Owner = window,
        };
        // FindResource throws if "Style.Dialog" is not found in the window's resources.
        settingsWindow.Style = (Style)window.FindResource(@"Style.Dialog");
        settingsWindow.ShowInTaskbar = false;
        settingsWindow.EnsureShowModalDialog();
    }
}
