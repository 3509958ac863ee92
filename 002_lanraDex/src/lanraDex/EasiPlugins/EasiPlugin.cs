/*
 * Base for plugins started by the host. RunAsync first registers an AssemblyResolve handler that
 * searches this assembly's folder. It then builds the plugin and runs OnRunning synchronously,
 * returning an already completed task with 0 on success or -1 after logging the exception. The
 * resolver reuses an already loaded assembly with the same full name. It hands serializer and
 * satellite resource assemblies back to the runtime, and otherwise matches the requested simple
 * name against .dll and .exe file names.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace lanraDex.EasiPlugins
{
    /// <summary>
    /// 由 EasiNote 启动的插件。
    /// </summary>
    internal abstract class EasiPlugin
    {
        /// <summary>
        /// 运行插件。
        /// </summary>
        [DebuggerStepThrough, DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        internal static Task<int> RunAsync<TPlugin>() where TPlugin : EasiPlugin, new()
        {
            // Registered before TPlugin is constructed so that dependencies loaded by its
            // constructor or OnRunning can be resolved; each call adds one more handler.
            AppendEasiPluginDependencies();

            try
            {
                new TPlugin().OnRunning();

                return Task.FromResult(0);
            }
            catch (Exception e)
            {
                // The exception goes to the host's log; the code tells that the plugin failed.
                Sytazo.IO.Log.Error($"插件“{typeof(TPlugin).FullName}”运行时出错。", e);
                // -1 marks failure; the exception itself only reaches the log.
                return Task.FromResult(-1);
            }
        }

        /// <summary>
        /// 插件运行时执行。
        /// </summary>
        protected abstract void OnRunning();

        private static void AppendEasiPluginDependencies()
        {
            var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The directory is absolute, and Path.Combine returns a rooted second argument
            // unchanged, so the resolver searches this path as is.
            AssemblyResolver.AppendDirectories(directory);
        }

        private static class AssemblyResolver
        {
            internal static void AppendDirectories(params string[] directories)
            {
                AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                {
                    // 如果缓存中已经有了该程序集，则直接返回。
                    var alreadyLoaded =
                        AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == args.Name);
                    // The comparison uses the full display name, so a loaded assembly of another
                    // version or key does not match.
                    if (alreadyLoaded is not null)
                    {
                        return alreadyLoaded;
                    }

                    var name = new AssemblyName(args.Name);

                    // 假如是通过反射触发的资源加载，则交给系统加载。
                    if (name.Name.EndsWith(".xmlserializers", StringComparison.OrdinalIgnoreCase))
                        return null;
                    // Returning null lets the runtime carry on with its own lookup and fallback.
                    if (name.Name.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
                        return null;

                    var rootFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "";
                    foreach (var directory in directories)
                    {
                        // .dll files are listed before .exe files, and the first file whose name
                        // without extension equals the requested name, ignoring case, wins; the
                        // version is not checked.
                        var fileName = new[] { "*.dll", "*.exe" }
                            .SelectMany(x => Directory.EnumerateFiles(Path.Combine(rootFolder, directory), x))
                            .FirstOrDefault(x =>
                            {
                                try
                                {
                                    var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(x);
                                    return name.Name.Equals(fileNameWithoutExtension, StringComparison.OrdinalIgnoreCase);
                                }
                                // 让找不到的或是奇怪的文件跳过。
                                catch (BadImageFormatException)
                                {
                                    return false;
                                }
                                catch (Exception e)
                                {
                                    // 在开发调试环境下中断进程，在生产环境下中断加载不完整程序集导致的异常。 
                                    Debug.Fail(e.Message);
                                    // Debug.Fail only acts in builds with DEBUG defined; the
                                    // exception is rethrown in all builds.
                                    throw;
                                }
                            });
                        if (fileName is not null)
                        {
                            // LoadFrom loads the file by path into the load-from context.
                            return Assembly.LoadFrom(fileName);
                        }
                    }

                    // null means not found, so the load fails unless another handler supplies the
                    // assembly.
                    return null;
                };
            }
        }

        private class ExitedWithNonZeroStatusException : ApplicationException
        {
            /// <summary>
            /// The exit code appears in decimal and hex, e.g. -1 gives "-1 (0xffffffff)".
            /// </summary>
            public ExitedWithNonZeroStatusException(string commandLine, int exitCode) : base($"插件“{commandLine}”已退出，返回值为 {exitCode} (0x{exitCode:x})。")
            {
            }
        }

        /// <summary>
        /// Calls to this method compile away unless PLUGIN_IS_EN_DEPENDENT is defined; the body is
        /// empty.
        /// </summary>
        [Conditional("PLUGIN_IS_EN_DEPENDENT")]
        private static void ExportAssemblyToEasiNote()
        {
        }
    }
}
