/*
 * Tags a class with one language text key; null text throws ArgumentNullException, and one is
 * allowed per class, not inherited.
 */
using System;

namespace lanraDex.EasiPlugins;

/// <summary>
/// 来自语言包的文本导出属性。
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
class LangExportAttribute : Attribute
{
    public LangExportAttribute(string text)
    {
        Text = text ?? throw new ArgumentNullException(nameof(text));
    }

    /// <summary>
    /// 记录中已经存在的键。
    /// </summary>
    public string Text { get; }
}
