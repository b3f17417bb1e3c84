/*
 * Validates a string value and reports an optional length and a decimal flag.
 */
namespace LANBEREL.WpfFormEngine.Services
{
    public interface IVAlidator
    {
        bool Validate(string value);
        int? GetLength { get; }
        bool IsHasDecimalValidator { get; }
    }
}
