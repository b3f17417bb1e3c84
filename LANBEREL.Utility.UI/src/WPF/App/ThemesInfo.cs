using System.Reflection;

namespace LANBEREL.Utility.WPF.App
{
    /// <summary>
    /// A theme resource dictionary compiled into one of the product's assemblies.
    /// </summary>
    public class ThemesInfo
    {
        public ThemesInfo(Assembly assembly, string theme)
        {
            Assembly = assembly;
            Theme = theme;
        }

        public Assembly Assembly { get; private set; }

        /// <summary>
        /// Path of the dictionary inside the assembly, such as "themes/generic.xaml".
        /// </summary>
        public string Theme { get; private set; }
    }
}
