/*
 * Filter fields for the ordered-statements list: company name, INN and a nullable date range.
 */
using System;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    public interface IStatementsFilterViewModel : IWithCommandsViewModel
    {
        bool IsFilterExpanded { get; }

        string CompanyName { get; set; }
        string Inn { get; set; }
        DateTime? StartDate { get; set; }
        DateTime? EndDate { get; set; }

    }
}
