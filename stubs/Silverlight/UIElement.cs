// Stand-in for the Silverlight plug-in runtime: elements, the tree, names, layout values and input events.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
        public T OldValue { get; }
        public T NewValue { get; }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class UIElement : DependencyObject
    {
        private UIElement _parent;
        private bool _loaded;

        public Visibility Visibility { get; set; }
        public double Opacity { get; set; } = 1.0;
        public Transform RenderTransform { get; set; }
        public Point RenderTransformOrigin { get; set; }
        public bool IsHitTestVisible { get; set; } = true;
        public Geometry Clip { get; set; }

        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseButtonEventHandler MouseRightButtonDown;
        public event MouseButtonEventHandler MouseRightButtonUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event MouseWheelEventHandler MouseWheel;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        /// <summary>As in Silverlight: refused while another element holds the capture, which the plug-in ends when the left button is released.</summary>
        public bool CaptureMouse()
        {
            if (Mouse.Captured != null && Mouse.Captured != this) return false;
            Mouse.Captured = this;
            return true;
        }

        public void ReleaseMouseCapture()
        {
            if (Mouse.Captured == this) Mouse.Captured = null;
        }

        /// <summary>
        /// In this stub the body is empty, so the call does nothing. In Silverlight, UpdateLayout
        /// runs a synchronous measure and arrange pass.
        /// </summary>
        public void UpdateLayout() { }

        /// <summary>The element this one is the child or content of.</summary>
        internal UIElement VisualParent { get { return _parent; } }

        /// <summary>Children, content and child in the visual tree.</summary>
        internal virtual IEnumerable<UIElement> VisualChildren { get { yield break; } }

        internal bool IsLive
        {
            get
            {
                for (UIElement e = this; e != null; e = e._parent)
                    if (Application.Current != null && e == Application.Current.RootVisual) return true;
                return false;
            }
        }

        /// <summary>Joins a child to this element; a live tree raises Loaded for it on the next loop turn.</summary>
        internal void AttachChild(UIElement child)
        {
            if (child == null) return;
            if (child._parent != null && child._parent != this)
                throw new InvalidOperationException("Element is already the child of another element.");
            child._parent = this;
            if (IsLive) Threading.Dispatcher.Main.BeginInvoke(() => { if (child.IsLive) child.RaiseLoaded(); });
        }

        internal void DetachChild(UIElement child)
        {
            if (child == null || child._parent != this) return;
            child._parent = null;
            child.RaiseUnloaded();
        }

        internal void RaiseLoaded()
        {
            if (!_loaded)
            {
                _loaded = true;
                (this as FrameworkElement)?.OnLoaded();
            }
            foreach (var c in new List<UIElement>(VisualChildren)) c.RaiseLoaded();
        }

        internal void RaiseUnloaded()
        {
            if (!_loaded) return;
            _loaded = false;
            (this as FrameworkElement)?.OnUnloaded();
            foreach (var c in new List<UIElement>(VisualChildren)) c.RaiseUnloaded();
        }

        internal virtual void OnMouseLeftButtonDownCore(MouseButtonEventArgs e) { MouseLeftButtonDown?.Invoke(this, e); }
        internal virtual void OnMouseLeftButtonUpCore(MouseButtonEventArgs e) { MouseLeftButtonUp?.Invoke(this, e); }
        internal void RaiseMouseRightButtonDown(MouseButtonEventArgs e) { MouseRightButtonDown?.Invoke(this, e); }
        internal void RaiseMouseRightButtonUp(MouseButtonEventArgs e) { MouseRightButtonUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseEnter(MouseEventArgs e) { MouseEnter?.Invoke(this, e); }
        internal void RaiseMouseLeave(MouseEventArgs e) { MouseLeave?.Invoke(this, e); }
        internal void RaiseMouseWheel(MouseWheelEventArgs e) { MouseWheel?.Invoke(this, e); }
        internal virtual void OnKeyDownCore(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal virtual void OnKeyUpCore(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
    }

    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(FrameworkElement), new PropertyMetadata(""));

        private ResourceDictionary _resources;

        /// <summary>Names of the markup LoadComponent applied to this element.</summary>
        internal Dictionary<string, object> NameScope;

        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public double MinWidth { get; set; }
        public double MinHeight { get; set; }
        public double MaxWidth { get; set; } = double.PositiveInfinity;
        public double MaxHeight { get; set; } = double.PositiveInfinity;
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
        public object Tag { get; set; }
        public Style Style { get; set; }
        public Cursor Cursor { get; set; }
        public object DataContext { get; set; }
        public FlowDirection FlowDirection { get; set; }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public DependencyObject Parent { get { return VisualParent; } }

        public ResourceDictionary Resources
        {
            get { return _resources ?? (_resources = new ResourceDictionary()); }
            set { _resources = value; }
        }

        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler Unloaded;

        /// <summary>No measuring: the set size, else the parent's, the root's being the host window's.</summary>
        public double ActualWidth
        {
            get
            {
                // ActualWidth and ActualHeight come from no layout pass here. In Silverlight, they
                // are the sizes that the last arrange gave the element. This stub ignores Margin,
                // MinWidth/MaxWidth, alignment and the parent's padding. It returns the set Width
                // if one is set, else the parent's size, else the host window's size for the root.
                // For example, a Width-less child of a 300-wide Border with a 10 margin reports
                // 300 here.
                if (!double.IsNaN(Width)) return Width;
                if (Parent is FrameworkElement p) return p.ActualWidth;
                return IsRoot ? Hosting.PlugIn.WindowSize.Width : 0;
            }
        }

        public double ActualHeight
        {
            get
            {
                if (!double.IsNaN(Height)) return Height;
                if (Parent is FrameworkElement p) return p.ActualHeight;
                return IsRoot ? Hosting.PlugIn.WindowSize.Height : 0;
            }
        }

        private bool IsRoot { get { return Application.Current != null && Application.Current.RootVisual == this; } }

        /// <summary>Looks in the name scope that LoadComponent filled, walking up to its owner.</summary>
        public object FindName(string name)
        {
            for (UIElement e = this; e != null; e = e.VisualParent)
            {
                var fe = e as FrameworkElement;
                object found;
                if (fe?.NameScope != null && fe.NameScope.TryGetValue(name, out found)) return found;
            }
            return null;
        }

        internal void OnLoaded() { Loaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); }
        internal void OnUnloaded() { Unloaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); }
    }

    public enum FlowDirection { LeftToRight, RightToLeft }
}
