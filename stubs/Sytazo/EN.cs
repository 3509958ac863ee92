// Stand-in for the whiteboard host (EasiNote) that loads the plugin; it is not rebuilt. The host
// fills these facts when it starts and leaves empty what it has nothing for.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Sytazo.Net.WebServices.EventReport;

namespace Sytazo.EasiNote;

/// <summary>
/// The host's state, as the plugin sees it.
/// </summary>
public static class EN
{
    public static class App
    {
        public static AppMode CurrentMode { get; set; }
    }

    public static class EditingBoardApi
    {
        public static bool IsLoaded { get; set; }

        public static UIElement? Board { get; set; }
    }

    public static class DisplayingBoardApi
    {
        public static UIElement? Board { get; set; }
    }

    public static class Path
    {
        public static string? ApplicationDataFolder { get; set; }
    }

    public static AppInfo Info { get; set; } = new();

    /// <summary>
    /// Null when the host was started without its command options.
    /// </summary>
    public static CommandOptions? CommandOptions { get; set; }

    /// <summary>
    /// Null when the host has no event collection service.
    /// </summary>
    public static EventCollection? Collection { get; set; }
}

/// <summary>
/// The host's product facts by name; a fact the host does not have is not found.
/// </summary>
public class AppInfo
{
    private readonly Dictionary<string, string> facts = new();

    public string this[string name]
    {
        get => facts[name];
        set => facts[name] = value;
    }

    public string ProductName => this[nameof(ProductName)];

    public string Version => this[nameof(Version)];
}

public class CommandOptions
{
    public bool IsCloud { get; set; }
}

public enum AppMode
{
    Whiteboard,
}

public static class ENCommands
{
    /// <summary>
    /// Shows the board from the current page on the display window.
    /// </summary>
    public static ICommand DisplayFormCurrent { get; } = new RoutedCommand();
}
