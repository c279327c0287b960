// Stand-in for System.Windows.Controls.DataVisualization.Charting (WPF Toolkit, not served by NuGet here).
// Only the members 002's OsliciZebry (TaskOsliciZebry.ShowGraph/GraphOneEye) uses: a Chart with a title, linear X/Y axes
// and line series whose points come from ItemsSource through the Independent/DependentValueBinding paths.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum AxisOrientation
    {
        X,
        Y
    }

    public class LinearAxis
    {
        public object Title { get; set; }
        public AxisOrientation Orientation { get; set; }
        public double? Minimum { get; set; }
        public double? Maximum { get; set; }
        public double? Interval { get; set; }
        public bool ShowGridLines { get; set; }
    }

    public class LineDataPoint : Control
    {
    }

    public class LineSeries
    {
        internal Chart owner;
        private IEnumerable itemsSource;

        public object Title { get; set; }
        public Binding IndependentValueBinding { get; set; }
        public Binding DependentValueBinding { get; set; }
        public Style PolylineStyle { get; set; }
        public Style DataPointStyle { get; set; }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                owner?.plotArea.InvalidateVisual();
            }
        }

        internal Point[] Points()
        {
            if (itemsSource == null)
            {
                return new Point[0];
            }
            return itemsSource.Cast<object>().Select(item => new Point(Value(item, IndependentValueBinding), Value(item, DependentValueBinding))).ToArray();
        }

        private static double Value(object item, Binding binding)
        {
            // Only the public property named by Path.Path is read by reflection, so converters and
            // other Binding settings are ignored and a dotted path finds no property, unlike the
            // WPF Toolkit, which evaluates the full binding.
            object value = item.GetType().GetProperty(binding.Path.Path).GetValue(item);
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    public class Chart : UserControl
    {
        internal readonly PlotArea plotArea;
        private readonly ContentControl titleControl = new ContentControl() { HorizontalAlignment = HorizontalAlignment.Center };

        public Collection<LinearAxis> Axes { get; } = new Collection<LinearAxis>();
        public ObservableCollection<LineSeries> Series { get; } = new ObservableCollection<LineSeries>();
        public Style PlotAreaStyle { get; set; }

        public object Title
        {
            get { return titleControl.Content; }
            set { titleControl.Content = value; }
        }

        public Chart()
        {
            plotArea = new PlotArea(this);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(titleControl, Dock.Top);
            panel.Children.Add(titleControl);
            panel.Children.Add(plotArea);
            Content = panel;
            Series.CollectionChanged += (sender, e) =>
            {
                foreach (LineSeries series in Series)
                {
                    series.owner = this;
                }
                plotArea.InvalidateVisual();
            };
        }

        internal static object SetterValue(Style style, DependencyProperty property)
        {
            return style?.Setters.OfType<Setter>().FirstOrDefault(setter => setter.Property == property)?.Value;
        }
    }

    internal class PlotArea : FrameworkElement
    {
        private const double marginLeft = 70, marginBottom = 60, marginTop = 10, marginRight = 80;
        private readonly Chart chart;

        public PlotArea(Chart chart)
        {
            this.chart = chart;
        }

        protected override void OnRender(DrawingContext dc)
        {
            Rect plot = new Rect(marginLeft, marginTop, Math.Max(1, ActualWidth - marginLeft - marginRight), Math.Max(1, ActualHeight - marginTop - marginBottom));
            dc.DrawRectangle((Brush)Chart.SetterValue(chart.PlotAreaStyle, Panel.BackgroundProperty) ?? Brushes.White, new Pen(Brushes.Gray, 1), plot);

            LinearAxis axisX = chart.Axes.FirstOrDefault(axis => axis.Orientation == AxisOrientation.X) ?? new LinearAxis() { Orientation = AxisOrientation.X };
            LinearAxis axisY = chart.Axes.FirstOrDefault(axis => axis.Orientation == AxisOrientation.Y) ?? new LinearAxis() { Orientation = AxisOrientation.Y };
            // An axis without Minimum or Maximum spans 0 to 1 in this stub, whereas the WPF
            // Toolkit fits the range to the data.
            double minX = axisX.Minimum ?? 0, maxX = Math.Max(axisX.Maximum ?? 1, minX + 1e-6), minY = axisY.Minimum ?? 0, maxY = Math.Max(axisY.Maximum ?? 1, minY + 1e-6);
            double stepX = axisX.Interval > 0 ? axisX.Interval.Value : (maxX - minX) / 5, stepY = axisY.Interval > 0 ? axisY.Interval.Value : (maxY - minY) / 5;
            Func<Point, Point> toPlot = p => new Point(plot.Left + (p.X - minX) / (maxX - minX) * plot.Width, plot.Bottom - (p.Y - minY) / (maxY - minY) * plot.Height);

            // osy: popisky, mrizka, nazvy
            for (double x = minX; x <= maxX + 1e-9; x += stepX)
            {
                Point p = toPlot(new Point(x, minY));
                dc.DrawLine(new Pen(Brushes.Gray, 1), p, new Point(p.X, p.Y + 5));
                DrawText(dc, x.ToString("0.##", CultureInfo.CurrentCulture), new Point(p.X, p.Y + 6), 0.5, 0);
                if (axisX.ShowGridLines)
                    dc.DrawLine(new Pen(Brushes.LightGray, 1), p, new Point(p.X, plot.Top));
            }
            for (double y = minY; y <= maxY + 1e-9; y += stepY)
            {
                Point p = toPlot(new Point(minX, y));
                dc.DrawLine(new Pen(Brushes.Gray, 1), p, new Point(p.X - 5, p.Y));
                DrawText(dc, y.ToString("0.##", CultureInfo.CurrentCulture), new Point(p.X - 7, p.Y), 1, 0.5);
                if (axisY.ShowGridLines)
                    dc.DrawLine(new Pen(Brushes.LightGray, 1), p, new Point(plot.Right, p.Y));
            }
            DrawText(dc, axisX.Title?.ToString(), new Point(plot.Left + plot.Width / 2, plot.Bottom + 30), 0.5, 0);
            dc.PushTransform(new RotateTransform(-90, 12, plot.Top + plot.Height / 2));
            DrawText(dc, axisY.Title?.ToString(), new Point(12, plot.Top + plot.Height / 2), 0.5, 0);
            dc.Pop();

            // serie: lomena cara, body a legenda
            double legendY = plot.Top;
            foreach (LineSeries series in chart.Series)
            {
                // Only the Background setter of DataPointStyle and the StrokeThickness setter of
                // PolylineStyle are read, and a series without them is drawn black, unlike the WPF
                // Toolkit, which applies the whole style and takes series colors from its palette.
                Brush brush = (Brush)Chart.SetterValue(series.DataPointStyle, Control.BackgroundProperty) ?? Brushes.Black;
                Pen pen = new Pen(brush, (double?)Chart.SetterValue(series.PolylineStyle, Shapes.Shape.StrokeThicknessProperty) ?? 1);
                Point[] points = series.Points().Select(toPlot).ToArray();
                for (int i = 1; i < points.Length; i++)
                    dc.DrawLine(pen, points[i - 1], points[i]);
                foreach (Point p in points)
                    dc.DrawEllipse(brush, null, p, 4, 4);

                dc.DrawLine(pen, new Point(plot.Right + 10, legendY + 8), new Point(plot.Right + 30, legendY + 8));
                DrawText(dc, series.Title?.ToString(), new Point(plot.Right + 34, legendY), 0, 0);
                legendY += 20;
            }
        }

        private void DrawText(DrawingContext dc, string text, Point at, double alignX, double alignY)
        {
            if (string.IsNullOrEmpty(text))
                return;
            FormattedText formatted = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(chart.FontFamily, chart.FontStyle, chart.FontWeight, chart.FontStretch), chart.FontSize, chart.Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            dc.DrawText(formatted, new Point(at.X - formatted.Width * alignX, at.Y - formatted.Height * alignY));
        }
    }
}
