/*
 * Fills one shared WPF ResourceDictionary from the compiled XAML that matches the current
 * diagnostics language, so callers read localized resources through Dictionary. The static
 * constructor loads it once, when the class is first used. English covers unlisted languages and
 * is the fallback when loading fails.
 */
using PELNETEC.EvdaZa.Common;
using System.Windows;

namespace PELNETEC.EvdaZa.Resources.M340
{
    public static class LanguageSpecificResourceLoader
    {
        /// <summary>
        /// Dictionary is created before the try, so the catch branch loads into the same instance.
        /// </summary>
        static LanguageSpecificResourceLoader()
        {
            Dictionary = new ResourceDictionary();
            try
            {
                // Each branch reads CurrentLanguage again, so a Chinese setting is compared five
                // times before Chinese.xaml loads.
                if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.English)
                {
                    Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/English.xaml", System.UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.French)
                {
                    Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/French.xaml", System.UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.German)
                {
                    Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/German.xaml", System.UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Italian)
                {
                    Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/Italian.xaml", System.UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Spanish)
                {
                    Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/Spanish.xaml", System.UriKind.Relative));
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.Chinese)
                {
                    Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/Chinese.xaml", System.UriKind.Relative));
                }
                else
                    Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/English.xaml", System.UriKind.Relative));
            }

            catch
            {
                // Any exception lands here, whether it comes from reading CurrentLanguage or from
                // a missing resource. If this second load also throws, the exception leaves the
                // static constructor and the type cannot be initialized.
                Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Resources.M340;component/English.xaml", System.UriKind.Relative));
            }
        }

        public static ResourceDictionary Dictionary;
    }
}
