namespace LANBEREL.WpfFormEngine.Services.Rename
{
    /// <summary>
    /// Константы  для переименования
    /// </summary>
    internal static class ConstReName
    {
        /// <summary>
        /// Ресурсный
        /// </summary>
        public static readonly string ResPosition = "R";
    }
}
