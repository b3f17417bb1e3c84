using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Comparers;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Определяет каким образом необходимо выбрать форму для внесения данных.
    /// </summary>
    public interface ISelectionRule
    {
        /// <summary>
        /// Получить реализацию алгоритма сравнения, который выполняет логику сравнения документов.
        /// </summary>
        /// <returns>Логика сравнения документов.</returns>
        IEntityComparator<IDocument, CriteriaArgs, bool> GetCriterion();
    }
}
