using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using System;
using System.Windows.Input;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Определяет адаптер для объекта Документ
    /// </summary>
    public interface IDocumentAdapter
    {
        /// <summary>
        /// Адаптер обмена-владельца адаптируемого документа
        /// </summary>
        IExchangeAdapter Parent { get; set; }

        /// <summary>
        /// Получает дату создания документа
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Получает тип документа
        /// </summary>
        DocumentType DocumentType { get; }

        /// <summary>
        /// Получает описание документа
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Признак просмотра документа
        /// </summary>
        bool Viewed { get; set; }

        /// <summary>
        /// Выполняет действие изменения признака <code>Viewed</code>
        /// </summary>
        /// <seealso cref="Viewed"/>
        ICommand SetViewedAction { get; }

        /// <summary>
        /// Выполняет просмотр документа
        /// </summary>
        ICommand ViewAction { get; }

        /// <summary>
        /// Признак выделения документа
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Признак выделения документа
        /// </summary>
        bool IsHighLighted { get; set; }

        /// <summary>
        /// Статус документа
        /// </summary>
        EdoStatementStatus Status { get; }
    }
}
