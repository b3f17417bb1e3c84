using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Settings = LANBEREL.Utility.Properties.Settings;

namespace LANBEREL.PresentationLibrary.Themes
{
    /// <summary>
    /// The current theme values behind FontFamilies, FontSizes and Colors. A value starts as the
    /// default of the user setting of the same name (the default scheme) and, once set, is also put
    /// into the application's resources under its name, so DynamicResource references follow it.
    /// </summary>
    internal static class ThemeResources
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static T Get<T>(string name, Func<string, T> parse, string fallback = null)
        {
            lock (_values)
            {
                object value;
                if (!_values.TryGetValue(name, out value))
                {
                    var property = typeof(Settings).GetProperty(name);
                    var defaultValue = property != null ? Attribute.GetCustomAttribute(property, typeof(DefaultSettingValueAttribute)) as DefaultSettingValueAttribute : null;
                    value = parse(defaultValue != null ? defaultValue.Value : fallback);
                    _values[name] = value;
                }

                return (T)value;
            }
        }

        public static void Set(string name, object value)
        {
            lock (_values)
            {
                _values[name] = value;
            }

            if (Application.Current != null)
            {
                Application.Current.Resources[name] = value;
            }
        }

        public static Color ParseColor(string value)
        {
            return (Color)ColorConverter.ConvertFromString(value);
        }

        public static FontFamily ParseFontFamily(string value)
        {
            return new FontFamily(value);
        }

        public static double ParseSize(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
