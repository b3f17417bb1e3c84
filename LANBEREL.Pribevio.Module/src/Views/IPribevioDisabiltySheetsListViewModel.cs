/*
 * Paged, filterable, disposable list of disability sheets. Filters cover number, SNILS, last,
 * first and patronymic names, connection, issue-date and period ranges, and state, and
 * CurrentPageDisabiltySheets exposes adapters for the current page. Page size and number are
 * settable, while TotalItemsCount is read-only. The date bounds and state filter are nullable, so
 * each can be left unset.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioDisabiltySheetsListViewModel : IWithCommandsViewModel, IDisposable
    {
        int ItemsPerPage { get; set; }
        int CurrentPageNumber { get; set; }
        bool IsBusy { get; }
        int TotalItemsCount { get; }
        string NumberFilterValue { get; set; }
        string SNILSFilterValue { get; set; }
        string PatronymicFilterValue { get; set; }
        string FirstNameFilterValue { get; set; }
        string LastNameFilterValue { get; set; }
        ConnectionAdapter ConnectionFilterValue { get; set; }
        DateTime? StartIssueDateFilterValue { get; set; }
        DateTime? EndIssueDateFilterValue { get; set; }
        DateTime? StartPeriodFilterValue { get; set; }
        DateTime? EndPeriodFilterValue { get; set; }
        DisabiltySheetState? StateFilterValue { get; set; }
        IEnumerable<DisabiltySheetAdapter> CurrentPageDisabiltySheets { get; }
    }
}
