// Stand-in for the Silverlight plug-in: starts the application on its UI thread, delivers input and prints the screen.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace System.Windows.Hosting
{
    /// <summary>The plug-in's part: the host page's functions and size, the program's start, input and the screen as text.</summary>
    public static class PlugIn
    {
        private static Thread _thread;
        private static CancellationTokenSource _stop;
        private static Type _appType;
        private static string _fileToOpen;
        private static readonly List<UIElement> Hovered = new List<UIElement>();

        public static Size WindowSize { get; set; } = new Size(1280, 1024);
        public static Uri PageUri { get; set; } = new Uri("http://localhost:8080/english/index.htm");
        public static Dictionary<string, Func<object[], object>> PageFunctions { get; } = new Dictionary<string, Func<object[], object>>();
        public static TextWriter Log { get; set; } = Console.Error;
        internal static Control Focused;

        internal static void Write(string line) { Log?.WriteLine(line); }

        internal static void ReportException(Exception ex, bool handled)
        {
            Write((handled ? "handled" : "unhandled") + " exception: " + ex);
        }

        internal static void RequestNavigate(Uri uri)
        {
            if (uri == PageUri) Dispatcher.Main.BeginInvoke(Restart);
            else Write("navigate: " + uri);
        }

        internal static string TakeFileToOpen()
        {
            string file = _fileToOpen;
            _fileToOpen = null;
            return file;
        }

        /// <summary>The file the next OpenFileDialog returns.</summary>
        public static void OpenFile(string path) { _fileToOpen = path; }

        /// <summary>Creates the application on a new UI thread, raises Startup and Loaded, and serves the loop.</summary>
        public static void Start(Type appType)
        {
            _appType = appType;
            _stop = new CancellationTokenSource();
            var started = new ManualResetEventSlim();
            _thread = new Thread(() =>
            {
                Dispatcher.Main.Attach();
                Dispatcher.Guard(CreateApplication);
                started.Set();
                Dispatcher.Main.Run(_stop.Token);
            }) { IsBackground = true, Name = "UI" };
            _thread.Start();
            started.Wait();
        }

        private static void CreateApplication()
        {
            var app = (Application)Activator.CreateInstance(_appType);
            app.RaiseStartup();
            app.RootVisual?.RaiseLoaded();
        }

        /// <summary>A reload of the page: the program exits and starts again.</summary>
        private static void Restart()
        {
            Write("reload: " + PageUri);
            Dispatcher.Guard(() => Application.Current?.RaiseExit());
            Dispatcher.Guard(CreateApplication);
        }

        /// <summary>Raises Exit and stops the loop.</summary>
        public static void Stop()
        {
            if (_thread == null) return;
            Invoke(() => { Dispatcher.Guard(() => Application.Current?.RaiseExit()); return true; });
            _stop.Cancel();
            _thread.Join();
            _thread = null;
        }

        /// <summary>Runs the function on the UI thread and waits for its result.</summary>
        public static T Invoke<T>(Func<T> function)
        {
            if (Dispatcher.Main.CheckAccess()) return function();
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Dispatcher.Main.BeginInvoke(() =>
                {
                    try { result = function(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) throw new InvalidOperationException(error.Message, error);
            return result;
        }

        /// <summary>Runs one host command (see the host's usage) on the UI thread; returns false for an unknown one.</summary>
        public static bool Command(string line)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string cmd = words[0];
            string target = words.Length > 1 ? words[1] : null;
            var inv = CultureInfo.InvariantCulture;
            switch (cmd)
            {
                case "open": OpenFile(line.Substring(line.IndexOf(' ') + 1).Trim()); return true;
                case "click": return Deliver(() => MouseButton(target, true, true, false));
                case "press": return Deliver(() => MouseButton(target, true, false, false));
                case "release": return Deliver(() => MouseButton(target, false, true, false));
                case "rightclick": return Deliver(() => MouseButton(target, true, true, true));
                case "move":
                    return Deliver(() => Move(target, double.Parse(words[2], inv), double.Parse(words[3], inv)));
                case "wheel": return Deliver(() => Wheel(target, int.Parse(words[2], inv)));
                case "key":
                    {
                        bool ctrl = words.Length > 2 && words[2] == "ctrl";
                        if (!Deliver(() => KeyPress(target, ctrl, true))) return false;
                        Thread.Sleep(100); // a short press: the key is down for a few loop turns
                        return Deliver(() => KeyPress(target, ctrl, false));
                    }
                case "select": return Deliver(() => WithTarget<Selector>(target, s => s.SelectedIndex = int.Parse(words[2], inv)));
                case "slide": return Deliver(() => WithTarget<RangeBase>(target, s => s.Value = double.Parse(words[2], inv)));
                default: return false;
            }
        }

        /// <summary>Delivers input on the UI thread; an exception from a handler goes to Application.UnhandledException.</summary>
        private static bool Deliver(Func<bool> deliver)
        {
            return Invoke(() =>
            {
                bool delivered = true;
                Dispatcher.Guard(() => delivered = deliver());
                return delivered;
            });
        }

        private static bool WithTarget<T>(string target, Action<T> action) where T : class
        {
            var found = Find(target);
            T t = found as T ?? Ancestors(found).OfType<T>().FirstOrDefault();
            if (t == null) return false;
            action(t);
            return true;
        }

        private static IEnumerable<UIElement> Ancestors(UIElement e)
        {
            for (var p = e; p != null; p = p.VisualParent) yield return p;
        }

        /// <summary>The visible element with that x:Name, else the first whose shown text is that text (an underscore
        /// for a space), else the first of that type.</summary>
        public static UIElement Find(string target)
        {
            var root = Application.Current?.RootVisual;
            if (root == null || target == null) return null;
            var all = Visible(root).ToList();
            return all.FirstOrDefault(e => (e as FrameworkElement)?.Name == target)
                ?? all.FirstOrDefault(e => ShownText(e) == target)
                ?? all.FirstOrDefault(e => ShownText(e)?.Trim() == target.Replace('_', ' '))
                ?? all.FirstOrDefault(e => e.GetType().Name == target);
        }

        private static IEnumerable<UIElement> Visible(UIElement e)
        {
            if (e.Visibility == Visibility.Collapsed || ScaledAway(e)) yield break;
            yield return e;
            foreach (var c in e.VisualChildren.ToList())
                foreach (var d in Visible(c)) yield return d;
        }

        /// <summary>True when the element's transforms scale it to nothing: it and its children are not seen.</summary>
        private static bool ScaledAway(UIElement e)
        {
            var t = Combined(e.RenderTransform);
            return t.ScaleX == 0 || t.ScaleY == 0;
        }

        /// <summary>The scale and shift of a transform and the transforms it groups, applied one after another.</summary>
        private static (double ScaleX, double ScaleY, double X, double Y) Combined(Transform transform)
        {
            double sx = 1, sy = 1, x = 0, y = 0;
            Action<Transform> add = null;
            add = t =>
            {
                switch (t)
                {
                    case ScaleTransform st: sx *= st.ScaleX; sy *= st.ScaleY; break;
                    case TranslateTransform tt: x += tt.X; y += tt.Y; break;
                    case CompositeTransform ct: sx *= ct.ScaleX; sy *= ct.ScaleY; x += ct.TranslateX; y += ct.TranslateY; break;
                    case TransformGroup g: foreach (var c in g.Children) add(c); break;
                }
            };
            add(transform);
            return (sx, sy, x, y);
        }

        private static Point Centre(UIElement e)
        {
            var origin = new MouseEventArgs().GetPosition(e);
            var fe = e as FrameworkElement;
            return new Point(-origin.X + (fe?.ActualWidth ?? 0) / 2, -origin.Y + (fe?.ActualHeight ?? 0) / 2);
        }

        /// <summary>Raises the event on the element and then its parents, until one marks it handled.</summary>
        private static void Bubble(UIElement from, Func<UIElement, bool> raise)
        {
            foreach (var e in Ancestors(from).ToList())
                if (raise(e)) return;
        }

        private static bool MouseButton(string target, bool down, bool up, bool right)
        {
            var e = Find(target);
            if (e == null) return false;
            var at = Centre(e);
            if (down)
            {
                var args = new MouseButtonEventArgs { OriginalSource = e, RootPosition = at };
                Bubble(e, x =>
                {
                    if (right) x.RaiseMouseRightButtonDown(args); else x.OnMouseLeftButtonDownCore(args);
                    return args.Handled;
                });
            }
            if (up)
            {
                var to = Input.Mouse.Captured ?? e;
                var args = new MouseButtonEventArgs { OriginalSource = to, RootPosition = at };
                try
                {
                    Bubble(to, x =>
                    {
                        if (right) x.RaiseMouseRightButtonUp(args); else x.OnMouseLeftButtonUpCore(args);
                        return args.Handled;
                    });
                }
                finally
                {
                    // The release ends the capture even when a handler throws.
                    if (!right) Input.Mouse.Captured = null;
                }
            }
            return true;
        }

        private static bool Move(string target, double x, double y)
        {
            var e = Find(target);
            if (e == null) return false;
            var at = new Point(x, y);
            var now = Ancestors(e).ToList();
            foreach (var left in Hovered.Except(now).ToList()) left.RaiseMouseLeave(new MouseEventArgs { OriginalSource = left, RootPosition = at });
            foreach (var entered in now.Except(Hovered).Reverse().ToList()) entered.RaiseMouseEnter(new MouseEventArgs { OriginalSource = entered, RootPosition = at });
            Hovered.Clear();
            Hovered.AddRange(now);
            var to = Input.Mouse.Captured ?? e;
            var args = new MouseEventArgs { OriginalSource = to, RootPosition = at };
            Bubble(to, u => { u.RaiseMouseMove(args); return false; });
            return true;
        }

        private static bool Wheel(string target, int delta)
        {
            var e = Find(target);
            if (e == null) return false;
            var args = new MouseWheelEventArgs { OriginalSource = e, Delta = delta, RootPosition = Centre(e) };
            Bubble(e, x => { x.RaiseMouseWheel(args); return args.Handled; });
            return true;
        }

        /// <summary>
        /// Only these keys get a PlatformKeyCode here; any other key is raised with 0, unlike
        /// Silverlight, which passes the platform's own code for every key.
        /// </summary>
        private static readonly Dictionary<Key, int> PlatformCodes = new Dictionary<Key, int>
        {
            { Input.Key.Ctrl, 17 }, { Input.Key.Escape, 27 }, { Input.Key.Left, 37 }, { Input.Key.Up, 38 },
            { Input.Key.Right, 39 }, { Input.Key.Down, 40 }, { Input.Key.Enter, 13 }, { Input.Key.Space, 32 },
        };

        private static bool KeyPress(string name, bool ctrl, bool down)
        {
            Key key;
            if (!Enum.TryParse(name, true, out key)) return false;
            UIElement to = (Focused != null && Focused.IsLive) ? Focused : Application.Current?.RootVisual;
            if (to == null) return false;
            Action<Key, bool> raise = (k, pressed) =>
            {
                int code;
                PlatformCodes.TryGetValue(k, out code);
                var args = new KeyEventArgs { Key = k, PlatformKeyCode = code, OriginalSource = to };
                Bubble(to, x =>
                {
                    if (pressed) x.OnKeyDownCore(args); else x.OnKeyUpCore(args);
                    return args.Handled;
                });
            };
            if (down)
            {
                if (ctrl) { Keyboard.Modifiers = ModifierKeys.Control; raise(Input.Key.Ctrl, true); }
                raise(key, true);
            }
            else
            {
                raise(key, false);
                if (ctrl) { raise(Input.Key.Ctrl, false); Keyboard.Modifiers = ModifierKeys.None; }
            }
            return true;
        }

        /// <summary>The visible tree as text, one element a line, indented; message boxes shown since the last screen first.</summary>
        public static string Screen()
        {
            return Invoke(() =>
            {
                var sb = new StringBuilder();
                lock (MessageBox.Shown)
                {
                    foreach (var m in MessageBox.Shown) sb.Append("MessageBox ").AppendLine(m);
                    MessageBox.Shown.Clear();
                }
                var root = Application.Current?.RootVisual;
                if (root != null) Print(root, 0, sb);
                return sb.ToString();
            });
        }

        private static void Print(UIElement e, int depth, StringBuilder sb)
        {
            if (e.Visibility == Visibility.Collapsed) return;
            sb.Append(' ', depth * 2).Append(e.GetType().Name);
            string name = (e as FrameworkElement)?.Name;
            if (!string.IsNullOrEmpty(name)) sb.Append(" #").Append(name);
            string text = ShownText(e);
            if (text != null) sb.Append(" \"").Append(OneLine(text)).Append('"');
            Colour(sb, "fill", (e as Shape)?.Fill);
            Colour(sb, "stroke", (e as Shape)?.Stroke);
            Colour(sb, "bg", (e as Panel)?.Background ?? (e as Control)?.Background ?? (e as Border)?.Background);
            if (text != null) Colour(sb, "fg", (e as TextBlock)?.Foreground ?? (e as Control)?.Foreground);
            Pair(sb, "at", Canvas.GetLeft(e), Canvas.GetTop(e));
            var t = Combined(e.RenderTransform);
            if (Math.Abs(t.ScaleX - 1) > 1e-9) sb.Append(" zoom=").Append(Math.Round(t.ScaleX, 3).ToString(CultureInfo.InvariantCulture));
            Pair(sb, "shift", t.X, t.Y);
            if (e is ScrollViewer sv) Pair(sb, "scroll", sv.HorizontalOffset, sv.VerticalOffset);
            string tip = TipText(ToolTipService.GetToolTip(e));
            if (!string.IsNullOrEmpty(tip)) sb.Append(" tip=\"").Append(OneLine(tip)).Append('"');
            sb.AppendLine();
            if (ScaledAway(e)) return;
            foreach (var c in e.VisualChildren.ToList()) Print(c, depth + 1, sb);
            if (e is ListBox list)
                foreach (var item in (IEnumerable)list.ItemsSource ?? list.Items)
                    sb.Append(' ', depth * 2 + 2).Append("item \"").Append(ItemText(item, list.DisplayMemberPath)).AppendLine("\"");
        }

        /// <summary>An item as a list shows it: its DisplayMemberPath property, else its text.</summary>
        private static string ItemText(object item, string path)
        {
            var property = string.IsNullOrEmpty(path) ? null : item?.GetType().GetProperty(path);
            return Convert.ToString(property != null ? property.GetValue(item) : item, CultureInfo.InvariantCulture);
        }

        /// <summary>" name=x,y" (rounded to a tenth) where either is not zero.</summary>
        private static void Pair(StringBuilder sb, string name, double x, double y)
        {
            var inv = CultureInfo.InvariantCulture;
            if (x != 0 || y != 0) sb.Append(' ').Append(name).Append('=').Append(Math.Round(x, 1).ToString(inv)).Append(',').Append(Math.Round(y, 1).ToString(inv));
        }

        private static string OneLine(string text)
        {
            return text.Replace("\n", "\\n").Replace("\r", "");
        }

        private static void Colour(StringBuilder sb, string what, Brush brush)
        {
            if (brush == null) return;
            sb.Append(' ').Append(what).Append('=').Append(brush is SolidColorBrush s ? s.Color.ToString() : "gradient");
        }

        private static string ShownText(UIElement e)
        {
            switch (e)
            {
                case TextBlock t: return t.Text;
                case TextBox t: return t.Text;
                case Selector s: return s.SelectedItem?.ToString();
                case RangeBase r: return r.Value.ToString(CultureInfo.InvariantCulture);
                case ContentControl c: return c.Content as string;
                default: return null;
            }
        }

        private static string TipText(object tip)
        {
            switch (tip)
            {
                case null: return null;
                case string s: return s;
                case ContentControl c: return TipText(c.Content);
                case UIElement u:
                    return string.Join(" ", Visible(u).Select(ShownText).Where(t => !string.IsNullOrEmpty(t)));
                default: return tip.ToString();
            }
        }
    }
}
