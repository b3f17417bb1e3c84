using System.IO;

namespace LANBEREL.Utility.Common
{
    /// <summary>
    /// Content stream that is loaded on first access.
    /// </summary>
    public interface IContentProxy
    {
        /// <summary>
        /// The content; loaded by the fill action on the first read.
        /// </summary>
        Stream Stream { get; }

        /// <summary>
        /// True once the content has been loaded (read or written).
        /// </summary>
        bool IsContentLoaded { get; }
    }
}
