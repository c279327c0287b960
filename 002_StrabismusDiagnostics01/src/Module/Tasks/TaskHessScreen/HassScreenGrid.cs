/*
 * Keeps three gray grid layers, each a Path drawing its own GeometryGroup, with stroke widths 6, 3
 * and 1. Callers add figures to the public geometry groups, set the shared clip and transform,
 * then call Draw to put all three paths on a canvas. The paths hold the groups themselves, so
 * clearing or adding children changes what is rendered without rebuilding a Path. A WPF element
 * can have only one parent, so the paths must leave an earlier canvas before Draw adds them again.
 */
namespace Module.Tasks.TaskHessScreen
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Brushes = XUtils.Graphics.Brushes;

    public class HassScreenGrid
    {
        /// <summary>
        /// Thickest layer, drawn at 6 px from geometryGroup10st; the 5st and 1st paths below use 3
        /// px and 1 px.
        /// </summary>
        public Path gridPath10st;
        public Path gridPath5st;
        public Path gridPath1st;

        public GeometryGroup geometryGroup10st = new GeometryGroup();
        public GeometryGroup geometryGroup5st = new GeometryGroup();
        public GeometryGroup geometryGroup1st = new GeometryGroup();

        public HassScreenGrid()
        {
            this.gridPath10st = new Path()
            {
                Stroke = Brushes.GetSolidColorBrush(Colors.Gray),
                StrokeThickness = 6,
                Data = this.geometryGroup10st
            };

            this.gridPath5st = new Path()
            {
                Stroke = Brushes.GetSolidColorBrush(Colors.Gray),
                StrokeThickness = 3,
                Data = this.geometryGroup5st
            };

            this.gridPath1st = new Path()
            {
                Stroke = Brushes.GetSolidColorBrush(Colors.Gray),
                StrokeThickness = 1,
                Data = this.geometryGroup1st
            };
        }

        public void Clear()
        {
            // Empties all three layers but keeps the Path objects, so paths already on a canvas
            // show nothing until new figures are added.
            this.geometryGroup10st.Children.Clear();
            this.geometryGroup5st.Children.Clear();
            this.geometryGroup1st.Children.Clear();
        }

        public Rect RectClip
        {
            set
            {
                // Each path gets its own RectangleGeometry with the same rectangle, so all layers
                // are cut to one area; the property has no getter.
                this.gridPath10st.Clip = new RectangleGeometry() { Rect = value };
                this.gridPath5st.Clip = new RectangleGeometry() { Rect = value };
                this.gridPath1st.Clip = new RectangleGeometry() { Rect = value };
            }
        }

        public TransformGroup RenderTransform
        {
            set
            {
                // All three paths get the same TransformGroup instance, so a later change to that
                // group moves every layer together.
                this.gridPath10st.RenderTransform =
                this.gridPath5st.RenderTransform =
                this.gridPath1st.RenderTransform = value;
            }
        }

        public void Draw(Canvas canvas, byte opacity)
        {
            // The byte is scaled so that 9 gives full opacity: a value of 3 gives about 0.33 and 9
            // gives 1.0.
            this.gridPath10st.Opacity = this.gridPath5st.Opacity = this.gridPath1st.Opacity = opacity / 9f;

            canvas.Children.Add(this.gridPath10st);
            canvas.Children.Add(this.gridPath5st);
            canvas.Children.Add(this.gridPath1st);
        }
    }
}
