/*
 * Starts the whole program with a page address and waits until the layout heading appears in the
 * language that address names.
 */
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>The page address chooses the language of every text.</summary>
    [Collection("Program")]
    public class LanguageTests
    {
        [Fact]
        public void FrenchAddressShowsFrenchTexts()
        {
            // A french folder in the path turns the heading and a module tooltip French, with
            // Emplacement for the slot.
            using var run = new ProgramRun(null, "--url", "http://localhost:8080/french/index.htm");

            var screen = run.WaitFor("TextBlock \"Disposition des stations:\"");

            Assert.Contains("tip=\"Bus:0 Station:0 Rack:0 Emplacement:1 TSX DEY 16D2", screen);
        }

        [Fact]
        public void AddressNamingNoLanguageShowsEnglish()
        {
            using var run = new ProgramRun(null, "--url", "http://localhost:8080/index.htm");

            run.WaitFor("TextBlock \"Drops Layout:\"");
        }
    }
}
