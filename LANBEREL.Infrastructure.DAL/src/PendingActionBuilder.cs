using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Конструктор отложенных/повторяющихся действий
    /// </summary>
    public class PendingActionBuilder : BaseEntityBuilder<IPendingAction>, IPendingActionBuilder
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="entity"></param>
        public PendingActionBuilder(IPendingAction entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Заполняет параметры
        /// </summary>
        /// <param name="type"></param>
        /// <param name="actionParams"></param>
        /// <returns></returns>
        public IEntityBuilder<IPendingAction> SetParams(PendingActionType type, string actionParams)
        {
            // The params string is stored as given. Its format is up to whatever code handles this
            // action type, so the type and params must match each other.
            _entity.Type = type;
            _entity.Params = actionParams;
            return this;
        }
    }
}
