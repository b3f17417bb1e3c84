namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Negation that reads at the end of a call chain: value.IsNullEmpty().Not().
    /// </summary>
    public static class BooleanExtension
    {
        public static bool Not(this bool value)
        {
            return !value;
        }
    }
}
