// Stand-in for the whiteboard host's registries of plugin assemblies: each keeps what it is handed.
using System.Collections.Generic;
using System.Reflection;

namespace Sytazo.EasiNote.Business;

public static class UIItemManager
{
    public static List<Assembly> Assemblies { get; } = new();

    public static void FindFrom(Assembly[] assemblies) => Assemblies.AddRange(assemblies);
}

public static class EasiNoteDocumentStorage
{
    public static class SaveInfoManager
    {
        public static List<Assembly> Assemblies { get; } = new();

        public static void Load(Assembly[] assemblies) => Assemblies.AddRange(assemblies);
    }
}
