// Stand-in for the Silverlight plug-in runtime: colours, brushes, transforms, geometry, shapes and storyboards.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Threading;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }

        public static bool operator ==(Color x, Color y) { return x.A == y.A && x.R == y.R && x.G == y.G && x.B == y.B; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color && this == (Color)o; }
        public override int GetHashCode() { return (A << 24) | (R << 16) | (G << 8) | B; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
    }

    public static class Colors
    {
        internal static readonly Dictionary<string, Color> Named = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase)
        {
            { "Black", Color.FromArgb(255, 0, 0, 0) }, { "Blue", Color.FromArgb(255, 0, 0, 255) },
            { "Brown", Color.FromArgb(255, 165, 42, 42) }, { "Cyan", Color.FromArgb(255, 0, 255, 255) },
            { "DarkGray", Color.FromArgb(255, 169, 169, 169) }, { "Gray", Color.FromArgb(255, 128, 128, 128) },
            { "Green", Color.FromArgb(255, 0, 128, 0) }, { "LightGray", Color.FromArgb(255, 211, 211, 211) },
            { "Magenta", Color.FromArgb(255, 255, 0, 255) }, { "Orange", Color.FromArgb(255, 255, 165, 0) },
            { "Purple", Color.FromArgb(255, 128, 0, 128) }, { "Red", Color.FromArgb(255, 255, 0, 0) },
            { "Transparent", Color.FromArgb(0, 255, 255, 255) }, { "White", Color.FromArgb(255, 255, 255, 255) },
            { "Yellow", Color.FromArgb(255, 255, 255, 0) }, { "LightGreen", Color.FromArgb(255, 144, 238, 144) },
            { "DarkGreen", Color.FromArgb(255, 0, 100, 0) }, { "Silver", Color.FromArgb(255, 192, 192, 192) },
        };

        public static Color Black { get { return Named["Black"]; } }
        public static Color Blue { get { return Named["Blue"]; } }
        public static Color Brown { get { return Named["Brown"]; } }
        public static Color Cyan { get { return Named["Cyan"]; } }
        public static Color DarkGray { get { return Named["DarkGray"]; } }
        public static Color Gray { get { return Named["Gray"]; } }
        public static Color Green { get { return Named["Green"]; } }
        public static Color LightGray { get { return Named["LightGray"]; } }
        public static Color Magenta { get { return Named["Magenta"]; } }
        public static Color Orange { get { return Named["Orange"]; } }
        public static Color Purple { get { return Named["Purple"]; } }
        public static Color Red { get { return Named["Red"]; } }
        public static Color Transparent { get { return Named["Transparent"]; } }
        public static Color White { get { return Named["White"]; } }
        public static Color Yellow { get { return Named["Yellow"]; } }
    }

    public class Brush : DependencyObject
    {
        public double Opacity { get; set; } = 1.0;
        public Transform Transform { get; set; }
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class GradientStop : DependencyObject
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }

    public sealed class GradientStopCollection : PresentationFrameworkCollection<GradientStop> { }

    public class GradientBrush : Brush
    {
        public GradientStopCollection GradientStops { get; set; } = new GradientStopCollection();
    }

    public sealed class LinearGradientBrush : GradientBrush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; } = new Point(1, 1);
    }

    public sealed class RadialGradientBrush : GradientBrush
    {
        public Point Center { get; set; } = new Point(0.5, 0.5);
        public Point GradientOrigin { get; set; } = new Point(0.5, 0.5);
        public double RadiusX { get; set; } = 0.5;
        public double RadiusY { get; set; } = 0.5;
    }

    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; }
        public override string ToString() { return Source; }
    }

    /// <summary>
    /// GeneralTransform and the transforms below only hold their properties in this stub, unlike
    /// Silverlight, where they also offer a Value matrix, Inverse and Transform(Point) for mapping
    /// points.
    /// </summary>
    public class GeneralTransform : DependencyObject { }

    public class Transform : GeneralTransform { }

    public sealed class TransformCollection : PresentationFrameworkCollection<Transform> { }

    public sealed class TransformGroup : Transform
    {
        public TransformCollection Children { get; set; } = new TransformCollection();
    }

    public sealed class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public sealed class TranslateTransform : Transform
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public sealed class RotateTransform : Transform
    {
        public double Angle { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public sealed class SkewTransform : Transform
    {
        public double AngleX { get; set; }
        public double AngleY { get; set; }
    }

    public sealed class CompositeTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double Rotation { get; set; }
        public double TranslateX { get; set; }
        public double TranslateY { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double SkewX { get; set; }
        public double SkewY { get; set; }
    }

    public enum SweepDirection { Counterclockwise, Clockwise }

    public class Geometry : DependencyObject { }

    public class PathSegment : DependencyObject { }

    public sealed class LineSegment : PathSegment
    {
        public Point Point { get; set; }
    }

    public sealed class ArcSegment : PathSegment
    {
        public Point Point { get; set; }
        public Size Size { get; set; }
        public bool IsLargeArc { get; set; }
        public SweepDirection SweepDirection { get; set; }
        public double RotationAngle { get; set; }
    }

    public sealed class PathSegmentCollection : PresentationFrameworkCollection<PathSegment> { }

    public sealed class PathFigure : DependencyObject
    {
        public Point StartPoint { get; set; }
        public bool IsClosed { get; set; }
        public bool IsFilled { get; set; } = true;
        public PathSegmentCollection Segments { get; set; } = new PathSegmentCollection();
    }

    public sealed class PathFigureCollection : PresentationFrameworkCollection<PathFigure> { }

    public sealed class PathGeometry : Geometry
    {
        public PathFigureCollection Figures { get; set; } = new PathFigureCollection();
    }

    public sealed class RectangleGeometry : Geometry
    {
        public Rect Rect { get; set; }
    }

    public sealed class EllipseGeometry : Geometry
    {
        public Point Center { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }
}

namespace System.Windows.Shapes
{
    using System.Windows.Media;

    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; } = 1;
        public Stretch Stretch { get; set; }
    }

    public sealed class Rectangle : Shape
    {
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }

    public sealed class Ellipse : Shape { }

    public sealed class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }

    public sealed class Path : Shape
    {
        public Geometry Data { get; set; }
    }
}

namespace System.Windows.Media
{
    public enum Stretch { None, Fill, Uniform, UniformToFill }
}

namespace System.Windows.Media.Animation
{
    public class Timeline : DependencyObject
    {
        /// <summary>
        /// A timeline's Duration starts at one second in this stub, whereas in Silverlight it
        /// defaults to Automatic.
        /// </summary>
        public Duration Duration { get; set; } = new Duration(TimeSpan.FromSeconds(1));
        public bool AutoReverse { get; set; }
        public event EventHandler Completed;
        internal void RaiseCompleted() { Completed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Applies no animation; Begin raises Completed from the loop after the duration, Stop cancels it.</summary>
    public sealed class Storyboard : Timeline
    {
        private DispatcherTimer _timer;

        public void Begin()
        {
            Stop();
            // The timer fires once after a single Duration and ignores AutoReverse, unlike
            // Silverlight, where an auto-reversing storyboard completes only after its backward
            // pass as well.
            _timer = new DispatcherTimer { Interval = Duration.TimeSpan };
            _timer.Tick += (s, e) =>
            {
                ((DispatcherTimer)s).Stop();
                RaiseCompleted();
            };
            _timer.Start();
        }

        public void Stop()
        {
            _timer?.Stop();
            _timer = null;
        }
    }
}
