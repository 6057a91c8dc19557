/*
 * Extension that climbs the WPF visual tree from source through each parent and returns the first
 * element of type T, source included, or null.
 */
using System.Windows;
using System.Windows.Media;

namespace PribeDex.Eyeshot_src.UI
{
    public static class Utilities
    {
        public static T VisualUpwardSearch<T>(this DependencyObject source) where T : DependencyObject
        {
            while (source != null && !(source is T))
            {
                source = VisualTreeHelper.GetParent(source);
            }

            return source as T;
        }
    }
}
