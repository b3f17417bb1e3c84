/*
 * Splits an enum value into the declared single-bit members set in it, skipping zero and combined
 * multi-bit members.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Utility.Extensions.EnumExtensions
{
    public static class EnumIndividualFlagsExtension
    {
        /// <summary>
        /// Отдельные (однобитовые) флаги, установленные в значении.
        /// </summary>
        public static IEnumerable<T> GetIndividualFlags<T>(this T value) where T : struct
        {
            var bits = Convert.ToInt64(value);
            return Enum.GetValues(typeof(T)).Cast<T>()
                .Where(f =>
                {
                    var flag = Convert.ToInt64(f);
                    // flag & (flag - 1) is zero only for a power of two: for 4 (100b) it is 100 &
                    // 011 = 0, for 6 it is 4. The last test keeps the flag only if its bit is set
                    // in value.
                    return flag != 0 && (flag & (flag - 1)) == 0 && (bits & flag) == flag;
                })
                .Distinct()
                .ToArray();
        }
    }
}
