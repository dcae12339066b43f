using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    [Collection("Program")]
    public class StartupTests
    {
        [Fact]
        public void StartDrawsRacksModulesBusAndBadges()
        {
            using var run = new ProgramRun();

            var screen = run.WaitFor("TextBlock #moduleName \"P57 154M\"");

            Assert.Contains("tip=\"Bus:0 Drop:0 Rack:0 Slot:1 TSX DEY 16D2", screen);
            Assert.Contains("TextBlock \"FIPIO\"", screen);
            Assert.Contains("TextBlock \"5\" fg=#FF000000 tip=\"Remote discrete I/O drop", screen);
            Assert.Contains("tip=\"0: TSX RKY 8EX   8 Slot Rack\"", screen);
            Assert.Contains("TBX tip=\"Bus:fipio Connection Point:6 Rack:0 Slot:0 TBX AES 400", screen);
        }
    }
}
