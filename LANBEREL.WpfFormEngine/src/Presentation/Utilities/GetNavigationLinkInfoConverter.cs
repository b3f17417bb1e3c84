/*
 * Turns a navigation link bound in XAML into a new NavigationLinkInfo built from that link, for
 * one-way display; converting back always throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LANBEREL.WpfFormEngine.FormBuild;

namespace LANBEREL.WpfFormEngine.Presentation.Utilities
{
    public class GetNavigationLinkInfoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            INavigationLink navLinkItem = value as INavigationLink;
            // A null value also fails this type test, so both null and non-link inputs throw
            // ArgumentException instead of producing an info object.
            if(!(value is INavigationLink))
                throw new ArgumentException("parameter is not implement INavigationLink or Null");

            return new NavigationLinkInfo(navLinkItem);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("'GetNavigationLinkInfoConverter' one way only usage");
        }
    }
}
