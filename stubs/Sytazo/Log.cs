// Stand-in for the whiteboard host's log: it keeps each error.
using System;
using System.Collections.Generic;

namespace Sytazo.IO;

public static class Log
{
    public static string? LogFolder { get; set; }

    public static List<(string Message, Exception Exception)> Errors { get; } = new();

    public static void Error(string message, Exception exception) => Errors.Add((message, exception));
}
