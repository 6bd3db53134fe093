/*
 * Lazily yields every descendant of a WPF element that is of type T, walking the visual tree
 * depth-first with parents before their children.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Oscilloscope.Common
{
    public static class VisualHelper
    {
        // Default traverse visual tree
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null) yield break;
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);
                // The search continues below a match, so nested matches are also returned.
                if (child is T children) yield return children;
                foreach (var childOfChildren in FindVisualChildren<T>(child)) yield return childOfChildren;
            }
        }
    }
}
