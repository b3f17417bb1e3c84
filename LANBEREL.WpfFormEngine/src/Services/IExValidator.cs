/*
 * A validator with an optional length and a decimal flag; unlike IVAlidator, its Validate takes no
 * argument and returns nothing.
 */
using System.Windows.Controls;
using System.Windows;

namespace LANBEREL.WpfFormEngine.Services
{
    public interface IExValidator
    {
        void Validate();
        int? GetLength { get; }
        bool IsHasDecimalValidator { get; }
    }
}
