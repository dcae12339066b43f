// Stand-in for the PLC: its web server, serving the configuration file and the Umas and Eth SOAP 1.1 services.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using PELNETEC.EvdaZa.Communication.EthernetWebService;
using PELNETEC.EvdaZa.Communication.UmasWebService;

namespace Plc
{
    /// <summary>
    /// Listens on http://localhost:PORT/: GET /rackconfig.z (the configuration, zlib) or /rackconfig.xml (plain);
    /// POST /ws/Umas and /ws/Eth (SOAP 1.1, answered from <see cref="State"/> with the program's own message classes).
    /// </summary>
    public sealed class PlcServer
    {
        /// <summary>The name the configuration is served under (App.xaml's "zippedfilename").</summary>
        public const string ConfigurationFileName = "rackconfig.z";

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private HttpListener _listener;
        private Task _serving;

        public PlcState State { get; } = new PlcState();

        /// <summary>Where each operation is written, one line each; null for none.</summary>
        public TextWriter Log { get; set; }

        public void Start(int port, string configPath)
        {
            State.Load(configPath);
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Start();
            _serving = Task.Run(Serve);
        }

        public void Stop()
        {
            if (_listener == null) return;
            _listener.Close();
            try { _serving.Wait(); } catch (AggregateException) { }
            _listener = null;
        }

        /// <summary>A standard-input command: set ADDRESS VALUE, run, stop, conf ID.</summary>
        public string Command(string line)
        {
            return State.Command(line);
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            try
            {
                if (request.HttpMethod == "GET" && State.PlainConfiguration == null)
                    Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("no configuration"));
                else if (request.HttpMethod == "GET" && path == "/" + ConfigurationFileName)
                    Reply(context, 200, "application/octet-stream", State.ZippedConfiguration);
                else if (request.HttpMethod == "GET" && path == "/rackconfig.xml")
                    Reply(context, 200, "text/xml", State.PlainConfiguration);
                else if (request.HttpMethod == "POST" && (path == "/ws/Umas" || path == "/ws/Eth"))
                    AnswerCall(context, path == "/ws/Umas");
                else
                    Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found: " + path));
            }
            catch (Exception ex)
            {
                Log?.WriteLine(path + ": " + ex.Message);
                context.Response.Abort();
            }
        }

        private static void Reply(HttpListenerContext context, int status, string type, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>One SOAP call: the operation is the first element of the body; a failure is a SOAP fault (HTTP 500).</summary>
        private void AnswerCall(HttpListenerContext context, bool umas)
        {
            var input = new MemoryStream();
            context.Request.InputStream.CopyTo(input);
            XElement operation = null, answer;
            int status = 200;
            try
            {
                operation = XDocument.Parse(Encoding.UTF8.GetString(input.ToArray())).Root.Element(Soap + "Body").Elements().First();
                answer = umas ? Umas(operation) : Eth(operation);
            }
            catch (Exception ex)
            {
                status = 500;
                answer = new XElement(Soap + "Fault",
                    new XElement("faultcode", "s:Client"),
                    new XElement("faultstring", new XAttribute(XNamespace.Xml + "lang", "en-US"), ex.Message));
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", answer));
            var output = new MemoryStream();
            using (var writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) })) envelope.WriteTo(writer);
            State.CountExchange((int)input.Length, (int)output.Length);
            Log?.WriteLine("{0} {1} -> {2}", umas ? "Umas" : "Eth", operation == null ? "?" : Describe(operation), Describe(answer));
            Reply(context, status, "text/xml; charset=utf-8", output.ToArray());
        }

        private static string Describe(XElement e)
        {
            string text = string.Join(" ", e.Descendants().Where(d => !d.HasElements).Select(d => d.Name.LocalName + "=" + d.Value));
            return e.Name.LocalName + (text.Length == 0 ? "" : " " + (text.Length > 200 ? text.Substring(0, 200) + "..." : text));
        }

        private XElement Umas(XElement op)
        {
            // A request made for another configuration than the PLC's is refused, as after a download.
            var conf = op.Element(op.Name.Namespace + "ConfId");
            if (conf != null && (long)conf != State.ConfId)
                throw new InvalidOperationException("The configuration id " + conf.Value + " is not the PLC's");
            switch (op.Name.LocalName)
            {
                case "GetConfId":
                    return Result(op, State.ConfId);
                case "ReadBol":
                    var bol = Body<ReadBolRequestBody>(op);
                    return Answer(op, new ReadBolResponseBody(State.Read(bol.Address, bol.Type, false)));
                case "ReadConsecutiveBol":
                    var row = Body<ReadConsecutiveBolRequestBody>(op);
                    return Answer(op, new ReadConsecutiveBolResponseBody(Strings(State.ReadInRow(row.Address, row.Repeat, row.Type))));
                case "ReadMultipleBol":
                    var bols = Body<ReadMultipleBolRequestBody>(op).BolList ?? new ObservableCollection<Bol>();
                    return Answer(op, new ReadMultipleBolResponseBody(Strings(bols.Select(b => State.Read(b.Address, b.Type, false)))));
                case "WriteBol":
                    var write = Body<WriteBolRequestBody>(op);
                    State.Write(write.Address, write.Value);
                    return Answer(op, new WriteBolResponseBody(true));
                case "WriteCmd":
                case "IOExchange":
                    // This stub answers both operations with true, reads none of their arguments
                    // and leaves PlcState unchanged.
                    return Result(op, true);
                case "RB_IOExChange":
                    var rb = Body<RB_IOExChangeRequestBody>(op);
                    return Answer(op, new RB_IOExChangeResponseBody(State.Read(rb.Bus + "." + rb.Drop + "." + rb.Rack + "." + rb.Slot, "", false)));
                case "GetPlcStatus":
                    return Answer(op, new GetPlcStatusResponseBody(PlcStatus()));
                case "GetAppliInfo":
                    return Answer(op, new GetAppliInfoResponseBody(AppliInfos()));
                case "GetPlcInfo":
                    return Answer(op, new GetPlcInfoResponseBody(PlcInfo()));
                case "ReadModule":
                    var at = Body<ReadModuleRequestBody>(op);
                    return Answer(op, new ReadModuleResponseBody(ModuleInfo(at.Bus, at.Drop, at.Rack, at.Slot)));
                default:
                    throw new InvalidOperationException("The Umas service has no operation " + op.Name.LocalName);
            }
        }

        private XElement Eth(XElement op)
        {
            switch (op.Name.LocalName)
            {
                case "ReadEthernetIP":
                    var at = Body<ReadEthernetIPRequestBody>(op);
                    return Answer(op, new ReadEthernetIPResponseBody(new EthernetIP
                    {
                        IPAddress = "192.168." + at.Rack + "." + (10 + at.Module),
                        MacAddress = string.Format("00-80-F4-{0:X2}-{1:X2}-{2:X2}", at.Rack, at.Module, at.Channel),
                        SubnetMask = "255.255.255.0",
                        Gateway = "192.168." + at.Rack + ".1",
                        HostName = "R" + at.Rack + "M" + at.Module + "C" + at.Channel,
                    }));
                case "ReadEthernetStatistics":
                    return Answer(op, new ReadEthernetStatisticsResponseBody(EthernetStatistics()));
                case "ClearEthernetStatistics":
                    State.ClearBoardCounters();
                    return Result(op, true);
                case "ReadPortStatistics":
                    return Answer(op, new ReadPortStatisticsResponseBody(PortStatistics(Body<ReadPortStatisticsRequestBody>(op).Port)));
                case "ClearPortStatistics":
                    State.ClearPortCounters(Port((int)op.Element(op.Name.Namespace + "Port")));
                    return Result(op, true);
                default:
                    throw new InvalidOperationException("The Eth service has no operation " + op.Name.LocalName);
            }
        }

        private PlcStatus PlcStatus()
        {
            long id = State.ConfId;
            return new PlcStatus
            {
                PlcState = State.Running ? "3" : "2",
                UcStatus = "0",
                NumberOfSignatures = 5,
                EventsDisabled = "0",
                NbForcedBits = 0,
                HotStandbyStatus = "0",
                SpecificSafetyUcStatus = "0",
                SpecificSDCardUcStatus = "0",
                ExtendedUcStatus = "0",
                NumberOfTasks = 1,
                Signatures = new ObservableCollection<Signature>(Enumerable.Range(0, 5).Select(i => new Signature { Value = (id + i).ToString("X8") })),
            };
        }

        private AppliInfos AppliInfos()
        {
            var created = new DateTime(2024, 5, 15, 9, 30, 0);
            DateTime changed = State.ChangedAt;
            Func<DateTime, AppliDate> date = d => new AppliDate
            {
                ucWeekDay = (byte)d.DayOfWeek, ucSec = (byte)d.Second, ucMin = (byte)d.Minute, ucHour = (byte)d.Hour,
                ucDay = (byte)d.Day, ucMonth = (byte)d.Month, usYear = (ushort)d.Year,
            };
            return new AppliInfos
            {
                VersionOfCreatingProduct = new ProductVersion { ucPID = 1, ucLaunch = 0, ucMajor = 5, ucMinor = 0, uiBuild = 33, ucPatch = 0 },
                VersionOfModificatingProduct = new ProductVersion { ucPID = 1, ucLaunch = 0, ucMajor = 5, ucMinor = 0, uiBuild = 33, ucPatch = 0 },
                CreateDate = date(created),
                ModifDate = date(changed),
                UsrVersion = "1.0." + State.ConfId,
                NameAppli = (string)State.Configuration.Root.Attribute("Name") ?? "STATION",
                AppliFlags = new AppliFlags { AutoRun = true },
            };
        }

        private PlcInfo PlcInfo()
        {
            var cpu = State.Configuration.Root.Descendants("LayoutElement").FirstOrDefault(State.IsCpu);
            string model = (string)cpu?.Attribute("Ref") ?? "CPU";
            return new PlcInfo
            {
                CommercialPatch = "0", CommercialVersion = "528", ComRefName = model, CrashCode = "0", HardwareId = "48879",
                InternalFirmwareVersion = "66", PlcIdentification = "0", PlcModel = model, ProductRange = ProductRange(), ReservedForFuture = "0",
                NumberOfMemoryBanks = 2,
                MemoryBanks = new ObservableCollection<MemoryBank>
                {
                    new MemoryBank { Size = 4194304, Status = "0", Folio = "0", Type = "2" },
                    new MemoryBank { Size = 2097152, Status = "0", Folio = "1", Type = "3" },
                },
            };
        }

        /// <summary>A configured module is declared, and detected as the state says (see PlcState), with its LEDs.</summary>
        private ModuleInfo ModuleInfo(int bus, int drop, int rack, int slot)
        {
            XElement module = State.FindModule(bus, drop, rack, slot);
            if (module == null)
                return new ModuleInfo { DeclaredModuleInformation = new ModuleInformation(), DetectedModuleInformation = new ModuleInformation() };
            string reference = (string)module.Attribute("Reference") ?? (string)module.Attribute("Ref");
            string detected = State.DetectedModule(bus, drop, rack, slot, reference);
            Func<string, ModuleInformation> info = id => new ModuleInformation
            {
                ProductRange = ProductRange(), ModuleId = id, Model = id == reference ? (string)module.Attribute("Ref") ?? id : id,
                CommercialVersion = "1.0", PatchVersion = "0", Name = id,
                LedsState = State.Leds(module, bus, drop, rack, slot),
            };
            return new ModuleInfo
            {
                IsDeclared = true, IsDetected = detected != null, DeclaredModuleInformation = info(reference),
                DetectedModuleInformation = detected == null ? new ModuleInformation() : info(detected),
            };
        }

        private string ProductRange()
        {
            return (string)State.Configuration.Root.Attribute("DevType") ?? "Premium";
        }

        private EthernetStatistics EthernetStatistics()
        {
            long[] frames = State.BoardCounters();
            return new EthernetStatistics
            {
                MacAddress = "00-80-F4-01-00-00", BoardStatus = "01 10",
                ReceiveInterrupt = frames[0].ToString(CultureInfo.InvariantCulture), TransmitInterrupt = frames[1].ToString(CultureInfo.InvariantCulture),
                JabberFailureCount = "0", TotalCollisions = "0", ReceiveMissedPacketErrors = "0", Reserved = "0", ChipRestartCount = "0",
                FramingErrors = "0", OverflowErrors = "0", CRCErrors = "0", ReceiveBufferErrors = "0", TransmitBufferErrors = "0",
                SiloUnderflow = "0", LateCollision = "0", LostCarrier = "0", CollisionTransmitFailure = "0",
                IPAddress = "127.0.0.1", SubnetMask = "255.0.0.0", Gateway = "0.0.0.0", HostName = "PLC",
            };
        }

        /// <summary>Ports 0 (internal) and 1 carry the program's traffic; 2 to 4 have no link.</summary>
        private PortStatistics PortStatistics(int port)
        {
            long[] c = State.PortCounters(Port(port));
            Func<long, string> text = n => n.ToString(CultureInfo.InvariantCulture);
            bool linked = port <= 1;
            return new PortStatistics
            {
                LogicalPortNumber = "Port" + (port + 1), LinkSpeedOperational = linked ? "100" : "0",
                EtherControlOperational = linked ? "Full duplex" : "Link down",
                NumFramesXmit = text(c[1]), NumFramesReceived = text(c[0]), NumEtherCollisions = "0", NumEtherExcessiveCollisions = "0",
                LateCollisions = "0", CRCErrors = "0", NumOctetsReceived = text(c[2]), NumInboundPacketsError = "0",
                NumInboundPacketsDiscard = "0", NumOctetsSent = text(c[3]), NumOutboundPacketsError = "0", NumOutboundPacketsDiscard = "0",
            };
        }

        private static int Port(int port)
        {
            if (port < 0 || port > 4) throw new ArgumentOutOfRangeException(nameof(port), port, "ports are 0 to 4");
            return port;
        }

        private static ArrayOfString Strings(System.Collections.Generic.IEnumerable<string> values)
        {
            var list = new ArrayOfString();
            foreach (var v in values) list.Add(v);
            return list;
        }

        /// <summary>The request body, read by the message class the client wrote it from.</summary>
        private static T Body<T>(XElement op)
        {
            return (T)new DataContractSerializer(typeof(T), op.Name.LocalName, op.Name.NamespaceName).ReadObject(op.CreateReader());
        }

        /// <summary>The response body OPResponse, written by the message class the client reads it with.</summary>
        private static XElement Answer<T>(XElement op, T body)
        {
            var doc = new XDocument();
            using (var writer = doc.CreateWriter())
                new DataContractSerializer(typeof(T), op.Name.LocalName + "Response", op.Name.NamespaceName).WriteObject(writer, body);
            return doc.Root;
        }

        /// <summary>The response of an operation whose contract has plain parameters: OPResponse/OPResult.</summary>
        private static XElement Result(XElement op, object value)
        {
            XNamespace ns = op.Name.Namespace;
            string text = value is bool b ? XmlConvert.ToString(b) : Convert.ToString(value, CultureInfo.InvariantCulture);
            return new XElement(ns + (op.Name.LocalName + "Response"), new XElement(ns + (op.Name.LocalName + "Result"), text));
        }
    }
}
