using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Controls
{
    /// <summary>
    /// Фабрика для создания деревьев навигации
    /// </summary>
    public interface INavigationTreeFactory
    {
        #region Public methods

        /// <summary>
        /// Создать дерево навигации для компаний
        /// </summary>
        /// <param name="onSelectCompanyAction">Действие, выполняемое при выборе компании</param>
        INavigationTree CreateCompaniesTree(Action<ICompany> onSelectCompanyAction);

        /// <summary>
        /// Создать дерево навигации для подключений
        /// </summary>
        /// <param name="isGroupingByCompanies">Группировать по компаниям</param>
        INavigationTree CreateConnectionsTree(bool isGroupingByCompanies);

        #endregion
    }
}
