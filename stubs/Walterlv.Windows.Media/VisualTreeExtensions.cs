// Replacement for the Walterlv.Windows.Media library, which no registry here serves: the visual
// tree look-ups that PresenterUIPatchHandler calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Walterlv.Windows.Media;

public static class VisualTreeExtensions
{
    /// <summary>
    /// The topmost ancestor of the element in the visual tree, or the element itself.
    /// </summary>
    public static DependencyObject FindRoot(this DependencyObject element)
    {
        var parent = VisualTreeHelper.GetParent(element);
        return parent is null ? element : parent.FindRoot();
    }

    /// <summary>
    /// Every descendant of the element in the visual tree that is a <typeparamref name="T"/>.
    /// </summary>
    public static IEnumerable<T> FindDecendents<T>(this DependencyObject element)
    {
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
        {
            var child = VisualTreeHelper.GetChild(element, i);
            if (child is T found)
            {
                yield return found;
            }

            foreach (var descendant in child.FindDecendents<T>())
            {
                yield return descendant;
            }
        }
    }
}
