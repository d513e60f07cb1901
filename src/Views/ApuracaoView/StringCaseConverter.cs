/*
 * Binding converter that sets a string's case from the converter parameter: "U" or no parameter
 * upper-cases, "L" lower-cases, and any other value leaves the string as it is. The parameter test
 * ignores case.
 */
using System;
using Xamarin.Forms;

namespace ValdeDor.Views.ApuracaoView
{
    public class StringCaseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a string throws on the cast, and with "U" or "L" a null value
            // throws on ToUpper or ToLower.
            return
                System.Convert.ToString(parameter ?? "u").ToUpper() == "U" ? ((string)value).ToUpper() :
                System.Convert.ToString(parameter ?? "u").ToUpper() == "L" ? ((string)value).ToLower() :
                                                                            (string)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion works one way only; converting back from the target throws.
            throw new NotSupportedException();
        }
    }
}
