/*
 * Read-only view of one received INN record; DateBirth is a string here, not a DateTime.
 */
namespace LANBEREL.Services.Module.Views.ReceivedINN.Adapters
{
    public interface IReceivedInnAdapter
    {
        string Inn { get; }
        string FirstName { get; }
        string LastName { get; }
        string Patronymic { get; }
        string DateBirth { get; }
    }
}
