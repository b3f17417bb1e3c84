using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Controls
{
    /// <summary>
    ///     Интерфейс для дерева навигации.
    /// </summary>
    public interface INavigationTree
    {
        #region Public methods

        /// <summary>
        ///     Удаление объекта навигации и очистка дополнительных свойств.
        /// </summary>
        /// <param name="company">Компания.</param>
        void RemoveCompany(ICompany company);

        /// <summary>
        ///     Добавление объекта навигации.
        /// </summary>
        /// <param name="company">Компания.</param>
        void AddCompany(ICompany company);

        /// <summary>
        /// Очистка связей
        /// </summary>
        void Clear();

        #endregion
    }
}
