/*
 * Provides one shared ResourceDictionary that the static constructor fills from the
 * CommonResources.xaml component before Dictionary is first used.
 */
using System;
using System.Windows;

namespace PELNETEC.EvdaZa.UI.CANOpen.Resources
{
    /// <summary>
    /// Resource loader.
    /// </summary>
    public static class CommonResourceLoader
    {
        public static readonly ResourceDictionary Dictionary = new ResourceDictionary();

        /// <summary>
        /// Load the resource dictionary
        /// </summary>
        static CommonResourceLoader()
        {
            // If this load fails, every later access to the class throws
            // TypeInitializationException.
            Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.UI.M340;component/Resources/CommonResources.xaml", UriKind.Relative));
        }
    }
}
