/*
 * Tests that SafeEN exposes the host facts HostFixture set and keeps a host event collection that
 * throws from reaching its callers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lanraDex.EasiPlugins;
using Sytazo.EasiNote;
using Sytazo.Net.WebServices.EventReport;
using Xunit;

namespace lanraDex.Tests;

[Collection("Host")]
public class SafeENTests
{
    private class FailingCollection : EventCollection
    {
        public override void ReportEvent(string eventId, Dictionary<string, object> eventParams) => throw new InvalidOperationException();

        public override void ReportEvent(string eventId, string eventValue) => throw new InvalidOperationException();
    }

    [Fact]
    public void TakesTheHostsFactsWhenTheHostHasThem()
    {
        Assert.Equal("TestProduct", SafeEN.Info.ProductName);
        Assert.Equal("TestFamily", SafeEN.Info.ProductFamily);
        // The config file is Data\Configs.fkv under the application data folder, and the shell log
        // folder is the host's LogFolder.
        Assert.Equal(Path.Combine(HostFixture.AppData, "Data", "Configs.fkv"), SafeEN.Path.ConfigFile.FullName);
        Assert.Equal(Path.Combine(HostFixture.AppData, "HostLog"), SafeEN.Log.ShellDirectory.FullName);

        var hostLog = Sytazo.IO.Log.LogFolder;
        // With no host log folder, the shell log directory falls back to Log under the application
        // data folder; the old value is restored for later tests.
        Sytazo.IO.Log.LogFolder = null;
        try
        {
            Assert.Equal(Path.Combine(HostFixture.AppData, "Log"), SafeEN.Log.ShellDirectory.FullName);
        }
        finally
        {
            Sytazo.IO.Log.LogFolder = hostLog;
        }
    }

    [Fact]
    public void AFailingHostCollectionNeverReachesTheCaller()
    {
        EN.Collection = new FailingCollection();

        // Passes only if neither overload's exception escapes.
        SafeEN.Collection.ReportEvent("event", new Dictionary<string, object>());
        SafeEN.Collection.ReportEvent("event", "value");
    }
}
