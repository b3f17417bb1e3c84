using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Интерфейс репозитория записей о действиях пользователей
    /// </summary>
    public interface IUserActionsRepository
    {
        /// <summary>
        /// Adds one entry to the user-action log: who acted, the action type, and free-text
        /// details.
        /// </summary>
        void WriteUserAction(string userLogin, UserActionType action, string actionContent);
    }
}
