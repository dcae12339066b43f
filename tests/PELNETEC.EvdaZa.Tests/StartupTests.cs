using System.Net;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>The main screen's jobs, from the program's start against the PLC stand-in.</summary>
    [Collection("Program")]
    public class StartupTests
    {
        /// <summary>
        /// Colours as printed in the host's screen text, matched against Line strokes and Rectangle
        /// fills.
        /// </summary>
        private const string Green = "#FF00A000";
        private const string Red = "#FFE00000";

        [Fact]
        public void StartDrawsRacksModulesBusAndBadges()
        {
            using var run = new ProgramRun();

            // The green bus line is the readiness signal, and every check below reads this one
            // screen.
            var screen = run.WaitFor("Line stroke=" + Green);

            Assert.Contains(ProgramRun.SampleCpuName, screen);
            Assert.Contains("tip=\"Bus:0 Drop:0 Rack:0 Slot:1 TSX DEY 16D2", screen);
            Assert.Contains("TextBlock \"FIPIO\"", screen);
            // Shows needs both parts on the same line, so the text "5" is tied to the remote
            // drop's tooltip.
            Assert.True(ProgramRun.Shows(screen, "TextBlock \"5\"", "tip=\"Remote discrete I/O drop"));
            Assert.Contains("tip=\"0: TSX RKY 8EX   8 Slot Rack\"", screen);
            Assert.Contains("TBX tip=\"Bus:fipio Connection Point:6 Rack:0 Slot:0 TBX AES 400", screen);
            Assert.DoesNotContain("NaN", screen);
        }

        [Fact]
        public void ConfigurationMissingOnThePlcShowsNotFound()
        {
            using var run = new ProgramRun("no-such-configuration.xml");

            run.WaitFor("#ProgressTextBlock \"Configuration file not found on the server\"");
        }

        [Fact]
        public void DataThatIsNotZlibShowsTheDecompressionMessage()
        {
            using var run = new ProgramRun();
            run.Plc.Stop();
            using var server = new HttpListener();
            server.Prefixes.Add("http://localhost:8080/");
            server.Start();
            server.BeginGetContext(r =>
            {
                var context = server.EndGetContext(r);
                context.Response.OutputStream.Write(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
                context.Response.Close();
            }, null);

            // This also matches an empty progress text, so the next assertion rules that case out.
            var screen = run.WaitFor("#ProgressTextBlock \"");

            Assert.DoesNotContain("#ProgressTextBlock \"\"", screen);
            Assert.DoesNotContain(ProgramRun.SampleCpuName, screen);
        }

        [Fact]
        public void RequestDelayFromThePageSpacesTheHealthPolls()
        {
            using var run = new ProgramRun(null, "--GetRequestDelay_Global", "30");
            run.WaitFor("Line stroke=" + Green);

            run.Plc.Command("set 26000010 0");
            run.Plc.Command("set 26000011 0");
            // A single screen is taken after a four-second host wait and checked once, with no
            // polling.
            var screen = run.Do("wait 4");

            Assert.DoesNotContain("stroke=" + Red, screen);
        }

        [Fact]
        public void FaultOnThePlcShowsAsAFaultAndTheOverlayFollowsThePlc()
        {
            using var run = new ProgramRun();
            // Colour and tooltip must share a line, so the fill belongs to that module's
            // rectangle.
            run.WaitFor("Rectangle fill=" + Green, "tip=\"5: TBX DES 1622");

            run.Plc.Command("set 26000010 0");
            run.Plc.Command("set 26000011 0");
            run.Plc.Command("set 26000100 0");
            run.WaitFor("Rectangle fill=" + Red, "tip=\"5: TBX DES 1622");

            run.Plc.Stop();
            run.WaitFor("\"Error in accessing the web service\"");
            run.Plc.Start(8080, ProgramRun.SampleConfig);
            run.Plc.Command("set 26000010 1");
            var screen = run.WaitFor("Rectangle fill=" + Green, "tip=\"5: TBX DES 1622");

            Assert.DoesNotContain("Error in accessing the web service", screen);
        }

        [Fact]
        public void TransferInProgressThenANewConfigurationIdReloadsThePage()
        {
            using var run = new ProgramRun();
            run.WaitFor("Line stroke=" + Green);

            // This configuration id brings up the transfer message, and a new id afterwards makes
            // the host write a reload of the index page on standard error.
            run.Plc.Command("conf 4294967295");
            run.WaitFor("\"Application transfer is in progress...\"");
            run.Plc.Command("conf 777");

            Assert.Contains("reload: http://localhost:8080/english/index.htm", run.WaitForError("reload:"));
            run.WaitFor(ProgramRun.SampleCpuName);
        }

        [Fact]
        public void CpuRunStateFollowsThePlc()
        {
            using var run = new ProgramRun();
            run.WaitFor("#modulerunStatus \"Running\"");

            run.Plc.Command("stop");
            run.WaitFor("#modulerunStatus \"Stopped\"");
            run.Plc.Command("run");
            run.WaitFor("#modulerunStatus \"Running\"");
        }

        [Fact]
        public void OptionsSwitchDropsLayoutAndNavigation()
        {
            using var run = new ProgramRun();
            var vertical = run.WaitFor(ProgramRun.SampleCpuName);

            // Item 0 of the Vertical box switches to Horizontal, so at least one rack's position
            // must change.
            var horizontal = run.Do("select Vertical 0");
            Assert.Contains("CustomComboBox \"Horizontal\"", horizontal);
            Assert.NotEqual(Positions(vertical), Positions(horizontal));

            var scrollBar = run.Do("select Zooming 0");
            Assert.Contains("ScrollViewer", scrollBar);
            Assert.DoesNotContain("#slider", scrollBar);
            Assert.Contains("scroll=15,0", run.Do("key Right"));
        }

        [Fact]
        public void ZoomAndPanFollowSliderButtonsKeysDragAndWheel()
        {
            using var run = new ProgramRun();
            run.WaitFor(ProgramRun.SampleCpuName);

            // Each step builds on the one before: the slider sets 1.5, zoom in and out move it by
            // 0.1, Ctrl+Up adds 0.1 and a wheel delta of 120 adds 0.1 more; reset leaves
            // ScalingPanel with no attributes.
            Assert.Contains("ScalingPanel zoom=1.5", run.Do("slide slider 1.5"));
            Assert.Contains("ScalingPanel zoom=1.6", run.Do("click ZoominRect"));
            Assert.Contains("ScalingPanel zoom=1.5", run.Do("click ZoomOutRect"));
            Assert.Contains("ScalingPanel zoom=1.6", run.Do("key Up ctrl"));
            Assert.Contains("ScalingPanel zoom=1.7", run.Do("wheel DEY_16D2 120"));
            // Carriage returns are removed so that the line-end match works with either line
            // ending.
            Assert.Contains("ScalingPanel\n", run.Do("click txtReset").Replace("\r", ""));

            run.Do("press Rightpath");
            Assert.Matches("ScalingPanel shift=-[0-9]+,0", run.Do("release Rightpath"));
            Assert.Matches("ScalingPanel shift=-[0-9]+,-[0-9]+", run.Do("key Up"));
            run.Do("click txtReset");
            run.Do("press VirtualCanvas");
            run.Do("move VirtualCanvas 900 900");
            // A drag on the canvas may shift either way, so both signs and fractions are accepted.
            Assert.Matches("ScalingPanel shift=-?[0-9.]+,-?[0-9.]+", run.Do("release VirtualCanvas"));
        }

        [Fact]
        public void HelpBubbleShowsOnHover()
        {
            using var run = new ProgramRun();
            Assert.DoesNotContain("#txbHelp", run.WaitFor(ProgramRun.SampleCpuName));

            Assert.Contains("TextBlock #txbHelp", run.Do("move ellHelp 10 10"));
        }

        private static string Positions(string screen)
        {
            // Joins the rack positions in screen order, so the result differs as soon as any rack
            // moves.
            return string.Join(" ", System.Text.RegularExpressions.Regex.Matches(screen, "PremiumRack at=[0-9.,-]+").Select(m => m.Value));
        }
    }
}
