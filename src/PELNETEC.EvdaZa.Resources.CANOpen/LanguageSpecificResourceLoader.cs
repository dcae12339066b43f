/*
 * Loads the localized WPF resource dictionary for one language into a static field the first time
 * the class is used. The static constructor reads DiagnosticsResource.CurrentLanguage, picks the
 * matching XAML file from the M340 resource assembly, and loads it into Dictionary. It uses the
 * English file when the language matches none of the listed cases or when the first load throws.
 */
using System;
using System.Windows;
using System.Windows.Resources;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.Resources.CANOpen
{
    /// <summary>
    /// LanguageSpecificResourceLoader loads the resource dictionary for the application's current language
    /// </summary>
    public static class LanguageSpecificResourceLoader
    {
        #region Content Resource Dictionary

            #region Members

            /// <summary>
            /// Filled once by the static constructor. It is public and not readonly, so code
            /// elsewhere can replace it.
            /// </summary>
            public static ResourceDictionary Dictionary;
           
            #endregion

        #endregion

        #region Constructor

            static LanguageSpecificResourceLoader()
            {
                // Created before the try block so that the catch block loads into the same
                // instance.
                Dictionary = new ResourceDictionary();

                try
                {
                    // Each branch reads CurrentLanguage again. Only six values (EN, FR, GE, IT, SP
                    // and CH) are handled.
                    if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.EN)
                    {
                        Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/English.xaml", UriKind.Relative));
                    }
                    else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.FR)
                    {
                        Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/French.xaml", UriKind.Relative));
                    }
                    else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.GE)
                    {
                        Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/German.xaml", UriKind.Relative));
                    }
                    else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.IT)
                    {
                        Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/Italian.xaml", UriKind.Relative));
                    }
                    else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.SP)
                    {
                        Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/Spanish.xaml", UriKind.Relative));
                    }
                    else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.CH)
                    {
                        Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/Chinese.xaml", UriKind.Relative));
                    }
                    else
                    {
                        // Any other language value gets the English dictionary.
                        Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/English.xaml", UriKind.Relative));
                    }
                }

                catch
                {
                    // Any exception from reading the language or loading a file lands here. This
                    // retry is not guarded, so if English also fails, the error escapes as a
                    // TypeInitializationException.
                    Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.Resources.M340;component/English.xaml", UriKind.Relative));
                }
            }

            #endregion
    }
}
