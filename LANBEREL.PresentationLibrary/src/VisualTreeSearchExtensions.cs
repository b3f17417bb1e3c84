using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Search of the visual tree below an element.
    /// </summary>
    public static class VisualTreeSearchExtensions
    {
        /// <summary>
        /// The first element of the given type below the element (depth first), or null.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            foreach (var child in parent.FindVisualChildrens<T>())
            {
                return child;
            }

            return null;
        }

        /// <summary>
        /// All elements of the given type below the element, depth first in visual order.
        /// </summary>
        public static IEnumerable<T> FindVisualChildrens<T>(this DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    yield return found;
                }

                foreach (var descendant in child.FindVisualChildrens<T>())
                {
                    yield return descendant;
                }
            }
        }
    }
}
