namespace PELNETEC.EvdaZa.UI.M340.Resources
{
    using System.Windows;

    /// <summary>
    /// Common Resource Loader
    /// For easy access to common resources in the Common Resources Dll
    /// </summary>
    public static class CommonResourceLoader
    {
        /// <summary>
        /// Gets dictionary for common resources
        /// </summary>
        public static readonly ResourceDictionary Dictionary;

        /// <summary>
        /// Initializes static members of the <see cref="CommonResourceLoader"/> class.
        /// </summary>
        static CommonResourceLoader()
        {
            // The dictionary is filled once, in the static constructor, so every caller shares the
            // same resource instances; a failing load surfaces as a type initialization error on
            // first access.
            Dictionary = new ResourceDictionary();            
            // The pack URI names the assembly and the resource path, so renaming either breaks
            // loading.
            Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.UI.M340;component/Resources/CommonResources.xaml", System.UriKind.Relative));
        }
    }
}
