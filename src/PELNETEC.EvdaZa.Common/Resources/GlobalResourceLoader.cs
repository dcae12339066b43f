 /*
  * Loads GlobalResources.xaml from the Common assembly into one shared ResourceDictionary, once,
  * when the class is first used; a load failure makes every later access throw.
  */
 using System;
using System.Collections.Generic;
using System.Windows;

namespace PELNETEC.EvdaZa.Common.Resources
{
    public static class GlobalResourceLoader
    {
        public static ResourceDictionary Dictionary;
        static GlobalResourceLoader()
        {
            Dictionary = new System.Windows.ResourceDictionary();
            System.Windows.Application.LoadComponent(Dictionary, new System.Uri("/PELNETEC.EvdaZa.Common;component/Resources/GlobalResources.xaml", System.UriKind.Relative));
        }
    }
}
