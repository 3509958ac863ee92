using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Sytazo.EasiNote;
using Sytazo.EasiNote.Business;
using Sytazo.EasiNote.Extensions;
using Sytazo.IO;
using Sytazo.Net.WebServices.EventReport;

// Does the host's part: fills its facts as the host does when it starts, starts the plugin, then
// prints what the plugin handed to the host. Usage: HostExample.exe [version] [--cloud]
var appData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppData");
EN.Path.ApplicationDataFolder = appData;
Log.LogFolder = Path.Combine(appData, "Log");
EN.Info["ProductName"] = "EasiNote5";
EN.Info["ProductFamily"] = "Velsatec";
// With no version given, the host can't tell it.
if (args.FirstOrDefault(arg => !arg.StartsWith("--")) is { } version)
{
    EN.Info["Version"] = version;
}

EN.CommandOptions = new() { IsCloud = args.Contains("--cloud") };
var collection = new EventCollection();
EN.Collection = collection;

var provider = new AssemblyProvider();
provider.Run();
typeof(AssemblyProvider).GetMethod("OnEasiNoteReferenced", BindingFlags.Instance | BindingFlags.NonPublic)!
    .Invoke(provider, null);

if (collection.Reported.TryTake(out var report, TimeSpan.FromSeconds(10)))
{
    var values = report.Value is Dictionary<string, object> properties
        ? string.Join(", ", properties.Select(property => $"{property.Key}={property.Value}"))
        : report.Value;
    Console.WriteLine($"event {report.Key}: {values}");
}

foreach (var assembly in UIItemManager.Assemblies)
{
    Console.WriteLine($"UIItemManager.FindFrom: {assembly.GetName().Name}");
}

foreach (var (message, exception) in Log.Errors)
{
    Console.WriteLine($"Log.Error: {message} {exception.Message}");
}
