using System;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Интерфейс адаптера записей каталога
    /// </summary>
    public interface IDocumentAdapter
    {
        /// <summary>
        /// Адаптируемый объект
        /// </summary>
        IDocument AdaptedItem { get; }

        /// <summary>
        /// Описание документа
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Дата создания документа
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Признак выбора документа
        /// </summary>
        bool IsChecked { get; set; }

        /// <summary>
        /// Состояние документа
        /// </summary>
        DocumentState Status { get; }

        /// <summary>
        /// Признак наличия у документа формы
        /// </summary>
        bool IsDocumentHasTheForm { get; }

        /// <summary>
        /// Состояние проверки документа
        /// </summary>
        CheckDocumentState CheckState { get; }
    }
}
