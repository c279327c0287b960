using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace XUtils.Others
{
    public static class GUIComponents
    {
        // all visual children (at any depth) of type T
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null) { yield break; }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T t) { yield return t; }
                foreach (T childOfChild in FindVisualChildren<T>(child)) { yield return childOfChild; }
            }
        }

        // first visual child of type T with the name, null when there is none
        public static T FindVisualChildByName<T>(DependencyObject parent, string name) where T : FrameworkElement
        {
            foreach (T child in FindVisualChildren<T>(parent))
            {
                if (child.Name == name) { return child; }
            }
            return null;
        }
    }
}
