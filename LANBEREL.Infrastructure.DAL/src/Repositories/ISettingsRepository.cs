using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Репозиторий настроек приложения.
    /// </summary>
    public interface ISettingsRepository : IQueryObjectRepository<ISetting, ISettingBuilder, SettingsQuery>
    {
    }
}
