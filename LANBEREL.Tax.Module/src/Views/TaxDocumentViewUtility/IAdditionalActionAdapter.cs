/*
 * Describes one extra action as a display description and its command.
 */
using System.Windows.Input;

namespace LANBEREL.Tax.Module.Views.TaxDocumentViewUtility
{
    public interface IAdditionalActionAdapter
    {
        string Description { get; }
        ICommand Command { get; }
    }
}
