/*
 * Processing states of an activity group with explicit values 0 to 7; Unknown is 0, so it is the
 * value of an unset field.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Состояние обработки группы активностей.
    /// </summary>
    public enum ActivityGroupProcessigState
    {
        Unknown = 0,
        Interupting = 1,
        Interupted = 2,
        Checking = 3,
        ReadyToUpdate = 4,
        Updating = 5,
        Updated = 6,
        Error = 7
    }
}
