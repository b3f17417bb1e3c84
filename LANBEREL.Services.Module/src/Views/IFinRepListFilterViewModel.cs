/*
 * Filter contract for the financial statements list: INN, a date range and a report format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    public interface IFinRepListFilterViewModel : IWithCommandsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Get-only, so expansion is controlled by the implementer.
        /// </summary>
        bool IsFilterExpanded { get; }
            
        string Inn { get; set; }
        DateTime? StartDate { get; set; }
        DateTime? EndDate { get; set; }
        IEnumerable<ReportFormatType> StateFilterValueList { get; }
        /// <summary>
        /// Nullable, so it can hold no selection from StateFilterValueList.
        /// </summary>
        ReportFormatType? StateFilterValue { get; set; }
    }
}
