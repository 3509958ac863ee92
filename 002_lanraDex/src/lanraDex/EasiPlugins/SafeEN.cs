/*
 * Guards calls into the host's EN API so that a missing or changed host member yields a fallback
 * value instead of an exception. Each host access lives in its own NoInlining method called
 * through TryCatch, so errors raised while compiling or running it are caught there. Path and Info
 * names are computed once in static constructors, while Version, IsCloud and ShellDirectory are
 * queried on every read. Version falls back to the file version of the installed executable, found
 * through the 32-bit registry view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Sytazo.EasiNote;
using Sytazo.Net.WebServices.EventReport;
using Microsoft.Win32;

namespace lanraDex.EasiPlugins;

static class SafeEN
{
    /// <summary>
    /// Any exception runs the fallback and is then discarded.
    /// </summary>
    private static void TryCatch(Action @try, Action @catch)
    {
        try
        {
            @try();
        }
        catch (Exception)
        {
            @catch();
        }
    }

    private static T TryCatch<T>(Func<T> @try, Func<T> @catch)
    {
        try
        {
            return @try();
        }
        catch (Exception)
        {
            return @catch();
        }
    }

    public static class Path
    {
        static Path()
        {
            // The fallback is ApplicationData\Velsatec\EasiNote5; ConfigFile is built from
            // whichever path won, as AppData\Data\Configs.fkv.
            AppData = TryCatch(GetAppDataPath, () => new DirectoryInfo(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Velsatec", "EasiNote5")));
            ConfigFile = new FileInfo(System.IO.Path.Combine(AppData.FullName, "Data", "Configs.fkv"));
        }

        public static DirectoryInfo AppData { get; }

        public static FileInfo ConfigFile { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DirectoryInfo GetAppDataPath()
            => new DirectoryInfo(EN.Path.ApplicationDataFolder);
    }

    public static class Log
    {
        /// <summary>
        /// Evaluated on each read; falls back to the Log folder under AppData.
        /// </summary>
        public static DirectoryInfo ShellDirectory => TryCatch(GetShellDirectoryCore, () => Directory);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DirectoryInfo GetShellDirectoryCore()
            => new DirectoryInfo(Sytazo.IO.Log.LogFolder);

        /// <summary>
        /// Initializing this property runs Path's static constructor first.
        /// </summary>
        public static DirectoryInfo Directory { get; } = new DirectoryInfo(System.IO.Path.Combine(Path.AppData.FullName, "Log"));
    }

    public static class Info
    {
        static Info()
        {
            // These names also form GetInstalledENVersion's registry path, e.g.
            // SOFTWARE\Velsatec\EasiNote5 with the fallbacks.
            ProductName = TryCatch(GetProductName, () => "EasiNote5");
            ProductFamily = TryCatch(GetProductFamily, () => "Velsatec");
        }

        public static string ProductName { get; }
        public static string ProductFamily { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetProductName() => EN.Info.ProductName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetProductFamily() => EN.Info["ProductFamily"];

        /// <summary>
        /// A failure here runs GetInstalledENVersion.
        /// </summary>
        public static string Version => TryCatch(GetRealENVersion, GetInstalledENVersion);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetRealENVersion()
            => EN.Info.Version;

        /// <summary>
        /// 推测主程序的版本；主要用于在获取失败时作为后备方案。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetInstalledENVersion()
        {
            string? filePath = Read32(RegistryHive.LocalMachine,
                $"SOFTWARE\\{ProductFamily}\\{ProductName}",
                "ActualExePath");
            if (filePath is null || !File.Exists(filePath))
            {
                return "0.0.0.0";
            }

            // FileVersion is null when the file has no version resource.
            return FileVersionInfo.GetVersionInfo(filePath).FileVersion ?? "0.0.0.0";
        }

        public static bool IsCloud => TryCatch(() => EN.CommandOptions.IsCloud, () => true);
    }

    public static class Collection
    {
        public static void ReportEvent(string eventId, Dictionary<string, object> eventParams)
        {
            // The empty fallback drops any reporting failure silently.
            TryCatch(() => ReportEventCore(eventId, eventParams), () => { });
        }

        public static void ReportEvent(string eventId, string eventValue)
        {
            TryCatch(() => ReportEventCore(eventId, eventValue), () => { });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReportEventCore(string eventId, Dictionary<string, object> eventParams)
        {
            // No report is sent when the host's Collection is null.
            EN.Collection?.ReportEvent(eventId, eventParams);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReportEventCore(string eventId, string eventValue)
        {
            EN.Collection?.ReportEvent(eventId, eventValue);
        }
    }

    private static string? Read32(RegistryHive root, string path, string? key = null)
    {
        // Registry32 reads the 32-bit view, which on 64-bit Windows is the WOW6432Node branch; the
        // base key is disposed after the read.
        using var rootKey = RegistryKey.OpenBaseKey(root, RegistryView.Registry32);
        return ReadCore(rootKey, path, key);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static string? ReadCore(RegistryKey rootKey, string path, string? key = null)
    {
        using var pathKey = rootKey.OpenSubKey(path, false);
        // A missing subkey or value yields null; a null key name reads the key's default value.
        return (string?)pathKey?.GetValue(key, null);
    }
}
