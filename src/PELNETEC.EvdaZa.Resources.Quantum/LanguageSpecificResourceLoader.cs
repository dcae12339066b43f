/*
 * Fills one shared WPF resource dictionary, once, with the XAML resources for the language
 * reported by DiagnosticsResource.CurrentLanguage. The static constructor picks one of six
 * packaged XAML files and loads it into Dictionary with Application.LoadComponent. Languages it
 * does not list, and any exception raised while choosing or loading, lead to the English file.
 */
using System;
using System.Collections.Generic;
using PELNETEC.EvdaZa.Common;
using System.Windows;
namespace PELNETEC.EvdaZa.Resources.Quantum
{
    public static class LanguageSpecificResourceLoader
    {
        /// <summary>
        /// Created before the language is checked, so the catch block loads English into this same
        /// instance.
        /// </summary>
        public static ResourceDictionary Dictionary;
        /// <summary>
        /// Runs once per application domain, before Dictionary is first used, so the language read
        /// at that moment fixes the content for the process's lifetime.
        /// </summary>
        static LanguageSpecificResourceLoader()
        {

            Dictionary = new ResourceDictionary();
            try
            {
            // This read sits inside the try, so an exception here also ends in English.
            if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.English)
            {
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/English.xaml", UriKind.Relative));

            }
            else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.French)
            {
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/French.xaml", UriKind.Relative));
            }
            else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.German)
            {
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/German.xaml", UriKind.Relative));
            }
            else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Italian)
            {
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/Italian.xaml", UriKind.Relative));
            }
            else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Spanish)
            {
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/Spanish.xaml", UriKind.Relative));
            }
            else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Chinese)
            {
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/Chinese.xaml", UriKind.Relative));
            }
            else
            {
                // A language value outside the six listed lands here.
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/English.xaml", UriKind.Relative));
            }
            }
            catch
           {
                // Not guarded, so a failure here escapes the static constructor and surfaces as
                // TypeInitializationException on later access.
                Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.Quantum;component/English.xaml", UriKind.Relative));
            }
        }
    }
}
