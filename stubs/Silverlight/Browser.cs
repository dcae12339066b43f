// Stand-in for the Silverlight plug-in runtime: the browser page around the plug-in.
using System.Collections.Generic;
using System.Windows.Hosting;

namespace System.Windows.Browser
{
    public class ScriptObject
    {
        /// <summary>Calls the page function the host registered under that name; an unknown one throws.</summary>
        public object Invoke(string name, params object[] args)
        {
            Func<object[], object> function;
            if (!PlugIn.PageFunctions.TryGetValue(name, out function))
                throw new InvalidOperationException("Failed to invoke: " + name);
            return function(args ?? new object[0]);
        }
    }

    public class HtmlObject : ScriptObject { }

    public sealed class HtmlWindow : HtmlObject
    {
        internal HtmlWindow() { }

        public object Eval(string code)
        {
            PlugIn.Write("page script: " + code);
            return null;
        }

        /// <summary>Navigating to the page itself reloads it: the plug-in restarts the program.</summary>
        public void Navigate(Uri navigateToUri, string target)
        {
            PlugIn.RequestNavigate(navigateToUri);
        }

        public void Navigate(Uri navigateToUri) { Navigate(navigateToUri, "_self"); }
    }

    public sealed class HtmlDocument : HtmlObject
    {
        internal HtmlDocument() { }
        public Uri DocumentUri { get { return PlugIn.PageUri; } }
        public IDictionary<string, string> QueryString { get { return new Dictionary<string, string>(); } }
    }

    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
        public static HtmlDocument Document { get; } = new HtmlDocument();
        public static bool IsEnabled { get { return true; } }
    }
}
