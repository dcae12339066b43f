/*
 * Checks that both resource dictionaries load: the language dictionary returns English text once
 * the diagnostics language is set, and the global dictionary holds a brush and numeric cable
 * thicknesses.
 */
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Common.Resources;
using PELNETEC.EvdaZa.Resources.Common;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void EnglishMessagesLoadFromTheLanguageDictionary()
        {
            // The language is a static setting on the type, so it is assigned before the lookup
            // that expects English text.
            DiagnosticsResource.CurrentLanguage = CultureEnumeration.English;

            Assert.Equal("Configuration file not found on the server", LanguageSpecificResourceLoader.Dictionary["Config_File_Not_Found_On_Server"]);
        }

        [Fact]
        public void SharedBrushesAndCableThicknessesLoad()
        {
            Assert.IsType<SolidColorBrush>(GlobalResourceLoader.Dictionary["GreenBrush"]);
            Assert.Equal(5.0, (double)GlobalResourceLoader.Dictionary["CableThickness"]);
            Assert.Equal(8.0, (double)GlobalResourceLoader.Dictionary["BackPanelConnectorCableThickness"]);
        }
    }
}
