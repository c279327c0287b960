// Stand-in for Xceed.Wpf.Toolkit.ColorPicker (Extended WPF Toolkit, not served by NuGet here).
// Only what 002's config pages (TaskHessScreenConfig, OsliciZebryConfig) use: the control under the toolkit's XAML namespace and its SelectedColor.
// It is a drop-down of the named WPF colours; a colour set from code that has no name is added to the list.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public ColorPicker()
        {
            foreach (PropertyInfo property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                ItemFor((Color)property.GetValue(null), property.Name);
            }
            SelectionChanged += (sender, e) =>
            {
                if (SelectedItem is FrameworkElement item)
                {
                    SelectedColor = (Color)item.Tag;
                }
            };
        }

        private FrameworkElement ItemFor(Color color, string name)
        {
            foreach (FrameworkElement item in Items)
            {
                if ((Color)item.Tag == color)
                {
                    return item;
                }
            }
            Rectangle rectangle = new Rectangle() { Width = 40, Height = 14, Fill = new SolidColorBrush(color), Stroke = Brushes.Gray, Tag = color, ToolTip = name };
            Items.Add(rectangle);
            return rectangle;
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = (ColorPicker)d;
            Color? color = (Color?)e.NewValue;
            picker.SelectedItem = color.HasValue ? picker.ItemFor(color.Value, color.Value.ToString()) : null;
        }
    }
}
