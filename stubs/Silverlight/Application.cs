// Stand-in for the Silverlight plug-in runtime: the application object, resources and templates.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
        /// <summary>
        /// Always empty in this stub, because RaiseStartup passes a new instance with nothing
        /// added, whereas the Silverlight plug-in fills it from the initParams of the hosting page.
        /// </summary>
        public IDictionary<string, string> InitParams { get; } = new Dictionary<string, string>();
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        private UIElement _rootVisual;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        /// <summary>Set once, in Startup; the plug-in shows it and raises Loaded down its tree.</summary>
        public UIElement RootVisual
        {
            get { return _rootVisual; }
            set
            {
                if (_rootVisual != null) throw new InvalidOperationException("RootVisual can be set only once.");
                _rootVisual = value;
            }
        }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.LoadComponent(component, resourceLocator);
        }

        internal void RaiseStartup() { Startup?.Invoke(this, new StartupEventArgs()); }

        internal void RaiseExit() { Exit?.Invoke(this, EventArgs.Empty); }

        /// <summary>True when a handler marked the exception handled.</summary>
        internal bool RaiseUnhandledException(Exception ex)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public sealed class Deployment : DependencyObject
    {
        public static Deployment Current { get; } = new Deployment();
    }

    public class ResourceDictionary : DependencyObject, IEnumerable
    {
        private readonly Dictionary<object, object> _items = new Dictionary<object, object>();

        public object this[object key]
        {
            get
            {
                object value;
                return _items.TryGetValue(key, out value) ? value : null;
            }
            set { _items[key] = value; }
        }

        public void Add(object key, object value) { _items.Add(key, value); }

        public bool Contains(object key) { return _items.ContainsKey(key); }

        public void Remove(object key) { _items.Remove(key); }

        public void Clear() { _items.Clear(); }

        public int Count { get { return _items.Count; } }

        public ICollection Keys { get { return _items.Keys; } }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Style : DependencyObject
    {
        public Style() { }
        public Style(Type targetType) { TargetType = targetType; }
        public Type TargetType { get; set; }
    }

    public class FrameworkTemplate : DependencyObject
    {
        internal Func<DependencyObject> Factory;
    }

    public class DataTemplate : FrameworkTemplate
    {
        /// <summary>
        /// With no Factory set this returns null, whereas Silverlight builds a new element tree
        /// from the template's XAML content.
        /// </summary>
        public DependencyObject LoadContent() { return Factory?.Invoke(); }
    }
}
