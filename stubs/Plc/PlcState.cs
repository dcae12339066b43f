// Stand-in for the PLC: its variables, run state, configuration id, configuration and Ethernet counters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Plc
{
    /// <summary>
    /// What the PLC stand-in knows; every member is safe to call from any thread.
    /// An address nobody set reads as "healthy" for the program's readers: a CPU STATUS address of the
    /// configuration (LayoutIOGroup type="STATUS" adrress=...) follows RUN/STOP as 1/0; any other BOOL
    /// reads 1 (status flags: IsTrue means healthy); a WORD read in a row (ReadConsecutiveBol: bus health
    /// words, a set bit is a present and healthy drop or slot) reads 65535; anything else reads 0 (no
    /// fault bit set). RB_IOExChange reads the variable "BUS.DROP.RACK.SLOT" (a module status word: bit 0 internal
    /// fault, 1 communication fault, 2 connector fault, 5 configuration fault), which also lights the module's LEDs.
    /// The module found at BUS.DROP.RACK.SLOT is the configured one unless the variable "MODULE.BUS.DROP.RACK.SLOT"
    /// names another reference (underscores for spaces) or "none". A read typed PLC_CALENDAR or PLC_CLOCK (the CPU's
    /// calendar groups) gives the PLC's date or time; an Ethernet module's diagnostic block (its IO group's
    /// AddressOffset) holds the messages sent at +14 and received at +18, and a 6 written at +32 clears them; a processor's
    /// Ethernet port block (T_COM_ETH_COPRO_EXP) holds the PLC's address, mask and gateway, two words each, from +32 on.
    /// </summary>
    public sealed class PlcState
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, string> _variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private HashSet<string> _runFlags = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<uint, string> _ethernetBlocks = new Dictionary<uint, string>();
        private string _configPath;
        private long _rxFrames, _txFrames;
        // Per port 0..4: frames received, frames sent, octets received, octets sent.
        private readonly long[,] _ports = new long[5, 4];

        public bool Running { get; private set; } = true;

        /// <summary>The configuration (application) id; GetConfId returns it, a new one makes the program reload.</summary>
        public long ConfId { get; private set; } = 12345;

        /// <summary>When the configuration last changed (start or "conf").</summary>
        public DateTime ChangedAt { get; private set; } = DateTime.Now;

        public XDocument Configuration { get; private set; }

        /// <summary>The configuration file, zlib-compressed (RFC 1950), as the program downloads it.</summary>
        public byte[] ZippedConfiguration { get; private set; }

        public byte[] PlainConfiguration { get; private set; }

        /// <summary>Reads the configuration file: its modules, its CPU STATUS addresses and the bytes it serves.</summary>
        public void Load(string path)
        {
            if (!File.Exists(path))
            {
                // A PLC without a configuration file: the program's download gets "not found".
                lock (_sync) { _configPath = null; Configuration = new XDocument(); PlainConfiguration = ZippedConfiguration = null; }
                return;
            }
            byte[] plain = File.ReadAllBytes(path);
            var doc = XDocument.Load(new MemoryStream(plain));
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(plain, 0, plain.Length);
            var flags = doc.Descendants("LayoutIOGroup")
                .Where(g => (string)g.Attribute("type") == "STATUS" && g.Attribute("adrress") != null)
                .Select(g => (string)g.Attribute("adrress"));
            var blocks = doc.Descendants("LayoutIOGroup")
                .Where(g => EthernetBlockTypes.Contains((string)g.Attribute("type")) && g.Attribute("AddressOffset") != null)
                .ToDictionary(g => uint.Parse((string)g.Attribute("AddressOffset"), NumberStyles.HexNumber, CultureInfo.InvariantCulture), g => (string)g.Attribute("type"));
            lock (_sync)
            {
                _configPath = path;
                Configuration = doc;
                PlainConfiguration = plain;
                ZippedConfiguration = packed.ToArray();
                _runFlags = new HashSet<string>(flags, StringComparer.OrdinalIgnoreCase);
                _ethernetBlocks = blocks;
            }
        }

        /// <summary>A command as typed on standard input: set ADDRESS VALUE, run, stop, conf ID. Returns the answer.</summary>
        public string Command(string line)
        {
            var words = (line ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            switch (words[0].ToLowerInvariant())
            {
                case "set" when words.Length == 3:
                    Write(words[1], words[2]);
                    return words[1] + " = " + Read(words[1], "", false);
                case "run":
                    Running = true;
                    return "RUN";
                case "stop":
                    Running = false;
                    return "STOP";
                case "conf" when words.Length == 2:
                    long id = long.Parse(words[1], CultureInfo.InvariantCulture);
                    lock (_sync)
                    {
                        ConfId = id;
                        ChangedAt = DateTime.Now;
                    }
                    if (_configPath != null) Load(_configPath);
                    return "configuration id " + id;
                default:
                    return "commands: set ADDRESS VALUE | run | stop | conf ID | quit";
            }
        }

        /// <summary>The value at the address: the one written, else the healthy default (see the class).</summary>
        public string Read(string address, string type, bool inRow)
        {
            lock (_sync)
            {
                string value;
                if (_variables.TryGetValue(address, out value)) return value;
                if (_runFlags.Contains(address)) return Running ? "1" : "0";
                string port = PortAddressWord(address);
                if (port != null) return port;
                if (EthernetCounter(address, 14)) return _txFrames.ToString(CultureInfo.InvariantCulture);
                if (EthernetCounter(address, 18)) return _rxFrames.ToString(CultureInfo.InvariantCulture);
            }
            if (type == "PLC_CALENDAR") return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (type == "PLC_CLOCK") return DateTime.Now.ToString("HHmmss", CultureInfo.InvariantCulture) + "00";
            if (type == "BOOL") return "1";
            if (type == "WORD" && inRow) return "65535";
            return "0";
        }

        /// <summary>Count values from the address on; hex addresses count up, others get "+i".</summary>
        public IEnumerable<string> ReadInRow(string address, long count, string type)
        {
            uint start;
            bool hex = uint.TryParse(address, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out start);
            for (long i = 0; i < count; i++)
            {
                string at = i == 0 ? address : hex ? (start + (uint)i).ToString("X8") : address + "+" + i;
                yield return Read(at, type, true);
            }
        }

        /// <summary>Stores a value; "0x10"/"0X10" (as the program writes commands) is stored as decimal 16.</summary>
        public void Write(string address, string value)
        {
            long number;
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                && long.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number))
            {
                value = number.ToString(CultureInfo.InvariantCulture);
            }
            lock (_sync)
            {
                _variables[address] = value;
                if (value == "6" && EthernetCounter(address, 32)) _rxFrames = _txFrames = 0;
            }
        }

        private static readonly string[] EthernetBlockTypes = { "T_COM_ETYX103_EXP", "T_COM_ETY_1X0_WORD", "T_COM_ETH_COPRO_EXP" };

        /// <summary>True when the hex address is the word at the offset of an Ethernet module's diagnostic block.</summary>
        private bool EthernetCounter(string address, uint offset)
        {
            uint at;
            return uint.TryParse(address, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out at) && _ethernetBlocks.ContainsKey(at - offset);
        }

        /// <summary>The PLC's own address (as its Ethernet statistics give it), mask and gateway, two words each, low byte first.</summary>
        private static readonly byte[] PortAddresses = { 127, 0, 0, 1, 255, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>A word of a processor Ethernet port block's addresses (+32 to +42), else null.</summary>
        private string PortAddressWord(string address)
        {
            uint at;
            if (!uint.TryParse(address, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out at)) return null;
            for (uint offset = 32; offset <= 42; offset += 2)
            {
                string type;
                if (_ethernetBlocks.TryGetValue(at - offset, out type) && type == "T_COM_ETH_COPRO_EXP")
                {
                    int i = (int)(offset - 32);
                    return (PortAddresses[i] + 256 * PortAddresses[i + 1]).ToString(CultureInfo.InvariantCulture);
                }
            }
            return null;
        }

        /// <summary>The reference of the module detected at the place of a configured one; null when none is there.</summary>
        public string DetectedModule(int bus, int drop, int rack, int slot, string configured)
        {
            string detected;
            lock (_sync)
                if (!_variables.TryGetValue("MODULE." + bus + "." + drop + "." + rack + "." + slot, out detected)) return configured;
            return detected.Equals("none", StringComparison.OrdinalIgnoreCase) ? null : detected.Replace('_', ' ');
        }

        /// <summary>
        /// The LED state as ReadModule gives it, two characters a LED from the right: RUN, ERR, I/O; 00 off, 01
        /// blinking, 10 on. RUN is on, blinking for a CPU in STOP; ERR is on for an internal or configuration fault
        /// of the module's status word, blinking for a communication fault; I/O is on for a connector fault.
        /// </summary>
        public string Leds(XElement module, int bus, int drop, int rack, int slot)
        {
            int word;
            int.TryParse(Read(bus + "." + drop + "." + rack + "." + slot, "", false), out word);
            string run = Running || !IsCpu(module) ? "10" : "01";
            string err = (word & 0x21) != 0 ? "10" : (word & 0x02) != 0 ? "01" : "00";
            string io = (word & 0x04) != 0 ? "10" : "00";
            return io + err + run;
        }

        /// <summary>
        /// The module at bus/drop/rack/slot as FindBusLevelInformation numbers them: the Address
        /// attributes of LayoutLevel, LayoutRackGroup and LayoutRack (0 when absent) and the element's
        /// Slot (-1 counts as 0, after an element at slot 0).
        /// </summary>
        public XElement FindModule(int bus, int drop, int rack, int slot)
        {
            Func<XElement, string, int> number = (e, name) =>
            {
                int n;
                return int.TryParse((string)e.Attribute(name), out n) ? n : 0;
            };
            var root = Configuration.Root;
            var candidates = root.Elements("LayoutLevel").Where(l => number(l, "Address") == bus)
                .SelectMany(l => l.Elements("LayoutRackGroup")).Where(g => number(g, "Address") == drop)
                .SelectMany(g => g.Elements("LayoutRack")).Where(r => number(r, "Address") == rack)
                .SelectMany(r => r.Elements("LayoutElement")).ToList();
            return candidates.FirstOrDefault(e => number(e, "Slot") == slot)
                ?? candidates.FirstOrDefault(e => slot == 0 && (string)e.Attribute("Slot") == "-1");
        }

        /// <summary>True for a module with a CPU STATUS group: its RUN LED blinks in STOP.</summary>
        public bool IsCpu(XElement module)
        {
            return module.Elements("LayoutIOGroup").Any(g => (string)g.Attribute("type") == "STATUS");
        }

        /// <summary>One SOAP exchange went through the internal port 0 and the external port 1.</summary>
        public void CountExchange(int requestBytes, int responseBytes)
        {
            lock (_sync)
            {
                _rxFrames++;
                _txFrames++;
                for (int port = 0; port <= 1; port++)
                {
                    _ports[port, 0]++;
                    _ports[port, 1]++;
                    _ports[port, 2] += requestBytes;
                    _ports[port, 3] += responseBytes;
                }
            }
        }

        /// <summary>Frames received and sent by the Ethernet board since the last clear.</summary>
        public long[] BoardCounters()
        {
            lock (_sync) return new[] { _rxFrames, _txFrames };
        }

        /// <summary>Frames received, frames sent, octets received, octets sent on the port since its last clear.</summary>
        public long[] PortCounters(int port)
        {
            lock (_sync) return new[] { _ports[port, 0], _ports[port, 1], _ports[port, 2], _ports[port, 3] };
        }

        public void ClearBoardCounters()
        {
            lock (_sync) _rxFrames = _txFrames = 0;
        }

        public void ClearPortCounters(int port)
        {
            lock (_sync)
                for (int i = 0; i < 4; i++) _ports[port, i] = 0;
        }
    }
}
