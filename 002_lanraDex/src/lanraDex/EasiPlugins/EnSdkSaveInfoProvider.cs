/*
 * Loads an assembly's save info into the paint SaveInfoProvider, then into the document storage
 * SaveInfoManager.
 */
using System.Reflection;
using Sytazo.EasiNote.Business;
using Sytazo.Paint;

namespace lanraDex.EasiPlugins;

static class EnSdkSaveInfoProvider
{
    public static void AddStorage(Assembly assembly)
    {
        SaveInfoProvider.Load(assembly);
        EasiNoteDocumentStorage.SaveInfoManager.Load(new[] { assembly });
    }
}
