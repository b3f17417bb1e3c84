using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Type lookups on an assembly.
    /// </summary>
    public static class AssemblyExtensions
    {
        /// <summary>
        /// The types of the assembly that can be loaded; types whose dependencies are missing are
        /// left out instead of failing the whole lookup.
        /// </summary>
        public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
