using System;
using System.ComponentModel;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface.Modules
{
    /// <summary>
    /// Load state of one module; it also reports progress through IProgressReport, and property
    /// changes notify bound views.
    /// </summary>
    public interface IModuleLoadInfo : INotifyPropertyChanged, IProgressReport
    {
        #region Public properties

        /// <summary>
        /// Статус модуля
        /// </summary>
        ModuleState State { get; set; }

        /// <summary>
        /// Имя модуля
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Текст про получении прогресса
        /// </summary>
        string ProgressText { get; }

        /// <summary>
        /// Действие после загрузки
        /// </summary>
        Action AfterLoadAction { get; set; }

        /// <summary>
        /// Исключение при загрузке
        /// </summary>
        Exception Exception { get; set; }

        #endregion
    }

    /// <summary>
    /// Статус модуля
    /// </summary>
    public enum ModuleState
    {
        /// <summary>
        /// Ожидание загрузки
        /// </summary>
        [StringValue("Ожидание загрузки")]
        Ready = 1,

        /// <summary>
        /// Отключено
        /// </summary>
        [StringValue("Отключено")]
        Disabled = 2,

        /// <summary>
        /// Ошибка загрузки
        /// </summary>
        [StringValue("Ошибка")]
        Error = 3,

        /// <summary>
        /// В процесе загрузки
        /// </summary>
        [StringValue("Загрузка")]
        Loading = 4,

        /// <summary>
        /// Загружено
        /// </summary>
        [StringValue("Загружено")]
        Complete = 5,
    }
}
