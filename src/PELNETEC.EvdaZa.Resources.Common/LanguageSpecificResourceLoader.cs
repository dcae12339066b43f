/*
 * Fills one shared WPF ResourceDictionary from a compiled XAML file picked by
 * DiagnosticsResource.CurrentLanguage. The static constructor runs once, before the class is first
 * used, so the language in effect at that moment decides the strings for the rest of the process.
 * A language with no matching file falls back to English, and so does any exception thrown while
 * choosing or loading a file.
 */
using System;
using System.Windows;

using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.Resources.Common
{
    /// <summary>
    /// Class to hold all the strings in the chosen language.
    /// </summary>
    public static class LanguageSpecificResourceLoader
    {
        public static System.Windows.ResourceDictionary Dictionary;

        static LanguageSpecificResourceLoader()
        {
            // The instance is created before any load so LoadComponent has a target, and the catch
            // path loads into this same instance.
            Dictionary = new ResourceDictionary();

            //Loads the resource dictionary file based on the language chosen
            try
            {

                // Each branch maps one CultureEnumeration value to a relative pack URI inside this
                // assembly, so French, for example, loads French.xaml.
                if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.English)
                {
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/English.xaml", UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.French)
                {
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/French.xaml", UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.German)
                {
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/German.xaml", UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Italian)
                {
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/Italian.xaml", UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Spanish)
                {
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/Spanish.xaml", UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Chinese)
                {
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/Chinese.xaml", UriKind.Relative));
                }
                else
                {
                    // Any culture value without its own branch gets the English strings.
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/English.xaml", UriKind.Relative));
                }
            }
            catch
            {
                // If this English load also throws, the exception leaves the static constructor as
                // a TypeInitializationException, and every later use of the class fails.
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Common;component/English.xaml", UriKind.Relative));
            }
        }
    }
}
