using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс описания компонентов работы с отчетностью.
    /// </summary>
    public interface IReportingModule
    {
        #region Public properties

        /// <summary>
        /// Описываемый компонент
        /// </summary>
        ModuleType Module { get; }

        /// <summary>
        /// Команда отчетности компонента
        /// </summary>
        Action<object> Command { get; }

        #endregion
    }
}
