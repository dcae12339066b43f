// Stand-in for the browser page that hosts the Silverlight plug-in: registers the page functions, starts the
// program and reads commands from standard input, printing the screen after each.
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Hosting;

namespace PELNETEC.EvdaZa.Host
{
    public static class Program
    {
        private const string Usage =
            "usage: Host [--app PELNETEC.EvdaZa.App|PELNETEC.VELRANEXWebDagnostics.App] [--url URL] [--size WxH]\n" +
            "            [--GetRequestTimeout N] [--GetRequestDelay_Global N] [--GetRequestDelay_Global_Diag_Open N]\n" +
            "            [--GetRequestDelay_Diag N] [--GetIOExchangeDelay N] [--GetLEDDelay N]\n" +
            "commands: screen, wait SECONDS, click|rightclick|press|release TARGET, move TARGET X Y, wheel TARGET DELTA,\n" +
            "          key KEY [ctrl], select TARGET INDEX, slide TARGET VALUE, open FILE, quit";

        public static int Main(string[] args)
        {
            var inv = CultureInfo.InvariantCulture;
            string app = "PELNETEC.EvdaZa.App";
            string url = "http://localhost:8080/english/index.htm";
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (args[i] == "--app") app = value;
                else if (args[i] == "--url") url = value;
                else if (args[i] == "--size")
                {
                    var wh = value.Split('x');
                    PlugIn.WindowSize = new Size(double.Parse(wh[0], inv), double.Parse(wh[1], inv));
                }
                else if (args[i].StartsWith("--Get", StringComparison.Ordinal))
                {
                    object number = double.Parse(value, inv);
                    PlugIn.PageFunctions[args[i].Substring(2)] = _ => number;
                }
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                i++;
            }
            PlugIn.PageUri = new Uri(url);
            PlugIn.PageFunctions["GetURL"] = _ => url;

            Type appType = typeof(Common.DiagnosticsResource).Assembly.GetType(app);
            if (appType == null)
            {
                Console.Error.WriteLine("unknown application " + app);
                return 2;
            }
            PlugIn.Start(appType);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal)) continue;
                if (line == "quit") break;
                Console.WriteLine("> " + line);
                if (line.StartsWith("wait", StringComparison.Ordinal))
                    Thread.Sleep(TimeSpan.FromSeconds(double.Parse(line.Substring(4).Trim(), inv)));
                else if (line != "screen" && !PlugIn.Command(line))
                    Console.WriteLine("not done: " + line);
                Console.Write(PlugIn.Screen());
                Console.WriteLine();
                Console.Out.Flush();
            }
            PlugIn.Stop();
            return 0;
        }
    }
}
