using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Описывает информацию о колонке дерева отключаемых колонок навигации.
    /// </summary>
    public interface IDisabledColumns
    {
        /// <summary>Возвращает или задает узел дерева</summary>
        NavigationTreeNodes Node { get; set; }

        /// <summary>Возвращает или задает колонку дерева</summary>
        TaxColumns Column { get; set; }
    }
}
