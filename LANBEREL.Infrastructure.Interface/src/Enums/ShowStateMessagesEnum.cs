/*
 * Message display states: error, hidden, or not yet processed.
 */
namespace LANBEREL.Infrastructure.Interface.Enums
{
    public enum ShowStateMessagesEnum
    {
        ShowError,
        ShowHidden,
        ShowNotProcessed
    }
}
