/*
 * Creates a dictionary view model from a dictionary name, plus a callback that shows error text.
 */
namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IDictionaryViewModelFactory
    {
        IDictionaryViewModel CreateDictionaryViewModel(string dictionary, System.Action<string> _showErrorAction);
    }
}
