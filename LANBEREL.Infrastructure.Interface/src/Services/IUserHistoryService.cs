/*
 * Writes one user history entry, made of an action type and its text.
 */
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IUserHistoryService
    {
        void WriteHistory(UserActionType action, string actionContent);
    }
}
