using System.IO;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>The second program, VELRANEXWebDagnostics: the plain configuration from the PLC, and a local file.</summary>
    [Collection("Program")]
    public class VelranexTests
    {
        /// <summary>
        /// Host arguments that select the second program; WithoutPlc takes them as well.
        /// </summary>
        private static readonly string[] App = { "--app", "PELNETEC.VELRANEXWebDagnostics.App" };

        /// <summary>The sample configuration with its analog module AEY 414 replaced by AEY 800, in a temporary file.</summary>
        private static string LocalConfiguration()
        {
            // The name is fixed, so each call overwrites the same temporary file.
            string path = Path.Combine(Path.GetTempPath(), "velranex-local-config.xml");
            // Swapping the module name makes the opened file recognisable: AEY 800 appears in
            // place of AEY 414.
            File.WriteAllText(path, File.ReadAllText(ProgramRun.SampleConfig)
                .Replace("TSX AEY 414", "TSX AEY 800"));
            return path;
        }

        [Fact]
        public void StartDrawsTheConfigurationNamedByFilename()
        {
            using var run = new ProgramRun(null, App);

            var screen = run.WaitFor(ProgramRun.SampleCpuName);

            Assert.Contains("tip=\"Bus:0 Drop:0 Rack:0 Slot:1 TSX DEY 16D2", screen);
            Assert.Contains("TextBlock \"FIPIO\"", screen);
            // A successful load leaves no progress message on the screen.
            Assert.DoesNotContain("#ProgressTextBlock", screen);
        }

        [Fact]
        public void StartShowsTheDownloadErrorWhenTheConfigurationCannotBeRead()
        {
            using var run = ProgramRun.WithoutPlc(App);

            var screen = run.WaitFor("TextBlock #ProgressTextBlock \"The rack configuration could not be downloaded.\"");

            Assert.DoesNotContain("ModuleUnit", screen);
        }

        [Fact]
        public void OpenButtonDrawsTheChosenLocalFile()
        {
            using var run = new ProgramRun(null, App);
            run.WaitFor("TextBlock #moduleName \"AEY 414\"");

            // The file is passed to the host first, and clicking OpenButton then draws it.
            run.Do("open " + LocalConfiguration());
            var screen = run.Do("click OpenButton");

            Assert.Contains("TextBlock #moduleName \"AEY 800\"", screen);
            Assert.DoesNotContain("AEY 414", screen);
        }

        [Fact]
        public void WhileAStatusPageIsOpenTheOpenButtonSaysSoAndOpensNothing()
        {
            using var run = new ProgramRun(null, App);
            run.WaitFor("TextBlock #moduleName \"ETY 4103\"");
            // Clicking the module opens its status page, which is recognised by the heading
            // awaited next.
            run.Do("click ETY_4103");
            run.WaitFor("TextBlock \"TSX ETY 4103 : Bus0 Drop0 Rack0 Slot4\"");

            // Hovering captures the button's tooltip, which explains why nothing opens.
            var hovered = run.Do("move OpenButton 5 5");
            run.Do("open " + LocalConfiguration());
            var screen = run.Do("click OpenButton");

            Assert.Contains("Button #OpenButton \"Open\" fg=#FF000000 tip=\"Close Status Page To import New file\"", hovered);
            // The served configuration stays drawn, and AEY 800 never appears.
            Assert.Contains("TextBlock #moduleName \"AEY 414\"", screen);
            Assert.DoesNotContain("AEY 800", screen);
        }
    }
}
