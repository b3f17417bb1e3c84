using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Pending actions; ExecuteCommand returns the integer result of the raw command, and
    /// afterwards UoW-cached entities may hold stale values.
    /// </summary>
    public interface IPendingActionRepository : IRepository<IPendingAction, IPendingActionBuilder>, IReadonlyRepository<IPendingAction>
    {
        /// <summary>
        /// Выполняет sql запрос напрямую в базу данных.
        /// ВНИМАНИЕ: Обход механизма транзакций, состояние кэша UoW может стать неактуальным
        /// </summary>
        int ExecuteCommand(string command, params object[] parameters);
    }
}
