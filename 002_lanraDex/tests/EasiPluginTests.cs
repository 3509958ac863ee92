/*
 * Tests EasiPlugin's static runner and the assembly loading seen after a run, using two minimal
 * plugins: one whose OnRunning returns and one whose OnRunning throws.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using lanraDex.EasiPlugins;
using Xunit;

namespace lanraDex.Tests;

[Collection("Host")]
public class EasiPluginTests
{
    private class RunningPlugin : EasiPlugin
    {
        protected override void OnRunning()
        {
        }
    }

    private class FailingPlugin : EasiPlugin
    {
        protected override void OnRunning() => throw new InvalidOperationException();
    }

    [Fact]
    public async Task RunAsyncTellsWhetherThePluginRan()
    {
        Sytazo.IO.Log.Errors.Clear();
        // A throwing plugin yields -1 with its exception logged once instead of rethrown; a plugin
        // that returns yields 0.
        Assert.Equal(-1, await EasiPlugin.RunAsync<FailingPlugin>());
        Assert.IsType<InvalidOperationException>(Assert.Single(Sytazo.IO.Log.Errors).Exception);
        Assert.Equal(0, await EasiPlugin.RunAsync<RunningPlugin>());
    }

    [Fact]
    public async Task LoadsAnAssemblyThatProbingMissesFromThePluginsFolder()
    {
        await EasiPlugin.RunAsync<RunningPlugin>();

        // The file is Lsj.Util.Win32.dll: the runtime's probing misses the name in other case.
        Assert.Equal("Lsj.Util.Win32", Assembly.Load("lsj.util.win32").GetName().Name);
    }

    [Fact]
    public async Task LeavesResourcesToTheRuntime()
    {
        await EasiPlugin.RunAsync<RunningPlugin>();
        var folder = Path.GetDirectoryName(typeof(EasiPlugin).Assembly.Location)!;
        var satellite = Path.Combine(folder, "Satellite.resources.dll");
        // A copy of another assembly under a .resources name sits in the plugin's folder, yet
        // loading that name still fails, so such names are not served from there.
        File.Copy(typeof(Sytazo.IO.Log).Assembly.Location, satellite, true);
        try
        {
            Assert.Throws<FileNotFoundException>(() => Assembly.Load("satellite.resources"));
        }
        finally
        {
            File.Delete(satellite);
        }
    }
}
