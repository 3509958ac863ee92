/*
 * Registers this plugin assembly's UI items with the host whiteboard, only when the host reports a
 * version above 5.1.19.2990, and logs any failure instead of throwing.
 */
using System;
using System.Runtime.CompilerServices;
using Sytazo.EasiNote.Business;
using Sytazo.IO;

namespace lanraDex.EasiPlugins
{
    /// <summary>
    /// 自动进行 EnSdk 导出。
    /// </summary>
    sealed class EnSdkAutoExport
    {
        /// <summary>
        /// 导出插件程序集中的扩展。
        /// </summary>
        internal static void Export()
        {
            try
            {
                if (Version.TryParse(SafeEN.Info.Version, out var version))
                {
                    if (version > new Version(5, 1, 19, 2990))
                    {
                        ExportCore();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("插件向系统白板导出扩展时出错，很可能已经出现了兼容性问题。", e);
            }
        }

        /// <summary>
        /// Kept out of line so that a missing host type fails when this method is compiled, inside
        /// Export's try, not when Export itself is compiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExportCore()
        {
            UIItemManager.FindFrom(new[] { typeof(EnSdkAutoExport).Assembly });
        }
    }
}
