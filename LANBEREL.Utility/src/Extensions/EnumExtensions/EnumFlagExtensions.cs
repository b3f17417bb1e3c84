using System;

namespace LANBEREL.Utility.Extensions.EnumExtensions
{
    /// <summary>
    /// Setting bits of flags enums.
    /// </summary>
    public static class EnumFlagExtensions
    {
        /// <summary>
        /// The value with every bit of <paramref name="flag"/> set in addition to its own.
        /// </summary>
        public static T SetFlag<T>(this T value, T flag) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), Convert.ToInt64(value) | Convert.ToInt64(flag));
        }
    }
}
