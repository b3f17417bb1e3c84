using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Filter contract for the document list. Null dates, a null selected status or a null document
    /// type mean no restriction on that field. StartDate and EndDate bound the period, and DocDate
    /// matches a single document date. SelectedDocumentType adds its own criteria to the query
    /// through IDocumentTypeFilter.FillQuery.
    /// </summary>
    public interface IDocumentsFilterViewModel : IWithCommandsViewModel, IFilterViewModel, INavigationAware
    {
        /// <summary>
        /// Получает или Задает компанию отправителя
        /// </summary>
        String CompanyFrom { get; set; }

        /// <summary>
        /// Получает или Задает компанию получателя
        /// </summary>
        String CompanyTo { get; set; }

        /// <summary>
        /// Получает или задает начало периода
        /// </summary>
        DateTime? StartDate { get; set; }

        /// <summary>
        /// Получает или задает окончание периода
        /// </summary>
        DateTime? EndDate { get; set; }

        /// <summary>
        /// Получает или задает номер документа
        /// </summary>
        String DocNumber { get; set; }

        /// <summary>
        /// Получает или задает дату документа
        /// </summary>
        DateTime? DocDate { get; set; }

        /// <summary>
        /// Получает типы документов для фильтрации
        /// </summary>
        System.Collections.Generic.IEnumerable<LANBEREL.Edo.Module.Views.Filter.IDocumentTypeFilter> DocumentTypeCollection { get; }

        /// <summary>
        /// Получает или Задает выбранный тип документа
        /// </summary>
        LANBEREL.Edo.Module.Views.Filter.IDocumentTypeFilter SelectedDocumentType { get; set; }

        /// <summary>
        /// Коллекция статусов
        /// </summary>
        System.Collections.Generic.IEnumerable<EdoStatementStatus> StatusCollection { get; }

        /// <summary>
        /// Коллекция статусов выгрузки
        /// </summary>
        System.Collections.Generic.IEnumerable<DocumentUnload> UnloadValueCollection { get; }

        /// <summary>
        /// Выбранный статус
        /// </summary>
        EdoStatementStatus? SelectedStatus { get; set; }
        /// <summary>
        /// Паметр выгрузки
        /// </summary>
        DocumentUnload IsUnload { get; set; }
    }
}
