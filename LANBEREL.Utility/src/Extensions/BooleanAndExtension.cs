namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Logical AND written as a method call.
    /// </summary>
    public static class BooleanAndExtension
    {
        /// <summary>
        /// True when both values are true. Both values are computed before the call.
        /// </summary>
        public static bool And(this bool value, bool other)
        {
            return value && other;
        }
    }
}
