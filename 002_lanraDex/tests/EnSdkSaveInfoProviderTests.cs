/*
 * Checks that AddStorage hands one assembly, here the test assembly itself, to both the paint
 * save-info registry and the document storage's save-info manager.
 */
using lanraDex.EasiPlugins;
using Sytazo.EasiNote.Business;
using Sytazo.Paint;
using Xunit;

namespace lanraDex.Tests;

public class EnSdkSaveInfoProviderTests
{
    [Fact]
    public void AddStorageRegistersWithBothHostRegistries()
    {
        var assembly = typeof(EnSdkSaveInfoProviderTests).Assembly;

        EnSdkSaveInfoProvider.AddStorage(assembly);

        Assert.Contains(assembly, SaveInfoProvider.Assemblies);
        Assert.Contains(assembly, EasiNoteDocumentStorage.SaveInfoManager.Assemblies);
    }
}
