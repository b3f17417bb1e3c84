using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра представления отправки уточнения
    /// </summary>
    public interface ISendClarificationViewModel
        : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Коллекция документов
        /// </summary>
        IEnumerable<IDocumentAdapter> Documents { get; }

        /// <summary>
        /// Коллекция маршрутов
        /// </summary>
        IEnumerable<ITaxRoute> Routes { get; }

        /// <summary>
        /// Выбранный маршрут
        /// </summary>
        ITaxRoute SelectedRoute { get; set; }

        /// <summary>
        /// Коллекция доступных отчетных периодов на выбранный год
        /// </summary>
        IEnumerable<ReportingPeriodAdapter> ReportingPeriods { get; }

        /// <summary>
        /// Выбранный отчетный период
        /// </summary>
        ReportingPeriodAdapter SelectedReportingPeriod { get; set; }

        /// <summary>
        /// Отчетный год
        /// </summary>
        int? ReportingYear { get; set; }

        /// <summary>
        /// Набор типов форм
        /// </summary>
        IEnumerable<TaxSendClarificationFormInfo> FormsCollection { get; }

        /// <summary>
        /// Выбранный тип формы
        /// </summary>
        TaxSendClarificationFormInfo SelectedForm { get; set; }

        /// <summary>
        /// Признак занятости модели
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Признак сортировки по описанию событий
        /// </summary>
        bool IsDescriptionSortAsc { get; set; }

        /// <summary>
        /// Признак сортировки по дате создания
        /// </summary>
        bool IsCreatedSortAsc { get; set; }

        /// <summary>
        /// Признак сортировки по статусу
        /// </summary>
        bool IsStatusSortAsc { get; set; }

        /// <summary>
        /// Диалог с пользователем.
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
