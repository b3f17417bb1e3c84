namespace LANBEREL.Infrastructure.DAL.Services
{
    /// <summary>
    /// Перенос архивов сертификатов организаций между базой данных и файловым хранилищем.
    /// </summary>
    public interface IInfrastructureContentStoreMigration : IContentStoreMigration
    {
        /// <summary>
        /// Читает настройку inf:UseFileStore другой базы (connectionString); база, настроек или
        /// организаций которой не прочесть, не считается базой этой программы
        /// (InvalidOperationException).
        /// </summary>
        bool SourceUsesFileStore(string connectionString);
    }
}
