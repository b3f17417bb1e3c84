namespace LANBEREL.WpfFormEngine.Services
{
    /// <summary>
    /// для вализации значения
    /// </summary>
    public interface IValidateItem
    {
        /// <summary>
        /// True when value is valid.
        /// </summary>
        bool Validate(string value);
    }
}
