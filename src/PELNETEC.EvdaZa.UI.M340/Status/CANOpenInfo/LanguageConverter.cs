/*
 * Turns a bound resource key into localized text: null or empty gives an empty string, and any
 * other value is looked up in the language dictionary. Converting back always throws.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
using PELNETEC.EvdaZa.Resources.M340;
namespace PELNETEC.EvdaZa.UI.M340.Status.CANOpenInfo
{
    public class LanguageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string resources = System.Convert.ToString(value);
            if (string.IsNullOrEmpty(resources))
            {
                return "";
            }
            // A key missing from the dictionary is not guarded here.
            return LanguageSpecificResourceLoader.Dictionary[resources].ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
