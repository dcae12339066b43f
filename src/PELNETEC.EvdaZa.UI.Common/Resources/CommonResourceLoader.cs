/*
 * Loads this assembly's CommonResourceDictionary.xaml once, in the static constructor, which runs
 * before first use. The resulting ResourceDictionary is shared with all callers through a
 * read-only static field.
 */
using System;
using System.Windows;

namespace PELNETEC.EvdaZa.UI.Common.Resources
{
    public static class CommonResourceLoader
    {
        public static readonly ResourceDictionary Dictionary;

        static CommonResourceLoader()
        {
            Dictionary = new ResourceDictionary();
            Application.LoadComponent(Dictionary, new Uri("/PELNETEC.EvdaZa.UI.Common;component/Resources/CommonResourceDictionary.xaml", UriKind.Relative));
        }
    }
}
