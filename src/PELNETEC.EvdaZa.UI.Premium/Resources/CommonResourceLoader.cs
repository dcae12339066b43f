/*
 * Loads a shared WPF resource dictionary from a XAML file in this assembly once, in a static
 * constructor, and exposes it through a public static field.
 */
using System.Windows;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.Resources
{
    public static class CommonResourceLoader
    {
        #region Properties

        public static ResourceDictionary Dictionary;
        #endregion Properties

        #region Constructors

        static CommonResourceLoader()
        {
            Dictionary = new ResourceDictionary();
            // LoadComponent fills the already created dictionary; if the XAML fails to load, the
            // exception escapes the static constructor and the type cannot be used.
            Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.UI.Premium;component/Resources/CommonResources.xaml", System.UriKind.Relative));
        }
        #endregion Constructors
    }
}
