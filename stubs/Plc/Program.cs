// Stand-in for the PLC: serves the rack configuration and answers the Umas and Eth SOAP services.
using System;
using System.IO;
using System.Threading;

namespace Plc
{
    /// <summary>
    /// dotnet run --project stubs/Plc -- [CONFIG.xml] [--port N] [--set ADDRESS=VALUE ...]
    /// then commands on standard input: set ADDRESS VALUE, run, stop, conf ID, quit.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string config = Path.Combine(AppContext.BaseDirectory, "sample-config.xml");
            int port = 8080;
            var server = new PlcServer { Log = Console.Out };
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--set" && i + 1 < args.Length) server.Command("set " + args[++i].Replace('=', ' '));
                else config = args[i];
            }
            server.Start(port, config);
            Console.WriteLine("PLC stand-in on http://localhost:{0}/ serving {1} as {2}", port, config, PlcServer.ConfigurationFileName);

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine(server.Command(line));
            }
            // Without standard input (started in the background) it serves until it is ended.
            if (line == null) Thread.Sleep(Timeout.Infinite);
            server.Stop();
            return 0;
        }
    }
}
