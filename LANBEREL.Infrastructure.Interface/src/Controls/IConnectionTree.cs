using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Controls
{
    /// <summary>
    ///     Интерфейс для дерева подключений.
    /// </summary>
    public interface IConnectionTree
    {
        #region Public properties

        /// <summary>
        ///     Компания.
        /// </summary>
        ICompany Company { get; }

        /// <summary>
        ///     Тип модуля.
        /// </summary>
        ModuleType Module { get; }

        #endregion
    }
}
