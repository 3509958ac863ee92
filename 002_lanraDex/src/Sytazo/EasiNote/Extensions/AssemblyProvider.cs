/*
 * Runs the plugin: Run hands the Presenter Program type to EasiPlugin.RunAsync without awaiting
 * it, and OnEasiNoteReferenced reports the start event and then exports UI extensions.
 */
using System.Diagnostics;
using lanraDex.EasiPlugins;

namespace Sytazo.EasiNote.Extensions
{
    /// <summary>
    /// 声明启动类。
    /// </summary>
    public class AssemblyProvider
    {
        /// <summary>
        /// 执行插件的时候。
        /// </summary>
        private void OnEasiNoteReferenced()
        {
            EasiNoteEvents.ReportStarted();
            EnSdkAutoExport.Export();
        }

        /// <summary>
        /// 启动插件。
        /// </summary>
        [DebuggerStepThrough, DebuggerNonUserCode]
        public void Run()
        {
            EasiPlugin.RunAsync<lanraDex.EasiPlugins.Presenter.Program>();
        }
    }
}
