namespace LANBEREL.Infrastructure.DAL.Services
{
    /// <summary>
    /// Перенос архивов сертификатов организаций между базой данных и файловым хранилищем.
    /// </summary>
    public interface IInfrastructureContentStoreMigration : IContentStoreMigration
    {
    }
}
