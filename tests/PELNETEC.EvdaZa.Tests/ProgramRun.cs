using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using Plc;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>Job tests start the program through the host, one at a time, against a PLC on the port it falls back to.</summary>
    [CollectionDefinition("Program", DisableParallelization = true)]
    public sealed class ProgramCollection
    {
    }

    /// <summary>
    /// The program started as the host does, in a child process, with the PLC stand-in serving a configuration
    /// on http://localhost:8080/; commands go to the host's standard input and each returns the screen.
    /// </summary>
    public sealed class ProgramRun : IDisposable
    {
        private readonly Process _host;
        private readonly BlockingCollection<string> _lines = new BlockingCollection<string>();

        public ProgramRun(string config = null, params string[] hostArgs) : this(true, config, hostArgs)
        {
        }

        /// <summary>The program started with nothing listening on http://localhost:8080/.</summary>
        public static ProgramRun WithoutPlc(params string[] hostArgs) => new ProgramRun(false, null, hostArgs);

        private ProgramRun(bool plc, string config, string[] hostArgs)
        {
            if (plc)
            {
                Plc = new PlcServer();
                Plc.Start(8080, config ?? SampleConfig);
            }
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
            foreach (var arg in hostArgs) start.ArgumentList.Add(arg);
            _host = Process.Start(start);
            _host.OutputDataReceived += (s, e) => { if (e.Data != null) _lines.Add(e.Data); else _lines.CompleteAdding(); };
            _host.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (Errors) Errors.AppendLine(e.Data); };
            _host.BeginOutputReadLine();
            _host.BeginErrorReadLine();
        }

        public PlcServer Plc { get; }

        /// <summary>What the host wrote on standard error.</summary>
        public StringBuilder Errors { get; } = new StringBuilder();

        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        /// <summary>The PLC stand-in's sample configuration, served when no other is given.</summary>
        public static string SampleConfig => Path.Combine(RepoRoot, "stubs", "Plc", "sample-config.xml");

        /// <summary>The screen text of the CPU's name in the sample configuration.</summary>
        public const string SampleCpuName = "TextBlock #moduleName \"P57 154M\"";

        /// <summary>Runs one host command and returns the screen printed after it.</summary>
        public string Do(string command)
        {
            _host.StandardInput.WriteLine(command);
            _host.StandardInput.Flush();
            var screen = new StringBuilder();
            string line;
            do
            {
                Assert.True(_lines.TryTake(out line, TimeSpan.FromSeconds(60)), "no screen after " + command + "\n" + Errors);
            }
            while (!line.StartsWith("> ", StringComparison.Ordinal));
            while (_lines.TryTake(out line, TimeSpan.FromSeconds(60)) && line.Length > 0) screen.AppendLine(line);
            return screen.ToString();
        }

        /// <summary>Waits, a little at a time, until a line of the screen shows all the parts; returns that screen.</summary>
        public string WaitFor(params string[] parts)
        {
            string screen = "";
            for (int turn = 0; turn < 60; turn++)
            {
                screen = Do("wait 0.5");
                if (Shows(screen, parts)) return screen;
            }
            Assert.Fail("the screen never showed " + string.Join(" ", parts) + ":\n" + screen + "\n" + Errors);
            return screen;
        }

        /// <summary>True when one line of the screen holds all the parts.</summary>
        public static bool Shows(string screen, params string[] parts)
        {
            return screen.Split('\n').Any(line => parts.All(line.Contains));
        }

        /// <summary>Waits until the host has written the text on standard error; returns what it wrote.</summary>
        public string WaitForError(string text, double seconds = 30)
        {
            Assert.True(SpinWait.SpinUntil(() => { lock (Errors) return Errors.ToString().Contains(text); }, TimeSpan.FromSeconds(seconds)), "no " + text + " in:\n" + Errors);
            lock (Errors) return Errors.ToString();
        }

        public void Dispose()
        {
            try
            {
                _host.StandardInput.WriteLine("quit");
                _host.StandardInput.Flush();
                if (!_host.WaitForExit(10000)) _host.Kill(true);
            }
            catch (IOException)
            {
            }
            Plc?.Stop();
        }
    }
}
