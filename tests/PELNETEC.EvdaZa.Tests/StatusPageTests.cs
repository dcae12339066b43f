/*
 * Runs the whole program through ProgramRun, sends it text commands (click, rightclick, press,
 * move, release, key, wait) and checks the text dump of the screen that each command returns. Each
 * test starts its own ProgramRun, waits for a marker on the main screen and seeds PLC values with
 * Plc.Command. It then opens a module page by clicking its tile, checks that page and closes it
 * with X. Some tests run on an edited copy of a configuration, made by RunWithChangedConfig.
 * ValueAfter, Leds and WaitForLeds pull labelled values and lamp colours out of the dump;
 * WaitForLeds polls, since pages fill in only after their data arrives.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>Module, port and drop clicks, their diagnostic pages and the power chart, against the PLC stand-in.</summary>
    [Collection("Program")]
    public class StatusPageTests
    {
        /// <summary>
        /// This text shows that the main screen has loaded the Ethernet CPU configuration.
        /// </summary>
        private const string EthernetCpuName = "TextBlock #moduleName \"P57 4634M\"";
        /// <summary>
        /// The colours appear in the dump as ARGB hex, so they are compared as strings.
        /// </summary>
        private const string Red = "#FFFF0000";
        private const string Grey = "#FF808080";
        private const string LightGreen = "#FF66FF66";

        /// <summary>
        /// This configuration lies in the repository's stubs folder, beside the PLC files.
        /// </summary>
        private static readonly string EthernetCpuConfig = Path.Combine(ProgramRun.RepoRoot, "stubs", "Plc", "ethernet-cpu-config.xml");

        [Fact]
        public void CpuDiscreteAnalogAndCountingPagesShowTheModuleData()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);
            // All values are set before any page opens, so each page shows them on its first
            // refresh.
            foreach (var set in new[] { "26001000 1", "26001001 5", "26001002 128", "260020C0 1234", "26002802 128", "26003100 4711", "26003201 1" })
                run.Plc.Command("set " + set);

            run.Do("click P57_154M");
            var cpu = run.WaitFor("TextBox \"RUN\"");
            Assert.Contains("\"TSX P57 154M : Bus 0 Drop 0 Rack 0 Slot 0\"", cpu);
            Assert.Contains("TextBox \"4096 KB\"", cpu);
            // The dump prints the calendar month by its invariant English name, so that is what
            // the test waits for; it then checks that the current year appears in the value after
            // "Calendar:".
            Assert.Contains(DateTime.Now.Year.ToString(), ValueAfter(run.WaitFor("TextBox \"" + DateTime.Now.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture)), "Calendar:"));
            run.Do("click X");

            run.Do("click DEY_16D2");
            // Waiting for channel 00 in green shows that the discrete page has received its data;
            // the checks below run on that same dump.
            var discrete = run.WaitFor("TextBlock \"00\" fg=#FF00FF00");
            Assert.Contains("TextBlock \"01\" fg=#FF00FF00 tip=\"Variable Name: -- /Forced Status: Forced /Status: ON\"", discrete);
            Assert.Contains("TextBlock \"F\" fg=#FF00FF00", discrete);
            Assert.Contains("TextBlock \"E\" fg=" + Red, discrete);
            run.Do("click X");

            run.Do("click AEY_414");
            var analog = run.WaitFor("TextBlock \"1234\"");
            Assert.Contains("TextBlock \"Channel 3\"", analog);
            Assert.Contains("TextBlock \"E\" fg=" + Red, analog);
            run.Do("click X");

            run.Do("click CTY_2A");
            var counting = run.WaitFor("TextBlock \"4711\"");
            Assert.Contains("TextBlock \"Connector fault\"", counting);
            Assert.Contains("TextBlock \"E\" fg=" + Red, counting);
            Assert.Empty(run.Errors.ToString());
        }

        [Fact]
        public void EthernetGenericAndAsiPagesShowTheModuleData()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);
            run.Plc.Command("set 0.0.0.6 1");

            run.Do("click ETY_4103");
            var ethernet = run.WaitFor("TextBox \"192.168.1.100\"");
            Assert.Contains("TextBox \"255.255.255.0\"", ethernet);
            Assert.Contains("Button \"Reset\"", ethernet);
            run.Do("click X");

            run.Do("click SCY_21601");
            // ValueAfter checks that "Yes" belongs to the "Internal fault" label and not to some
            // other box.
            Assert.Equal("Yes", ValueAfter(run.WaitFor("TextBox \"Yes\""), "Internal fault"));
            run.Do("click X");

            run.Do("click SAY_100");
            var asi = run.WaitFor("ASIPage zoom=0.8");
            Assert.Contains("\"TSX SAY 100 : Bus 0 Drop 0 Rack 0 Slot 5\"", asi);
            Assert.Contains("TextBlock \"Automatic addressing\"", asi);
            Assert.Empty(run.Errors.ToString());
        }

        [Fact]
        public void MissingOrDifferentModuleShowsThePresenceMessage()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);
            // "none" makes slot 2 report no module, and slot 1 reports a reference other than the
            // configured one; each case has its own message.
            run.Plc.Command("set MODULE.0.0.0.2 none");
            run.Plc.Command("set MODULE.0.0.0.1 TSX_DEY_32D2K");

            run.Do("click AEY_414");
            run.WaitFor("TextBlock \"The module is missing\"");
            run.Do("click X");
            run.Do("click DEY_16D2");
            var screen = run.WaitFor("\"The detected module is different from the one configured in this position\"");

            // For a module that differs from its configuration, only the message is shown, not the
            // status page.
            Assert.DoesNotContain("DigitalStatusPage zoom=0.8", screen);
        }

        [Fact]
        public void CpuPortsOpenTheTerminalAndFipioPages()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);

            run.Do("click TerminalPort");
            var terminal = run.WaitFor("TextBox \"Unitelway master\"");
            Assert.Contains("TextBox \"9,600 \"", terminal);
            run.Do("click X");

            // These values decide which connection points the Fipio page lists: 5 and 6 must
            // appear and 4 must not.
            run.Plc.Command("set 26000010 0");
            run.Plc.Command("set 26000011 0");
            run.Plc.Command("set 26000100 65311");
            run.Do("click CanOpenPort");
            var fipio = run.WaitFor("item \"Connection Point 6\"");
            Assert.Contains("TextBlock \"MAST cycle time (ms):\"", fipio);
            Assert.Contains("item \"Connection Point 5\"", fipio);
            Assert.DoesNotContain("item \"Connection Point 4\"", fipio);
            Assert.Empty(run.Errors.ToString());
        }

        [Fact]
        public void EthernetPortPcCardAndUnconfiguredTerminalOfAnEthernetCpu()
        {
            using var run = new ProgramRun(EthernetCpuConfig);
            run.WaitFor(EthernetCpuName);

            run.Do("click EthernetPort");
            var port = run.WaitFor("TextBox \"127.0.0.1\"");
            Assert.Contains("TextBox \"255.0.0.0\"", port);
            run.Do("click X");

            run.Do("click SCP111");
            var card = run.WaitFor("TextBox \"Modbus master\"");
            Assert.Contains("\"TSX SCP 111 : Bus 0 Drop 0 Rack 0 Slot 0\"", card);
            run.Do("click X");

            run.Do("click TerminalPort");
            run.WaitFor("TextBlock \"The terminal port is not configured\"");

            // The processor's chart adds the PC card's draw: 8.9 W and 1.78 A, and 0.7 W and 0.14 A for a TSX SCP 111.
            run.Do("rightclick P57_4634M");
            run.Do("click PowerSupplyDisplay");
            // The figures are the sums given in the comment above: 8.9 + 0.7 W and 1.78 + 0.14 A.
            var chart = run.WaitFor("TextBlock \"9.6W\"");
            Assert.Contains("TextBlock \"1.92A\"", chart);
        }

        [Fact]
        public void PcCardWithoutLinkAddressShowsTheLinkError()
        {
            // Single throws unless exactly one group has runmode 1, so a changed configuration
            // fails loudly rather than editing the wrong group.
            RunWithChangedConfig(EthernetCpuConfig, doc => doc.Descendants("LayoutIOGroup").Single(g => (string)g.Attribute("runmode") == "1").Attribute("adrress").Remove(), run =>
            {
                run.WaitFor(EthernetCpuName);

                run.Do("click SCP111");
                run.WaitFor("TextBlock \"The PCMCIA card has no link address configured\"");
            });
        }

        [Fact]
        public void PcCardGroupWithoutItsTypeTagStillShowsThePage()
        {
            // ttype is set to an empty string rather than removed; the page must still open and
            // log no errors.
            RunWithChangedConfig(EthernetCpuConfig, doc => doc.Descendants("LayoutIOGroup").Single(g => (string)g.Attribute("key") == "PLC_PCMCIA").SetAttributeValue("ttype", ""), run =>
            {
                run.WaitFor(EthernetCpuName);
                run.Do("click SCP111");
                run.WaitFor("TextBox \"Modbus master\"");
                Assert.Empty(run.Errors.ToString());
            });
        }

        [Fact]
        public void DropTileShowsTheWaitIndicatorThenItsPage()
        {
            using var run = new ProgramRun();
            // This tooltip belongs to the Fipio drop tile, so the drop tiles are on the screen.
            run.WaitFor("TBX tip=\"Bus:fipio Connection Point:5");

            // Do returns the screen right after the click, before the drop data has arrived, so
            // the loading text is still visible.
            var waiting = run.Do("click TBX_DES_1622");
            Assert.Contains("TextBlock #txbLoading \"Loading...\"", waiting);
            // Once the page title appears, the loading text must be gone.
            var digital = run.WaitFor("\"TBX DES 1622 : Connection Point 5 Rack 0 Module 0\"");
            Assert.Contains("TextBlock \"15\"", digital);
            Assert.DoesNotContain("#txbLoading", digital);
            run.Do("click X");

            run.Do("click TBX_AES_400");
            Assert.Contains("TextBlock \"Channel 3\"", run.WaitFor("\"TBX AES 400 : Connection Point 6 Rack 0 Module 0\""));
            run.Do("click X");

            run.Do("click ATV58_PKW");
            Assert.Contains("TextBlock \"Configuration fault\"", run.WaitFor("\"ATV58 PKW : Connection Point 7 Rack 0 Module 0\""));
            Assert.Empty(run.Errors.ToString());
        }

        [Fact]
        public void FipioAnalogPageListsTheChannelsOfEveryOutputGroup()
        {
            // The one T_ANA_IN group becomes a 2-channel output group, and a copy of it with start
            // 2 is added after it; "Channel 3" can then only come from the copy.
            RunWithChangedConfig(ProgramRun.SampleConfig, doc =>
            {
                var first = doc.Descendants("LayoutIOGroup").Single(g => (string)g.Attribute("iogroups") == "T_ANA_IN");
                first.SetAttributeValue("iogroups", "T_ANA_OUT");
                first.SetAttributeValue("nodetype", "OUT");
                first.SetAttributeValue("numch", "2");
                // The XElement copy constructor makes a deep copy, so changing start on the copy
                // leaves the first group unchanged.
                var second = new XElement(first);
                second.SetAttributeValue("start", "2");
                first.AddAfterSelf(second);
            }, run =>
            {
                run.WaitFor("TBX tip=\"Bus:fipio Connection Point:5");
                run.Do("click TBX_AES_400");
                Assert.Contains("TextBlock \"Channel 3\"", run.WaitFor("TextBlock \"Output Module\""));
            });
        }

        [Fact]
        public void PageLedsAreOffOnOrBlinkingAsTheModuleStateSays()
        {
            // This run passes the extra --GetRequestDelay_Diag 3 argument, so the lamp tests get
            // its polling.
            using var run = new ProgramRun(null, "--GetRequestDelay_Diag", "3");
            run.WaitFor(ProgramRun.SampleCpuName);

            run.Do("click CTY_2A");
            // At first only RUN is lit; ERR and I/O are grey.
            Assert.Equal(new[] { LightGreen, Grey, Grey }, Leds(WaitForLeds(run, l => l[0] == LightGreen)));

            run.Plc.Command("set 0.0.0.3 5");
            Assert.Equal(new[] { LightGreen, Red, Red }, Leds(WaitForLeds(run, l => l[2] == Red)));

            // After 2 is set, I/O goes grey and ERR must blink; the loop samples every 0.2 s, up
            // to 15 times, until both red and grey have been seen.
            run.Plc.Command("set 0.0.0.3 2");
            WaitForLeds(run, l => l[2] == Grey);
            var seen = new HashSet<string>();
            for (int i = 0; i < 15 && seen.Count < 2; i++) seen.Add(Leds(run.Do("wait 0.2"))[1]);
            Assert.Equal(new HashSet<string> { Red, Grey }, seen);
        }

        [Fact]
        public void PageClosesMaximizesRestoresAndDrags()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);

            run.Do("click CTY_2A");
            run.WaitFor("CountingStatusPage zoom=0.8");
            // The [] button maximizes the page and turns into [-]; the dump then lists the page
            // with no zoom attribute.
            Assert.Contains("TextBlock \"[-]\"", run.Do("click []"));
            Assert.Contains("    CountingStatusPage\n", run.Do("wait 0.2").Replace("\r", ""));
            run.Do("click [-]");
            run.WaitFor("CountingStatusPage zoom=0.8");
            // Press, move and release drag the page; its dump line then gains a shift offset.
            run.Do("press CountingStatusPage");
            run.Do("move CountingStatusPage 900 700");
            Assert.Matches("CountingStatusPage zoom=0.8 shift=-?[0-9.]+,-?[0-9.]+", run.Do("release CountingStatusPage"));
            // Escape, a click on MainGrid and X each close the page, which shows as zoom=0.
            Assert.Contains("CountingStatusPage zoom=0\n", run.Do("key Escape").Replace("\r", ""));

            run.Do("click CTY_2A");
            run.WaitFor("CountingStatusPage zoom=0.8");
            Assert.Contains("CountingStatusPage zoom=0\n", run.Do("click MainGrid").Replace("\r", ""));
            run.Do("click CTY_2A");
            run.WaitFor("CountingStatusPage zoom=0.8");
            Assert.Contains("CountingStatusPage zoom=0\n", run.Do("click X").Replace("\r", ""));
        }

        [Fact]
        public void ResetClearsTheEthernetModuleCounters()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);

            run.Do("click ETY_4103");
            run.WaitFor("Button \"Reset\"");
            // After 2 s the counter must be above 6, so that a drop after Reset can be told apart.
            int before = int.Parse(ValueAfter(run.Do("wait 2"), "Sent messages:"));
            Assert.True(before > 6, "sent messages " + before);

            run.Do("click Reset");
            string after = "";
            // The value is polled every 0.3 s, up to 20 times, until it is below the value before
            // Reset; an empty value means it has not been read yet.
            for (int i = 0; i < 20 && !(after.Length > 0 && int.Parse(after) < before); i++) after = ValueAfter(run.Do("wait 0.3"), "Sent messages:");
            Assert.True(int.Parse(after) < before, "sent messages " + before + " then " + after);
        }

        [Fact]
        public void ResetWritesNothingForAnEthernetModuleWithoutItsCounterGroup()
        {
            // Without the T_COM_ETYX103_EXP group, Reset must write nothing: the value 5 seeded at
            // 00000020 must still be there after one second.
            RunWithChangedConfig(ProgramRun.SampleConfig, doc => doc.Descendants("LayoutIOGroup").Single(g => (string)g.Attribute("key") == "T_COM_ETYX103_EXP").Remove(), run =>
            {
                run.WaitFor(ProgramRun.SampleCpuName);
                run.Plc.Command("set 00000020 5");
                run.Do("click ETY_4103");
                run.WaitFor("Button \"Reset\"");
                run.Do("click Reset");
                run.Do("wait 1");
                Assert.Equal("5", run.Plc.State.Read("00000020", "bol", false));
            });
        }

        [Fact]
        public void RightClickOffersThePowerChart()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);

            // A right click offers the + button; clicking it hides the button and opens the power
            // chart.
            Assert.Contains("Button #PowerSupplyDisplay \"+\"", run.Do("rightclick PSY_2600M"));
            Assert.DoesNotContain("#PowerSupplyDisplay", run.Do("click PowerSupplyDisplay"));
            var supply = run.WaitFor("TextBlock \"TSX PSY 2600M\"");
            Assert.Contains("TextBlock \"26W\"", supply);
            Assert.Contains("TextBlock \"Available\"", supply);
            run.Do("click MainGrid");

            run.Do("rightclick P57_154M");
            run.Do("click PowerSupplyDisplay");
            run.WaitFor("TextBlock \"2.6W\"");
            // The IO_Budget tab of the processor's chart lists the discrete budget.
            var io = run.Do("click IO_Budget");
            Assert.Contains("TextBlock \"Discrete\"", io);
            Assert.Contains("TextBlock \"512\"", io);
            run.Do("click MainGrid");

            // A right click on CTY_2A also offers the button, and a click on MainGrid removes it.
            Assert.Contains("#PowerSupplyDisplay", run.Do("rightclick CTY_2A"));
            Assert.DoesNotContain("#PowerSupplyDisplay", run.Do("click MainGrid"));

            // A right click closes the module's open page.
            run.Do("click CTY_2A");
            run.WaitFor("CountingStatusPage zoom=0.8");
            // A right click on the module whose page is open closes that page, which shows as
            // zoom=0.
            Assert.Contains("CountingStatusPage zoom=0\n", run.Do("rightclick CTY_2A").Replace("\r", ""));
        }

        /// <summary>Runs the program on a copy of the configuration with one change.</summary>
        private static void RunWithChangedConfig(string source, Action<XDocument> change, Action<ProgramRun> job)
        {
            // The copy is named after the process id and is deleted in finally; ProgramRun is
            // disposed when the try block ends, so the program stops before its file is deleted.
            var doc = XDocument.Load(source);
            change(doc);
            string config = Path.Combine(Path.GetTempPath(), "changed-config-" + Environment.ProcessId + ".xml");
            doc.Save(config);
            try
            {
                using var run = new ProgramRun(config);
                job(run);
            }
            finally
            {
                File.Delete(config);
            }
        }

        /// <summary>The text of the value box after the label's line.</summary>
        private static string ValueAfter(string screen, string label)
        {
            // Matches a TextBlock line with the label, then the next line's TextBox, and captures
            // its text; for example, for "Sent messages:" followed by TextBox "12" it returns
            // "12". The assert fails with the whole screen when there is no match.
            var m = Regex.Match(screen, "TextBlock \"" + Regex.Escape(label) + "\"[^\n]*\n *TextBox \"([^\"]*)\"");
            Assert.True(m.Success, "no value after " + label + " in:\n" + screen);
            return m.Groups[1].Value;
        }

        /// <summary>The fills of the RUN, ERR and I/O lamps (the ellipse before each label).</summary>
        private static string[] Leds(string screen)
        {
            return new[] { "RUN", "ERR", "I/O" }.Select(label =>
            {
                // The lamp is the Ellipse line just above its label; a lamp that is not found
                // gives null, which then fails the comparisons.
                var m = Regex.Match(screen, "Ellipse fill=(#[0-9A-F]{8})[^\n]*\n *TextBlock \"" + Regex.Escape(label) + "\"");
                return m.Success ? m.Groups[1].Value : null;
            }).ToArray();
        }

        /// <summary>
        /// Polls every 0.25 s, up to 40 times (about 10 s), and returns the first screen whose
        /// lamps satisfy state. Assert.Fail throws, so the return after it is never reached.
        /// </summary>
        private static string WaitForLeds(ProgramRun run, Func<string[], bool> state)
        {
            string screen = "";
            for (int i = 0; i < 40; i++)
            {
                screen = run.Do("wait 0.25");
                if (state(Leds(screen))) return screen;
            }
            Assert.Fail("the LEDs never showed the state: " + string.Join(" ", Leds(screen)));
            return screen;
        }
    }
}
