/*
 * Validates one string value and returns a string result.
 */
namespace Draveno.Cyrovel.Velbevo.Reports.Validation
{
    public interface IValueValidator
    {
        string Validate(string value);
    }
}
