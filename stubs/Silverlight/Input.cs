// Stand-in for the Silverlight plug-in runtime: mouse and keyboard input.
namespace System.Windows.Input
{
    public enum Key
    {
        None = 0, Back = 1, Tab = 2, Enter = 3, Shift = 4, Ctrl = 5, Alt = 6, CapsLock = 7, Escape = 8, Space = 9,
        PageUp = 10, PageDown = 11, End = 12, Home = 13, Left = 14, Up = 15, Right = 16, Down = 17,
        Insert = 18, Delete = 19, Unknown = 255
    }

    [Flags]
    public enum ModifierKeys { None = 0, Alt = 1, Control = 2, Shift = 4 }

    public static class Keyboard
    {
        public static ModifierKeys Modifiers { get; internal set; }
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
        public int PlatformKeyCode { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class MouseEventArgs : RoutedEventArgs
    {
        /// <summary>Where the pointer is, relative to the root.</summary>
        internal Point RootPosition;

        /// <summary>The root-relative point less the offsets (margins, canvas positions, translations) of relativeTo.</summary>
        public Point GetPosition(UIElement relativeTo)
        {
            // Only margins, Canvas positions and translate transforms are subtracted; offsets from
            // layout such as stack or grid placement and alignment, and other transforms, are not,
            // unlike Silverlight, which uses the element's full transform to the root.
            double x = RootPosition.X, y = RootPosition.Y;
            for (var e = relativeTo; e != null; e = e.VisualParent)
            {
                if (e is FrameworkElement fe)
                {
                    x -= fe.Margin.Left; y -= fe.Margin.Top;
                }
                x -= Controls.Canvas.GetLeft(e);
                y -= Controls.Canvas.GetTop(e);
                if (e.RenderTransform is Media.TranslateTransform t)
                {
                    x -= t.X; y -= t.Y;
                }
            }
            return new Point(x, y);
        }
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public class MouseButtonEventArgs : MouseEventArgs
    {
        public bool Handled { get; set; }
        public int ClickCount { get; internal set; } = 1;
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class MouseWheelEventArgs : MouseEventArgs
    {
        public int Delta { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);

    internal static class Mouse
    {
        internal static UIElement Captured;
    }

    public sealed class Cursor
    {
        internal Cursor(string name) { _name = name; }
        private readonly string _name;
        public override string ToString() { return _name; }
    }

    public static class Cursors
    {
        public static Cursor Arrow { get; } = new Cursor("Arrow");
        public static Cursor Hand { get; } = new Cursor("Hand");
        public static Cursor Wait { get; } = new Cursor("Wait");
    }
}
