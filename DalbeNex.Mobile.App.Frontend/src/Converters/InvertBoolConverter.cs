/*
 * Turns a bound bool into its opposite in both binding directions, through one shared instance.
 */
namespace DalbeNex.Mobile.App.Frontend.Converters
{
    using System;
    using System.Globalization;
    using Xamarin.Forms;

    /// <summary>
    /// Inverts a bool; null counts as false
    /// </summary>
    public class InvertBoolConverter : IValueConverter
    {
        /// <summary>
        /// The shared instance
        /// </summary>
        public static readonly InvertBoolConverter Instance = new InvertBoolConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything not a bool, null included, counts as false and so becomes true.
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
