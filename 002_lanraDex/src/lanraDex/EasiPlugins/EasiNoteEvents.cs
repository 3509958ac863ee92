/*
 * Sends a plugin-loaded telemetry event to the host, picking the cloud or shell event name and
 * attaching metadata read from the executing assembly's attributes. BasicInfo is built once when
 * the type initializes and reused by every report. ReportStarted queues the send on a thread-pool
 * task, so the caller returns at once.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;

namespace lanraDex.EasiPlugins;

/// <summary>
/// EasiNote 事件统计类。
/// </summary>
sealed class EasiNoteEvents
{
    /// <summary>
    /// Event ids sent to the host; the nested Properties class holds the keys used in BasicInfo.
    /// </summary>
    static class Events
    {
        /// <summary>
        /// 云白板环境中加载插件。
        /// </summary>
        public const string LoadInCloud = "EasiPlugin_Load_Cloud";

        /// <summary>
        /// shell 白板环境中加载插件。
        /// </summary>
        public const string LoadInShell = "EasiPlugin_Load_Shell";

        public static class Properties
        {
            public const string ExtensionId = "extension_id";
            public const string ExtensionName = "extension_name";
            public const string CurrentVersion = "easiplugin_current_version";
        }
    }

    /// <summary>
    /// The version falls back from the informational version to AssemblyVersionAttribute to the
    /// file's FileVersion; id and name fall back to an empty string.
    /// </summary>
    static Dictionary<string, object> BasicInfo { get; } = new()
    {
        [Events.Properties.CurrentVersion] =
            Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
            ?? Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyVersionAttribute>()?.Version
            ?? FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion,
        [Events.Properties.ExtensionId] = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? "",
        [Events.Properties.ExtensionName] = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? "",
    };

    /// <summary>
    /// 上报插件已启动。
    /// </summary>
    internal static void ReportStarted()
    {
        Task.Run(() =>
        {
            // SafeEN.Info.IsCloud yields true when the host can't be queried, so a failed lookup
            // reports the cloud event.
            var eventId = SafeEN.Info.IsCloud ? Events.LoadInCloud : Events.LoadInShell;
            // ReportEvent swallows its own exceptions, so nothing escapes the task.
            SafeEN.Collection.ReportEvent(eventId, BasicInfo);
        });
    }
}
