using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace EvtaDor.Collections
{
    /// <summary>
    /// Texts of the controls by groups, key = prefix + name (or text) of the element (elements without a text keep theirs)
    /// </summary>
    public class LanguagesTexts
    {
        public static LanguagesTexts texts = new LanguagesTexts();

        private readonly Dictionary<string, Dictionary<string, string>> groups = new Dictionary<string, Dictionary<string, string>>();

        public void Add(string group, string key, string text)
        {
            if (!groups.TryGetValue(group, out Dictionary<string, string> items))
            {
                items = new Dictionary<string, string>();
                groups.Add(group, items);
            }
            items[key] = text;
        }

        /// <summary>
        /// Sets the texts of the control and of all named elements in it
        /// </summary>
        public void ToControl(FrameworkElement control, string group, string prefix = null)
        {
            if (control == null || group == null || !groups.TryGetValue(group, out Dictionary<string, string> items))
                return;
            ToElement(control, items, prefix ?? string.Empty);
        }

        private static void ToElement(object element, Dictionary<string, string> items, string prefix)
        {
            FrameworkElement fe = element as FrameworkElement;
            if (fe == null)
                return;

            // key: the element's name, else its text (labels carry their key as Content)
            string key = !string.IsNullOrEmpty(fe.Name) ? fe.Name : (fe as ContentControl)?.Content as string;
            if (!string.IsNullOrEmpty(key) && items.TryGetValue(prefix + key, out string text))
            {
                if (fe is TextBlock)
                    ((TextBlock)fe).Text = text;
                else if (fe is HeaderedContentControl)
                    ((HeaderedContentControl)fe).Header = text;
                else if (fe is HeaderedItemsControl)
                    ((HeaderedItemsControl)fe).Header = text;
                else if (fe is ContentControl && !(((ContentControl)fe).Content is UIElement))
                    ((ContentControl)fe).Content = text;
            }

            foreach (object child in LogicalTreeHelper.GetChildren(fe))
                ToElement(child, items, prefix);
        }
    }
}
