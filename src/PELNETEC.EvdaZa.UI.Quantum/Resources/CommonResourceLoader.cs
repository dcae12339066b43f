/*
 * Loads one shared resource dictionary from a XAML file in this assembly and exposes it through a
 * public static field.
 */
using System.Windows;
using System.Windows.Media.Animation;
using System;
using System.Windows.Controls;
namespace PELNETEC.EvdaZa.UI.Quantum.Resources
{
    public static class CommonResourceLoader
    {
        public static ResourceDictionary Dictionary;
        /// <summary>
        /// Runs once, before the first access to Dictionary; if loading fails, that access throws a
        /// TypeInitializationException.
        /// </summary>
        static CommonResourceLoader()
        {
            Dictionary = new ResourceDictionary();
            Application.LoadComponent(Dictionary, new
           Uri("/PELNETEC.EvdaZa.UI.Quantum;component/Resources/CommonResourceDictionary.xaml", UriKind.Relative));
        }
    }
}
