// Stand-in for the Silverlight plug-in runtime: property system, values and small types of System.Windows.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Threading;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class DependencyPropertyChangedEventArgs : EventArgs
    {
        internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property; OldValue = oldValue; NewValue = newValue;
        }
        public DependencyProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) { DefaultValue = defaultValue; }
        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback) { PropertyChangedCallback = propertyChangedCallback; }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue; PropertyChangedCallback = propertyChangedCallback;
        }
        public object DefaultValue { get; internal set; }
        public PropertyChangedCallback PropertyChangedCallback { get; }
    }

    public sealed class DependencyProperty
    {
        public static readonly object UnsetValue = new object();
        internal string Name { get; private set; }
        internal Type PropertyType { get; private set; }
        internal Type OwnerType { get; private set; }
        internal PropertyMetadata Metadata { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            var metadata = typeMetadata ?? new PropertyMetadata(null);
            if (metadata.DefaultValue == null && propertyType.IsValueType)
                metadata.DefaultValue = Activator.CreateInstance(propertyType);
            return new DependencyProperty { Name = name, PropertyType = propertyType, OwnerType = ownerType, Metadata = metadata };
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return Register(name, propertyType, ownerType, defaultMetadata);
        }

        public override string ToString() { return OwnerType.Name + "." + Name; }
    }

    /// <summary>Holds values per property; change callbacks run when a value changes.</summary>
    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> _values = new Dictionary<DependencyProperty, object>();

        public Dispatcher Dispatcher { get { return Dispatcher.Main; } }

        public bool CheckAccess() { return Dispatcher.CheckAccess(); }

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return _values.TryGetValue(dp, out value) ? value : dp.Metadata.DefaultValue;
        }

        public object ReadLocalValue(DependencyProperty dp)
        {
            object value;
            return _values.TryGetValue(dp, out value) ? value : DependencyProperty.UnsetValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            if (value != null && dp.PropertyType == typeof(double) && !(value is double))
                value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            _values[dp] = value;
            if (!Equals(old, value))
            {
                OnValueChanged(dp, old, value);
                dp.Metadata.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs(dp, old, value));
            }
        }

        /// <summary>
        /// Clearing raises neither OnValueChanged nor the change callback, even when the value
        /// falls back to a different default; Silverlight raises the callback when the effective
        /// value changes.
        /// </summary>
        public void ClearValue(DependencyProperty dp)
        {
            _values.Remove(dp);
        }

        internal virtual void OnValueChanged(DependencyProperty dp, object oldValue, object newValue) { }
    }

    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public static bool operator ==(Point a, Point b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Point a, Point b) { return !(a == b); }
        public override bool Equals(object o) { return o is Point && this == (Point)o; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }
        public override string ToString() { return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture); }
    }

    public struct Size
    {
        /// <summary>
        /// Negative sizes are kept here; Silverlight's Size constructor throws ArgumentException
        /// for a negative width or height.
        /// </summary>
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
        public static Size Empty { get { return new Size(double.NegativeInfinity, double.NegativeInfinity); } }
        public override string ToString() { return Width.ToString(CultureInfo.InvariantCulture) + "," + Height.ToString(CultureInfo.InvariantCulture); }
    }

    public struct Rect
    {
        /// <summary>
        /// As with Size, a negative width or height is kept rather than rejected as in Silverlight.
        /// </summary>
        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public struct Thickness
    {
        public Thickness(double uniformLength) { Left = Top = Right = Bottom = uniformLength; }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public static bool operator ==(Thickness a, Thickness b) { return a.Left == b.Left && a.Top == b.Top && a.Right == b.Right && a.Bottom == b.Bottom; }
        public static bool operator !=(Thickness a, Thickness b) { return !(a == b); }
        public override bool Equals(object o) { return o is Thickness && this == (Thickness)o; }
        public override int GetHashCode() { return Left.GetHashCode() ^ Top.GetHashCode(); }
    }

    public struct CornerRadius
    {
        public CornerRadius(double uniformRadius) { TopLeft = TopRight = BottomRight = BottomLeft = uniformRadius; }
        public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
        {
            TopLeft = topLeft; TopRight = topRight; BottomRight = bottomRight; BottomLeft = bottomLeft;
        }
        public double TopLeft { get; set; }
        public double TopRight { get; set; }
        public double BottomRight { get; set; }
        public double BottomLeft { get; set; }
    }

    public enum GridUnitType { Auto, Pixel, Star }

    public struct GridLength
    {
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel) { }
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public bool IsAuto { get { return GridUnitType == GridUnitType.Auto; } }
        public bool IsStar { get { return GridUnitType == GridUnitType.Star; } }
        public static GridLength Auto { get { return new GridLength(1, GridUnitType.Auto); } }
    }

    public struct Duration
    {
        public Duration(TimeSpan timeSpan) { TimeSpan = timeSpan; }
        public TimeSpan TimeSpan { get; }
    }

    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    public enum TextAlignment { Center, Left, Right, Justify }
    public enum TextWrapping { NoWrap, Wrap }
    public enum MessageBoxButton { OK, OKCancel }
    /// <summary>
    /// Yes and No are 3 and 4 here, while Silverlight numbers them 6 and 7, so casts to or from int
    /// differ.
    /// </summary>
    public enum MessageBoxResult { None, OK, Cancel, Yes, No }

    public struct FontWeight
    {
        internal FontWeight(int weight, string name) { Weight = weight; _name = name; }
        internal int Weight { get; }
        private readonly string _name;
        public static bool operator ==(FontWeight a, FontWeight b) { return a.Weight == b.Weight; }
        public static bool operator !=(FontWeight a, FontWeight b) { return a.Weight != b.Weight; }
        public override bool Equals(object o) { return o is FontWeight && this == (FontWeight)o; }
        public override int GetHashCode() { return Weight; }
        public override string ToString() { return _name ?? "Normal"; }
    }

    public static class FontWeights
    {
        public static FontWeight Normal { get { return new FontWeight(400, "Normal"); } }
        public static FontWeight SemiBold { get { return new FontWeight(600, "SemiBold"); } }
        public static FontWeight Bold { get { return new FontWeight(700, "Bold"); } }
        public static FontWeight ExtraBold { get { return new FontWeight(800, "ExtraBold"); } }
    }

    public struct FontStyle
    {
        internal FontStyle(string name) { _name = name; }
        private readonly string _name;
        public override string ToString() { return _name ?? "Normal"; }
    }

    public static class FontStyles
    {
        public static FontStyle Normal { get { return new FontStyle("Normal"); } }
        public static FontStyle Italic { get { return new FontStyle("Italic"); } }
    }

    /// <summary>A message box cannot be shown here: the plug-in prints it with the next screen and answers OK.</summary>
    public static class MessageBox
    {
        internal static readonly List<string> Shown = new List<string>();

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            lock (Shown) Shown.Add(caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

// Namespaces the program imports but takes nothing from.
namespace System.Windows.Ink { internal static class Placeholder { } }
namespace System.Windows.Documents { internal static class Placeholder { } }
namespace System.Windows.Interop { internal static class Placeholder { } }
namespace System.Windows.Printing { internal static class Placeholder { } }

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(IO.Stream stream, string contentType) { Stream = stream; ContentType = contentType; }
        public IO.Stream Stream { get; }
        public string ContentType { get; }
    }
}
