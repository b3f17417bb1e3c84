using System;

namespace LANBEREL.Utility.Extensions
{
    public static class GuidExtensions
    {
        /// <summary>
        /// A new identifier as 32 lowercase hex characters with no dashes.
        /// </summary>
        public static string NewGuid()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
