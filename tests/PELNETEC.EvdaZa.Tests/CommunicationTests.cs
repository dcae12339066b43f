/*
 * Tests the static HandleRequest API against a local PlcServer that listens on a free loopback
 * port and reads a small layout from a temporary file. CommunicationFixture starts that server and
 * the plug-in host once for the whole collection, and points the application's IPAddress resource
 * at the server. Each test sends its requests on the UI thread through Ui or Calls and then blocks
 * until CommunicationCompleted fires for every key it passed. Completions are matched to requests
 * by the reference of the key object. Tests that stop the PLC, stop it running or change its
 * configuration id undo that in finally blocks, because every test shares the one fixture and the
 * static HandleRequest state.
 */
using PELNETEC.EvdaZa.Communication.UmasWebService;
using PELNETEC.EvdaZa.Communication.EthernetWebService;
using System.ServiceModel;
using System.Reflection;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Hosting;
using PELNETEC.EvdaZa.Communication;
using Plc;
using Xunit;
using Result = System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>One PLC stand-in and one program (HandleRequest is static) for all communication tests.</summary>
    public sealed class CommunicationFixture : IDisposable
    {
        /// <summary>
        /// Layout read by the PlcServer: the application is named TEST, slot 0 holds the processor
        /// with one STATUS group, and slot 1 holds a TSX DEY 16D2. GetApplicationInfo and
        /// ReadModule assert on exactly these entries.
        /// </summary>
        private const string Config =
            "<LayoutData DevType='Premium' Name='TEST'><LayoutLevel Address='0'><LayoutRackGroup Address='0'><LayoutRack Address='0'>" +
            "<LayoutElement Ref='TSX P57 154M' Reference='TSX P57 154M' Slot='0'><LayoutIOGroup type='STATUS' adrress='26000020' sendMode='BOOL'/></LayoutElement>" +
            "<LayoutElement Ref='TSX DEY 16D2' Reference='TSX DEY 16D2' Slot='1'/>" +
            "</LayoutRack></LayoutRackGroup></LayoutLevel></LayoutData>";

        public CommunicationFixture()
        {
            // Port 0 lets the operating system choose a free loopback port; the listener is
            // stopped again at once so that PlcServer can bind the number it was given.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The port is part of the file name, so each fixture writes its own file, and Dispose
            // deletes that same path.
            ConfigPath = Path.Combine(Path.GetTempPath(), "plc-" + Port + ".xml");
            File.WriteAllText(ConfigPath, Config);
            Plc.Start(Port, ConfigPath);
            Plc.Command("conf 1"); // the application id the requests carry
            PlugIn.Start(typeof(Application));
            // This runs through Ui, which goes through PlugIn.Invoke, so it can only come after
            // PlugIn.Start.
            Ui(() => Application.Current.Resources["IPAddress"] = "localhost:" + Port);
        }

        public PlcServer Plc { get; } = new PlcServer();
        public int Port { get; }
        public string ConfigPath { get; }

        /// <summary>
        /// PlugIn.Invoke is also used with value-returning delegates, so the action is wrapped in
        /// one that returns true.
        /// </summary>
        public static void Ui(Action action) => PlugIn.Invoke(() => { action(); return true; });

        /// <summary>Sends the requests on the UI thread and waits for the completions whose keys are those very objects.</summary>
        public static Result[] Calls(object[] keys, Action requests)
        {
            // Both arrays are indexed like keys; arrived lets each key count only once, because
            // CountdownEvent.Signal throws once its count has reached zero.
            var results = new Result[keys.Length];
            var arrived = new bool[keys.Length];
            using var done = new CountdownEvent(keys.Length);
            CommunicationCompletedEventHandler handler = r =>
            {
                // ReferenceEquals is used, so a string key matches only the same instance;
                // identical literals such as "one" are interned and therefore match. Completions
                // for keys not in the list give -1 and are ignored.
                int i = Array.FindIndex(keys, k => ReferenceEquals(k, r.Key));
                if (i >= 0 && !arrived[i]) { arrived[i] = true; results[i] = r.Value; done.Signal(); }
            };
            // Subscribing and sending in one UI invocation attaches the handler before any of
            // these requests can complete.
            Ui(() => { HandleRequest.CommunicationCompleted += handler; requests(); });
            try
            {
                // A key whose completion carries a null Value keeps null in results; the no-PLC
                // test relies on this. If no completion comes within 30 s, the assert fails and
                // names the keys.
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "no completion for " + string.Join(", ", keys));
                return results;
            }
            finally
            {
                // The event is static, so the handler has to be removed; otherwise handlers from
                // earlier calls would keep writing into old arrays.
                Ui(() => HandleRequest.CommunicationCompleted -= handler);
            }
        }

        public static Result Call(object key, Action request) => Calls(new[] { key }, request)[0];

        public static string[] Values(Result r) => r.Select(p => p.Value).ToArray();

        /// <summary>
        /// The constructor's steps are undone in reverse: host, then server, then the layout file.
        /// </summary>
        public void Dispose()
        {
            PlugIn.Stop();
            Plc.Stop();
            File.Delete(ConfigPath);
        }
    }

    /// <summary>
    /// Disabling parallelization keeps these tests from running alongside others while they share
    /// one server and static HandleRequest state.
    /// </summary>
    [CollectionDefinition("Communication", DisableParallelization = true)]
    public class CommunicationCollection : ICollectionFixture<CommunicationFixture> { }

    [Collection("Communication")]
    public class CommunicationTests
    {
        private readonly CommunicationFixture _f;
        public CommunicationTests(CommunicationFixture fixture) { _f = fixture; }

        private static Result Call(object key, Action request) => CommunicationFixture.Call(key, request);
        private static string[] Values(Result r) => CommunicationFixture.Values(r);
        private static void Ui(Action action) => CommunicationFixture.Ui(action);

        [Fact]
        public void ReadsComeBackInRequestOrderUnderTheCallersKey()
        {
            _f.Plc.Command("set 2600A000 42");
            _f.Plc.Command("set 26000101 7");

            // A single GetValue completes with one pair, whose value is the number just set.
            Assert.Equal(new[] { "42" }, Values(Call("one", () => HandleRequest.GetValue("2600A000", "INT", 1, "one"))));
            var multiple = Call("many", () => HandleRequest.GetMultipleValues(
                new List<string> { "2600A000", "2600B000", "2600C000" }, new List<string> { "INT", "BOOL", "WORD" }, 1, "many"));
            // GetMultipleValues keys its pairs by position ("0", "1", "2"), not by address, and
            // keeps the order of the request lists.
            Assert.Equal(new[] { "0", "1", "2" }, multiple.Select(p => p.Key));
            Assert.Equal(new[] { "42", "1", "0" }, Values(multiple));
            // Any object can be a key; a fresh object cannot be matched by chance with another
            // request.
            var level = new object();
            // Three WORDs are read starting at 26000100; only the middle one, 26000101, was set to
            // 7.
            Assert.Equal(new[] { "65535", "7", "65535" }, Values(Call(level, () => HandleRequest.GetConsecutiveValue("26000100", 3, "WORD", 1, level))));
        }

        [Fact]
        public void AWrittenValueIsReadBack()
        {
            // WriteBol is sent with no wait for its completion; the read that follows expects the
            // hex text "0X6" to come back as 6.
            Ui(() => HandleRequest.WriteBol("2600D000", "bol", 1, "0X6"));
            Assert.Equal(new[] { "6" }, Values(Call("read", () => HandleRequest.GetValue("2600D000", "INT", 1, "read"))));
        }

        [Fact]
        public void PlcStatusAndCpuStatusFollowRunAndStop()
        {
            // While the server runs, the first value is "3" and the status BOOL at 26000020 reads
            // 1.
            Assert.Equal("3", Call("status", () => HandleRequest.GetPlcStatus("status"))[0].Value);
            Assert.Equal("1", Call("cpu", () => HandleRequest.GetValue("26000020", "BOOL", 1, "cpu"))[0].Value);
            _f.Plc.Command("stop");
            try
            {
                var status = Call("status", () => HandleRequest.GetPlcStatus("status"));
                // After stop, the first pair is PlcState "2" and the reply has 15 entries in all.
                Assert.Equal(("PlcState", "2"), (status[0].Key, status[0].Value));
                Assert.Equal(15, status.Count);
                Assert.Equal("0", Call("cpu", () => HandleRequest.GetValue("26000020", "BOOL", 1, "cpu"))[0].Value);
            }
            finally
            {
                // The run state is restored here, because later tests expect a running PLC.
                _f.Plc.Command("run");
            }
        }

        [Fact]
        public void ApplicationInfoPlcInfoAndConfigurationId()
        {
            var appli = Call("appli", () => HandleRequest.GetApplicationInfo("appli"));
            Assert.Equal(34, appli.Count);
            // Index 27 of the 34 pairs is the Name attribute of Config.
            Assert.Equal(("NameAppli", "TEST"), (appli[27].Key, appli[27].Value));
            var plc = Call("plc", () => HandleRequest.GetPLCInfo("plc"));
            Assert.Equal(new[] { "TSX P57 154M", "2", "4194304", "3" }, new[] { plc[7].Value, plc[10].Value, plc[11].Value, plc[18].Value });

            Assert.Equal(new[] { "1" }, Values(Call("file", () => HandleRequest.GetFileChangeStatus("file"))));
            // GetFileChangeStatus reports the id set by the conf command; it is put back to 1, the
            // value the constructor set.
            _f.Plc.Command("conf 777");
            try
            {
                Assert.Equal(new[] { "777" }, Values(Call("file", () => HandleRequest.GetFileChangeStatus("file"))));
            }
            finally
            {
                _f.Plc.Command("conf 1");
            }
        }

        [Fact]
        public void ReadModuleAnswersForAConfiguredModuleOnly()
        {
            // Slot 1 holds the TSX DEY 16D2 in Config, while slot 7 of the same rack has no entry,
            // and its reply shows "False" at index 1.
            var module = Values(Call("ReadModule", () => HandleRequest.ReadModule(0, 0, 0, 1, 0, "ReadModule")));
            Assert.Equal(new[] { "True", "True", "TSX DEY 16D2", "TSX DEY 16D2", "000010" }, new[] { module[0], module[1], module[3], module[6], module[10] });
            Assert.Equal(module[2], module[5]);

            var empty = Values(Call("ReadModule", () => HandleRequest.ReadModule(0, 0, 0, 7, 0, "ReadModule")));
            Assert.Equal("False", empty[1]);
        }

        [Fact]
        public void IOExchangeAndRBIOExchange()
        {
            // The request completes with an empty result, not with null.
            Assert.Empty(Call("IOExchange", () => HandleRequest.IOExchange(0, 0, 0, 3, 2, "IOExchange")));
            var page = new object();
            Assert.Equal(new[] { "0" }, Values(Call(page, () => HandleRequest.RBIOExchange(0, 5, 0, 0, 0, page))));
            _f.Plc.Command("set 0.5.0.1 33");
            Assert.Equal(new[] { "33" }, Values(Call(page, () => HandleRequest.RBIOExchange(0, 5, 0, 1, 0, page))));
        }

        [Fact]
        public void EthernetIPStatisticsAndPortStatisticsWithTheirClear()
        {
            var ip = Call("ip", () => HandleRequest.ReadEthernetIP(0, 3, 0, "ip"));
            Assert.Equal(("IPAddress", "192.168.0.13"), (ip[0].Key, ip[0].Value));

            Func<int> received = () => int.Parse(Call("NOCDIAG", () => HandleRequest.ReadEthernetStatistics("NOCDIAG"))
                .Single(p => p.Key == "ReceiveInterrupt").Value);
            // Two successive reads must show the ReceiveInterrupt counter rising before the clear
            // is checked.
            int first = received(), second = received();
            Assert.True(second > first);
            // The clear is sent with a null key and nothing waits for it; the read after it is
            // what shows the effect.
            Ui(() => HandleRequest.ClearEthernetStatistics(null));
            Assert.True(received() < second);

            Func<Result> port = () => Call("ReadPort1", () => HandleRequest.ReadPortStatistics("1", "ReadPort1"));
            var before = port();
            Assert.Equal(15, before.Count);
            Assert.Equal("Port2", before[0].Value);
            Ui(() => HandleRequest.ClearPortStatistics("1"));
            // Entry 4 of the port-1 statistics must drop after ClearPortStatistics("1").
            Assert.True(int.Parse(port()[4].Value) < int.Parse(before[4].Value));
        }

        [Fact]
        public void WithoutAPlcTheCompletionCarriesTheErrorAndTheQueueGoesOn()
        {
            // With the server stopped, both requests still complete, each with a null Value; the
            // second one completing shows that a failure does not stall the requests behind it.
            _f.Plc.Stop();
            try
            {
                var failed = CommunicationFixture.Calls(new object[] { "first", "second" }, () =>
                {
                    HandleRequest.GetValue("2600A000", "INT", 1, "first");
                    HandleRequest.GetPlcStatus("second");
                });
                Assert.Equal(new Result[] { null, null }, failed);
            }
            finally
            {
                // The server is restarted on the same port and file, and the final GetPlcStatus
                // checks that requests succeed again.
                _f.Plc.Start(_f.Port, _f.ConfigPath);
            }
            Assert.Equal("3", Call("status", () => HandleRequest.GetPlcStatus("status"))[0].Value);
        }

        [Fact]
        public void FailedCallsWithNobodyListeningRaiseNoException()
        {
            // The log is swapped for a StringWriter so that anything the failed calls log can be
            // checked; it is restored in finally.
            var (usedLog, log) = (PlugIn.Log, new StringWriter());
            PlugIn.Log = log;
            _f.Plc.Stop();
            try
            {
                Ui(() =>
                {
                    HandleRequest.GetPlcStatus("status");
                    HandleRequest.GetApplicationInfo("appli");
                    HandleRequest.GetPLCInfo("plc");
                    HandleRequest.GetFileChangeStatus("file");
                    HandleRequest.ReadEthernetIP(0, 3, 0, "ip");
                    HandleRequest.IOExchange(0, 0, 0, 3, 2, "IOExchange");
                    HandleRequest.RBIOExchange(0, 5, 0, 0, 0, "RBIOExchange");
                });
                // Reflection reads the private static Requests object and its _inFlight field;
                // polling on the UI thread until it is null shows that every request has been
                // processed with no handler attached.
                var queue = typeof(HandleRequest).GetField("Requests", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var inFlight = queue.GetType().GetField("_inFlight", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True(SpinWait.SpinUntil(() => PlugIn.Invoke(() => inFlight.GetValue(queue) == null), 30000));
            }
            finally
            {
                PlugIn.Log = usedLog;
                _f.Plc.Start(_f.Port, _f.ConfigPath);
            }
            // The captured log must not contain the word "exception".
            Assert.DoesNotContain("exception", log.ToString());
        }

        [Fact]
        public void ExitClosesTheSoapClients()
        {
            // Both clients point at port 1; opening a BasicHttpBinding client sends nothing, so no
            // server is needed for them to reach Opened.
            var binding = new BasicHttpBinding();
            var umas = new UmasSoapClient(binding, new EndpointAddress("http://localhost:1/ws/Umas"));
            var eth = new EthSoapClient(binding, new EndpointAddress("http://localhost:1/ws/Eth"));
            umas.Open();
            eth.Open();
            // The static clients are swapped for these two and restored in finally, so later tests
            // get the originals back.
            var (usedUmas, usedEth) = (HandleRequest.Umasclient, HandleRequest.EthernetClient);
            (HandleRequest.Umasclient, HandleRequest.EthernetClient) = (umas, eth);
            try
            {
                // The private static App.ApplicationExit handler is invoked with a null sender;
                // both clients must then reach Closed within 5 s.
                typeof(App).GetMethod("ApplicationExit", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, EventArgs.Empty });

                Assert.True(SpinWait.SpinUntil(() => umas.State == CommunicationState.Closed && eth.State == CommunicationState.Closed, 5000));
            }
            finally
            {
                (HandleRequest.Umasclient, HandleRequest.EthernetClient) = (usedUmas, usedEth);
            }
        }
    }
}
