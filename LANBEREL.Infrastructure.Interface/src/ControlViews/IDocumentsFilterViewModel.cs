using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Document filter. FromDate and ToDate are optional, and null leaves that end of the range
    /// open. SelectedYear and SelectedPeriod narrow the reporting period, and Description matches
    /// keywords.
    /// </summary>
    public interface IDocumentsFilterViewModel : IFilterViewModel
    {
        /// <summary>
        ///     Дата с
        /// </summary>
        DateTime? FromDate { get; set; }

        /// <summary>
        ///     Дата по
        /// </summary>
        DateTime? ToDate { get; set; }

        /// <summary>
        ///     Коллекция выбранных периодов
        /// </summary>
        IEnumerable<LANBEREL.Repository.IReportingPeriod> Periods { get; }

        /// <summary>
        ///     Выбранный период
        /// </summary>
        LANBEREL.Repository.IReportingPeriod SelectedPeriod { get; set; }

        /// <summary>
        ///     Выбранный год
        /// </summary>
        int? SelectedYear { get; set; }

        /// <summary>
        ///     Строка фильтра - ключевые слова
        /// </summary>
        string Description { get; set; }

        /// <summary>
        ///     Только новые
        /// </summary>
        bool OnlyNew { get; set; }

        /// <summary>
        ///     Признак необходимости учитывать документы рассылки (сбрасывать флаг).
        ///     true - документы рассылки не попадают в выборку.
        /// </summary>
        bool IsNotShowMailing { get; set; }

        /// <summary>
        ///     Признак необходимости учитывать грязные документы (сбрасывать флаг).
        ///     true - грязные документы не попадают в выборку.
        /// </summary>
        bool IsNotShowDirty { get; set; }

        /// <summary>
        ///     Коллекция статусов
        /// </summary>
        IEnumerable<StatementStatus> StatusCollection { get; }

        /// <summary>
        ///    SelectedStatus 
        /// </summary>
        StatementStatus SelectedStatus { get; set; }
    }
}
