// Stand-in for the Silverlight plug-in runtime: panels, controls and their collections.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public class PresentationFrameworkCollection<T> : DependencyObject, IList<T>, IList
    {
        private readonly List<T> _items = new List<T>();

        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return _items; } }

        public T this[int index]
        {
            get { return _items[index]; }
            // Setting by index skips OnAdding, so a null or repeated element goes into a
            // UIElementCollection this way, where Silverlight rejects it.
            set
            {
                OnRemoved(_items[index]);
                _items[index] = value;
                OnAdded(value);
            }
        }

        object IList.this[int index] { get { return this[index]; } set { this[index] = (T)value; } }

        public void Add(T value) { Insert(_items.Count, value); }

        public void Insert(int index, T value)
        {
            OnAdding(value);
            _items.Insert(index, value);
            OnAdded(value);
        }

        public bool Remove(T value)
        {
            if (!_items.Remove(value)) return false;
            OnRemoved(value);
            return true;
        }

        public void RemoveAt(int index) { Remove(_items[index]); }

        public void Clear()
        {
            var old = _items.ToArray();
            _items.Clear();
            foreach (var item in old) OnRemoved(item);
        }

        public bool Contains(T value) { return _items.Contains(value); }
        public int IndexOf(T value) { return _items.IndexOf(value); }
        public void CopyTo(T[] array, int index) { _items.CopyTo(array, index); }
        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

        int IList.Add(object value) { Add((T)value); return _items.Count - 1; }
        bool IList.Contains(object value) { return value is T && Contains((T)value); }
        int IList.IndexOf(object value) { return value is T ? IndexOf((T)value) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (T)value); }
        void IList.Remove(object value) { if (value is T) Remove((T)value); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }

        internal virtual void OnAdding(T item) { }
        internal virtual void OnAdded(T item) { }
        internal virtual void OnRemoved(T item) { }
    }
}

namespace System.Windows.Controls
{
    public enum Orientation { Vertical, Horizontal }
    public enum ScrollBarVisibility { Disabled, Auto, Hidden, Visible }

    public sealed class UIElementCollection : PresentationFrameworkCollection<UIElement>
    {
        private readonly UIElement _owner;
        internal UIElementCollection(UIElement owner) { _owner = owner; }
        internal override void OnAdding(UIElement item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            // This stub's own check rejects only an element already in this collection;
            // Silverlight also throws when the element is already the child of any other parent.
            if (Contains(item)) throw new InvalidOperationException("Element is already the child of another element.");
        }
        internal override void OnAdded(UIElement item) { _owner.AttachChild(item); }
        internal override void OnRemoved(UIElement item) { _owner.DetachChild(item); }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        public Brush Background { get; set; }
        internal override IEnumerable<UIElement> VisualChildren { get { return Children; } }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty =
            DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));
        public static readonly DependencyProperty TopProperty =
            DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));
        public static readonly DependencyProperty ZIndexProperty =
            DependencyProperty.RegisterAttached("ZIndex", typeof(int), typeof(Canvas), new PropertyMetadata(0));

        public static double GetLeft(UIElement element) { return (double)element.GetValue(LeftProperty); }
        public static void SetLeft(UIElement element, double length) { element.SetValue(LeftProperty, length); }
        public static double GetTop(UIElement element) { return (double)element.GetValue(TopProperty); }
        public static void SetTop(UIElement element, double length) { element.SetValue(TopProperty, length); }
        public static int GetZIndex(UIElement element) { return (int)element.GetValue(ZIndexProperty); }
        public static void SetZIndex(UIElement element, int value) { element.SetValue(ZIndexProperty, value); }
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
        public double MinHeight { get; set; }
        public double MaxHeight { get; set; } = double.PositiveInfinity;
    }

    public class ColumnDefinition : DependencyObject
    {
        public GridLength Width { get; set; } = new GridLength(1, GridUnitType.Star);
        public double MinWidth { get; set; }
        public double MaxWidth { get; set; } = double.PositiveInfinity;
    }

    public sealed class RowDefinitionCollection : PresentationFrameworkCollection<RowDefinition> { }
    public sealed class ColumnDefinitionCollection : PresentationFrameworkCollection<ColumnDefinition> { }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty =
            DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));
        public static readonly DependencyProperty ColumnProperty =
            DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), new PropertyMetadata(0));
        public static readonly DependencyProperty RowSpanProperty =
            DependencyProperty.RegisterAttached("RowSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));
        public static readonly DependencyProperty ColumnSpanProperty =
            DependencyProperty.RegisterAttached("ColumnSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));

        public RowDefinitionCollection RowDefinitions { get; } = new RowDefinitionCollection();
        public ColumnDefinitionCollection ColumnDefinitions { get; } = new ColumnDefinitionCollection();
        public bool ShowGridLines { get; set; }

        public static int GetRow(FrameworkElement element) { return (int)element.GetValue(RowProperty); }
        public static void SetRow(FrameworkElement element, int value) { element.SetValue(RowProperty, value); }
        public static int GetColumn(FrameworkElement element) { return (int)element.GetValue(ColumnProperty); }
        public static void SetColumn(FrameworkElement element, int value) { element.SetValue(ColumnProperty, value); }
        public static int GetRowSpan(FrameworkElement element) { return (int)element.GetValue(RowSpanProperty); }
        public static void SetRowSpan(FrameworkElement element, int value) { element.SetValue(RowSpanProperty, value); }
        public static int GetColumnSpan(FrameworkElement element) { return (int)element.GetValue(ColumnSpanProperty); }
        public static void SetColumnSpan(FrameworkElement element, int value) { element.SetValue(ColumnSpanProperty, value); }
    }

    public class Border : FrameworkElement
    {
        private UIElement _child;
        public UIElement Child
        {
            get { return _child; }
            set
            {
                DetachChild(_child);
                _child = value;
                AttachChild(value);
            }
        }
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
        public Thickness Padding { get; set; }
        public CornerRadius CornerRadius { get; set; }
        internal override IEnumerable<UIElement> VisualChildren { get { if (_child != null) yield return _child; } }
    }

    public class Control : FrameworkElement
    {
        public Brush Foreground { get; set; } = new SolidColorBrush(Colors.Black);
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
        public Thickness Padding { get; set; }
        public double FontSize { get; set; } = 11;
        public FontFamily FontFamily { get; set; }
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;
        public FontStyle FontStyle { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsTabStop { get; set; } = true;
        public int TabIndex { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }

        /// <summary>
        /// Always takes focus and returns true, even for a disabled control or one with IsTabStop
        /// false; in Silverlight, Focus returns false for such a control and focus stays where it
        /// was.
        /// </summary>
        public bool Focus()
        {
            Hosting.PlugIn.Focused = this;
            return true;
        }

        protected virtual void OnKeyDown(KeyEventArgs e) { }
        protected virtual void OnKeyUp(KeyEventArgs e) { }

        internal override void OnKeyDownCore(KeyEventArgs e) { OnKeyDown(e); base.OnKeyDownCore(e); }
        internal override void OnKeyUpCore(KeyEventArgs e) { OnKeyUp(e); base.OnKeyUpCore(e); }
    }

    public class ContentControl : Control
    {
        private object _content;
        public object Content
        {
            get { return _content; }
            set
            {
                DetachChild(_content as UIElement);
                _content = value;
                AttachChild(value as UIElement);
            }
        }
        private DataTemplate _contentTemplate;
        private UIElement _templated;

        /// <summary>The template's content is made once, when the template is set, and is the child shown without content.</summary>
        public DataTemplate ContentTemplate
        {
            get { return _contentTemplate; }
            set
            {
                DetachChild(_templated);
                _contentTemplate = value;
                _templated = value?.LoadContent() as UIElement;
                AttachChild(_templated);
            }
        }

        /// <summary>
        /// Content that is not a UIElement, such as a string, gives no visual child here;
        /// Silverlight shows such content through its default template or the ContentTemplate.
        /// </summary>
        internal override IEnumerable<UIElement> VisualChildren
        {
            get
            {
                if (_content is UIElement e) yield return e;
                else if (_content == null && _templated != null) yield return _templated;
            }
        }
    }

    public class UserControl : Control
    {
        private UIElement _content;
        public UIElement Content
        {
            get { return _content; }
            set
            {
                DetachChild(_content);
                _content = value;
                AttachChild(value);
            }
        }
        internal override IEnumerable<UIElement> VisualChildren { get { if (_content != null) yield return _content; } }
    }

    public class Button : ButtonBase { }

    public class ToolTip : ContentControl { }

    public static class ToolTipService
    {
        public static readonly DependencyProperty ToolTipProperty =
            DependencyProperty.RegisterAttached("ToolTip", typeof(object), typeof(ToolTipService), null);
        public static object GetToolTip(DependencyObject element) { return element.GetValue(ToolTipProperty); }
        public static void SetToolTip(DependencyObject element, object value) { element.SetValue(ToolTipProperty, value); }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public Brush Foreground { get; set; } = new SolidColorBrush(Colors.Black);
        public double FontSize { get; set; } = 11;
        public FontFamily FontFamily { get; set; }
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;
        public FontStyle FontStyle { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Left;
        public TextWrapping TextWrapping { get; set; }
        public Thickness Padding { get; set; }
        public double LineHeight { get; set; }
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Left;
        public TextWrapping TextWrapping { get; set; }
        public bool IsReadOnly { get; set; }
    }

    public class ScrollViewer : ContentControl
    {
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            DependencyProperty.RegisterAttached("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), new PropertyMetadata(ScrollBarVisibility.Visible));
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
            DependencyProperty.RegisterAttached("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), new PropertyMetadata(ScrollBarVisibility.Disabled));

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        public double HorizontalOffset { get; private set; }
        public double VerticalOffset { get; private set; }

        /// <summary>
        /// Offsets are clamped only at zero here; Silverlight also caps them at the scrollable
        /// extent.
        /// </summary>
        public void ScrollToHorizontalOffset(double offset) { HorizontalOffset = Math.Max(0, offset); }
        public void ScrollToVerticalOffset(double offset) { VerticalOffset = Math.Max(0, offset); }
    }

    public sealed class ItemCollection : PresentationFrameworkCollection<object> { }

    public class ItemsControl : Control
    {
        public ItemCollection Items { get; } = new ItemCollection();
        /// <summary>
        /// ItemsSource and Items are independent here; in Silverlight, Items reflects ItemsSource
        /// and throws if changed while ItemsSource is set.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList AddedItems { get; }
        public IList RemovedItems { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ComboBox : Selector { }

    public class ListBox : Selector { }

    public class Slider : RangeBase
    {
        public Slider() { Maximum = 10; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
    }

    /// <summary>Returns the file the host's 'open FILE' command named, else false.</summary>
    public sealed class OpenFileDialog
    {
        public string Filter { get; set; }
        public int FilterIndex { get; set; }
        public bool Multiselect { get; set; }
        public FileInfo File { get; private set; }

        public bool? ShowDialog()
        {
            string path = Hosting.PlugIn.TakeFileToOpen();
            if (path == null) return false;
            File = new FileInfo(path);
            return true;
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        private bool _pressed;
        public event RoutedEventHandler Click;

        internal override void OnMouseLeftButtonDownCore(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDownCore(e);
            Focus();
            _pressed = true;
            e.Handled = true;
        }

        /// <summary>
        /// Click fires on any left-button release that follows a press on this button, wherever the
        /// pointer has moved; Silverlight captures the mouse and raises Click only when the release
        /// is over the button.
        /// </summary>
        internal override void OnMouseLeftButtonUpCore(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUpCore(e);
            if (_pressed && IsEnabled)
            {
                _pressed = false;
                e.Handled = true;
                Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            }
        }
    }

    public class Selector : ItemsControl
    {
        private int _selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex) return;
                object old = SelectedItem;
                _selectedIndex = value;
                object added = SelectedItem;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(
                    old == null ? new object[0] : new[] { old }, added == null ? new object[0] : new[] { added }) { OriginalSource = this });
            }
        }

        public object SelectedItem
        {
            get
            {
                // An ItemsSource that is not an IList is passed over, so selection indexes Items
                // instead; Silverlight selects within any enumerable source.
                IList items = ItemsSource as IList ?? Items;
                return _selectedIndex >= 0 && _selectedIndex < items.Count ? items[_selectedIndex] : null;
            }
            set
            {
                IList items = ItemsSource as IList ?? Items;
                SelectedIndex = items.IndexOf(value);
            }
        }
    }

    public class RangeBase : Control
    {
        private double _value;

        /// <summary>
        /// Changing Minimum or Maximum does not re-clamp the current Value here as it does in
        /// Silverlight; only the next Value that is set gets clamped.
        /// </summary>
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 1;
        public double SmallChange { get; set; } = 0.1;
        public double LargeChange { get; set; } = 1;

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        public double Value
        {
            get { return _value; }
            set
            {
                double v = Math.Max(Minimum, Math.Min(Maximum, value));
                if (v == _value) return;
                double old = _value;
                _value = v;
                ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double>(old, v) { OriginalSource = this });
            }
        }
    }
}
