using System.IO;
using lanraDex.EasiPlugins;
using Sytazo.EasiNote;
using Xunit;

namespace lanraDex.Tests;

/// <summary>
/// Sets the host's facts before the plugin first reads them: SafeEN reads its folders and product
/// once per process.
/// </summary>
public class HostFixture
{
    public static readonly string AppData = Path.Combine(Path.GetTempPath(), "lanraDex.Tests");

    public HostFixture()
    {
        EN.Path.ApplicationDataFolder = AppData;
        Sytazo.IO.Log.LogFolder = Path.Combine(AppData, "HostLog");
        EN.Info = new AppInfo { ["ProductName"] = "TestProduct", ["ProductFamily"] = "TestFamily" };
        _ = SafeEN.Info.ProductName;
    }
}

/// <summary>
/// The tests that touch the host, which run one at a time.
/// </summary>
[CollectionDefinition("Host", DisableParallelization = true)]
public class HostCollection : ICollectionFixture<HostFixture>
{
}
