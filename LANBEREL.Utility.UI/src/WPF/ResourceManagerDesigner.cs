using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// Keeps the theme dictionaries of the product's assemblies and gives the controls their
    /// styles from them. The bootstrapper registers the themes before any control is made; each
    /// themed control calls <see cref="SetTheme"/> from its constructor.
    /// </summary>
    public static class ResourceManagerDesigner
    {
        private static readonly List<ResourceDictionary> _themes = new List<ResourceDictionary>();

        /// <summary>
        /// Loads the dictionary <paramref name="theme"/> (a path such as "themes/generic.xaml")
        /// compiled into <paramref name="assembly"/> and adds it to the application's resources.
        /// </summary>
        public static void RegistrateTheme(Assembly assembly, string theme)
        {
            var uri = new Uri(string.Format("/{0};component/{1}", assembly.GetName().Name, theme), UriKind.Relative);
            var dictionary = (ResourceDictionary)Application.LoadComponent(uri);
            _themes.Add(dictionary);
            Application.Current.Resources.MergedDictionaries.Add(dictionary);
        }

        /// <summary>
        /// Gives the element the style that the registered themes hold under its type, unless it
        /// has a style already. A theme registered later wins over an earlier one.
        /// </summary>
        public static void SetTheme(FrameworkElement element)
        {
            if (element.Style != null)
            {
                return;
            }

            var key = element.GetType();
            for (var i = _themes.Count - 1; i >= 0; i--)
            {
                var style = _themes[i][key] as Style;
                if (style != null)
                {
                    element.Style = style;
                    return;
                }
            }
        }
    }
}
