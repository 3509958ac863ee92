/*
 * Tests the plugin's start-up as the host triggers it. Each test sets the host's version and
 * command options, calls the non-public OnEasiNoteReferenced, and checks the start event reported
 * and whether the plugin's assembly reaches the UI item registry. Other tests plant a 32-bit
 * registry key naming an installed exe to check SafeEN.Info.Version when the host has no version,
 * and that a bad key is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using lanraDex.EasiPlugins;
using Sytazo.EasiNote;
using Sytazo.EasiNote.Business;
using Sytazo.EasiNote.Extensions;
using Sytazo.IO;
using Sytazo.Net.WebServices.EventReport;
using Microsoft.Win32;
using Xunit;

namespace lanraDex.Tests;

[Collection("Host")]
public class AssemblyProviderTests
{
    /// <summary>
    /// The assembly that declares EasiPlugin; a new enough host must receive exactly this one.
    /// </summary>
    private static readonly Assembly Plugin = typeof(EasiPlugin).Assembly;

    /// <summary>
    /// Calls OnEasiNoteReferenced as the host does, and waits for the start report.
    /// </summary>
    private static KeyValuePair<string, object> Reference(string version, CommandOptions? options)
    {
        // A fresh collection and a cleared registry keep reports and assemblies from earlier
        // tests, which live in static state, out of this call's checks.
        var collection = new EventCollection();
        EN.Collection = collection;
        EN.CommandOptions = options;
        EN.Info["Version"] = version;
        UIItemManager.Assemblies.Clear();
        typeof(AssemblyProvider).GetMethod("OnEasiNoteReferenced", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new AssemblyProvider(), null);
        // Waits up to ten seconds for the first report, failing the test when none arrives.
        Assert.True(collection.Reported.TryTake(out var report, TimeSpan.FromSeconds(10)));
        return report;
    }

    /// <summary>
    /// Runs the action for a host that can't tell its version, with the 32-bit key that names the
    /// installed exe; the key is removed again.
    /// </summary>
    private static void WithInstalledExe(object exePath, Action<RegistryKey> action)
    {
        var info = EN.Info;
        // An empty AppInfo has no Version fact, so SafeEN must take the version from the registry
        // key below, which sits under the family and product names HostFixture set.
        EN.Info = new AppInfo();
        using var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
        try
        {
            using (var key = machine.CreateSubKey(@"SOFTWARE\TestFamily\TestProduct"))
            {
                key.SetValue("ActualExePath", exePath);
            }

            action(machine);
        }
        finally
        {
            // Passing false tolerates a tree that the action has already deleted.
            machine.DeleteSubKeyTree(@"SOFTWARE\TestFamily", false);
            EN.Info = info;
        }
    }

    [Fact]
    public void ReportsTheShellStartWithThePluginsVersionIdAndName()
    {
        var report = Reference("5.2.0.0", new() { IsCloud = false });

        Assert.Equal("EasiPlugin_Load_Shell", report.Key);
        var values = Assert.IsType<Dictionary<string, object>>(report.Value);
        Assert.StartsWith("1.0.0", (string)values["easiplugin_current_version"]);
        Assert.Equal("002_lanraDex", values["extension_id"]);
        Assert.Equal("002_lanraDex", values["extension_name"]);
    }

    [Fact]
    public void ReportsACloudStartWhenTheHostCannotTell()
    {
        Assert.Equal("EasiPlugin_Load_Cloud", Reference("5.2.0.0", null).Key);
    }

    [Fact]
    public void HandsThePluginToANewerHost()
    {
        // 5.1.19.2991 is the lowest version shown to receive the plugin, while 5.1.19.2990 and an
        // unparsable version receive nothing.
        Reference("5.1.19.2991", new());

        Assert.Equal(new[] { Plugin }, UIItemManager.Assemblies);
    }

    [Theory]
    [InlineData("5.1.19.2990")]
    [InlineData("not a version")]
    public void KeepsThePluginFromAnOlderOrUnknownHost(string version)
    {
        Reference(version, new());

        Assert.Empty(UIItemManager.Assemblies);
    }

    [Fact]
    public void ReadsTheInstalledVersionWhenTheHostCannotTell()
    {
        WithInstalledExe(typeof(UIItemManager).Assembly.Location, machine =>
        {
            // The version is read again on each call: once the key is gone the same property gives
            // 0.0.0.0.
            Assert.Equal("1.0.0.0", SafeEN.Info.Version);

            machine.DeleteSubKeyTree(@"SOFTWARE\TestFamily");
            Assert.Equal("0.0.0.0", SafeEN.Info.Version);
        });
    }

    [Theory]
    [InlineData("missing.exe")]
    [InlineData("xunit.runner.json")]
    public void GivesNoVersionForAnInstalledExeThatIsGoneOrHasNone(string file)
    {
        WithInstalledExe(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file),
            _ => Assert.Equal("0.0.0.0", SafeEN.Info.Version));
    }

    [Fact]
    public void LogsAFailureInTheExportInsteadOfThrowing()
    {
        Log.Errors.Clear();

        // A registry value that is not a string can't be read as the exe's path.
        WithInstalledExe(1, _ => EnSdkAutoExport.Export());

        Assert.IsType<InvalidCastException>(Assert.Single(Log.Errors).Exception);
    }
}
