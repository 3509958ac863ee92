// Stand-in for the whiteboard host's paint save-info registry: it keeps what it is handed.
using System.Collections.Generic;
using System.Reflection;

namespace Sytazo.Paint;

public static class SaveInfoProvider
{
    public static List<Assembly> Assemblies { get; } = new();

    public static void Load(Assembly assembly) => Assemblies.Add(assembly);
}
