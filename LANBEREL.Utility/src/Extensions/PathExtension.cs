using System.IO;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Joins file system paths.
    /// </summary>
    public static class PathExtension
    {
        /// <summary>
        /// Path.Combine of the path and the part: "C:\\Data".CombinePath("Store") gives "C:\\Data\\Store".
        /// </summary>
        public static string CombinePath(this string path, string part)
        {
            return Path.Combine(path, part);
        }
    }
}
