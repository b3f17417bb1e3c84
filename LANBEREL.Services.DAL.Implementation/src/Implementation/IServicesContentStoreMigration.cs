using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Services.DAL
{
    /// <summary>
    /// Перенос содержимого проверок контрагентов (выписки ЕГРЮЛ, бухгалтерская отчетность) между
    /// базой данных и файловым хранилищем.
    /// </summary>
    public interface IServicesContentStoreMigration : IContentStoreMigration
    {
    }
}
