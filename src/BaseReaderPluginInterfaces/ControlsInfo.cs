/*
 * Walks up the WPF visual tree from a starting element and returns the nearest element of type T,
 * counting the start element itself.
 */
using System.Windows;
using System.Windows.Media;

namespace BaseReaderPluginInterfaces
{
    public static class ControlsInfo
    {
        public static T TryFindParent<T>(DependencyObject _Child) where T : DependencyObject
        {
            DependencyObject current = _Child;

            // The loop ends on a match or on null, so it returns null when _Child is null or when
            // no element up to the root is a T.
            while (current != null && (current is T) == false)
            {
                current = VisualTreeHelper.GetParent(current);
            }

            return current as T;
        }
    }
}
