using System;

using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;

namespace LANBEREL.Talrefen.FormInfrastructure
{
    /// <summary>
    /// Интерфейс, определяющий экземпляр формы РПН в хранилище/информационном источнике 
    /// </summary>
    public interface ITalrefenFormInfo
    {
        #region Свойства схемы

        /// <summary>
        /// Версия схемы
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Начало действия схемы (дата)
        /// </summary>
        DateTime Start { get; }

        /// <summary>
        /// Конец действия схемы (дата)
        /// </summary>
        DateTime? End { get; }

        /// <summary>
        /// Ресурс во встроенной в байках схеме
        /// </summary>
        string SchemaResource { get; }

        /// <summary>
        /// Ресурс во встроенной в байках шаблоне алгоритмов преобразования документа в пригодный для печати формат (xslt)
        /// </summary>
        string FormResource { get; }

        #endregion Свойства схемы

        /// <summary>
        /// Генератор имён печатных форм
        /// </summary>
        IFormNameCreator NameCreator { get; }

        /// <summary>
        /// Может ли пользователь создавать печатные формы на основе данного экземпляра формы
        /// </summary>
        bool CanCreatedByUser { get; }

        /// <summary>
        /// Информация о форме
        /// </summary>
        IBaseReportingInfo ReportingInfo { get; }
    }
}
