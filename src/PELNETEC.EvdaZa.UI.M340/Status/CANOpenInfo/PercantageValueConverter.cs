/*
 * One-way binding converter that formats a value as a percentage, so 42 becomes "42  %" and null
 * gives "  %"; ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PELNETEC.EvdaZa.UI.M340.Status.CANOpenInfo
{
   public class PercantageValueConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         return value + "  %";
      }

      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         throw new NotSupportedException();
      }
   }
}
