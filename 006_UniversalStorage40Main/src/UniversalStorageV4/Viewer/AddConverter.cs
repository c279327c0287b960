/*
 * A multi-binding converter that formats only the first bound value as a date using the shared
 * viewer format. It shows "---" when that value is null or not a DateTime, and converting back
 * throws.
 */
using System;

namespace UniversalStorageV4.Viewer
{
    public class AddConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] == null)
            { return "---"; }

            try
            {
                // The unboxing cast throws for any non-DateTime value, and the catch below turns
                // that into "---".
                DateTime dateTime = (DateTime)values[0];

                return dateTime.ToString(Constants.DateFormat);
            }
            catch
            {
                return "---";
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Cannot convert back");
        }
    }
}
