using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;

namespace LANBEREL.Utility.WPF.App
{
    /// <summary>
    /// Application whose styles come from the theme dictionaries (XAML under "themes/") compiled
    /// into the product's assemblies beside the executable. The bootstrappers register each of
    /// <see cref="Themes"/> with <see cref="ResourceManagerDesigner"/> before the shell is made.
    /// </summary>
    public class ApplicationWithThemes : Application
    {
        private const string ThemesFolder = "themes/";

        private List<ThemesInfo> _themes;

        public ApplicationWithThemes()
        {
            UIThreadDispatcher.Instance = Dispatcher;
        }

        /// <summary>
        /// Looked up once, on first use, in the assemblies whose names begin as the executable's
        /// does (its first name segment).
        /// </summary>
        public IEnumerable<ThemesInfo> Themes
        {
            get { return _themes ?? (_themes = FindThemes()); }
        }

        private static List<ThemesInfo> FindThemes()
        {
            var themes = new List<ThemesInfo>();
            var entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly == null)
            {
                return themes;
            }

            var prefix = entryAssembly.GetName().Name.Split('.')[0] + ".";
            var directory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var file in Directory.GetFiles(directory, prefix + "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                // Loaded by name, so it is the same assembly the modules get later.
                var assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                foreach (var theme in GetThemeDictionaries(assembly))
                {
                    themes.Add(new ThemesInfo(assembly, theme));
                }
            }

            return themes;
        }

        /// <summary>
        /// Compiled XAML is kept as BAML in the "{name}.g.resources" resource, under lower-case
        /// paths ending in ".baml".
        /// </summary>
        private static IEnumerable<string> GetThemeDictionaries(Assembly assembly)
        {
            var result = new List<string>();
            using (var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources"))
            {
                if (stream == null)
                {
                    return result;
                }

                using (var reader = new ResourceReader(stream))
                {
                    foreach (DictionaryEntry entry in reader)
                    {
                        var name = (string)entry.Key;
                        if (name.StartsWith(ThemesFolder, StringComparison.Ordinal) && name.EndsWith(".baml", StringComparison.Ordinal))
                        {
                            result.Add(name.Substring(0, name.Length - ".baml".Length) + ".xaml");
                        }
                    }
                }
            }

            result.Sort(StringComparer.Ordinal);
            return result;
        }
    }
}
