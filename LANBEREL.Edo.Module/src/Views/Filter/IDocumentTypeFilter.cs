using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL;

namespace LANBEREL.Edo.Module.Views.Filter
{
    /// <summary>
    /// Типы документов для фильтрации
    /// </summary>
    public interface IDocumentTypeFilter
    {
        /// <summary>
        /// Получает заголовок
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Получает критерий для фильтрации
        /// </summary>
        /// <param name="query">Запрос</param>
        /// <returns>Запрос с критериями</returns>
        EdoDocumentQueryParam FillQuery(EdoDocumentQueryParam query);
    }
}
