/*
 * Holds the filter inputs for the received-statements list and turns them into a
 * FinancialStatementQueryParam only when the filter is applied. Editing the INN, the dates or the
 * format only updates bound properties. ApplyFilter publishes the conditions through
 * FinancialReportingFilterChanged, and the list view model answers by resetting to page 1 and
 * recounting. ClearFilter empties every input and then applies, so the list returns to its
 * unfiltered state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.FinancialReporting;
using LANBEREL.Services.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Фильтр списка полученной бухгалтерской отчетности; применение публикует
    /// FinancialReportingFilterChanged с условиями фильтра.
    /// </summary>
    internal class FinRepListFilterViewModel : WithCommandsViewModel, IFinRepListFilterViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _isFilterExpanded;
        private string _inn;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private ReportFormatType? _stateFilterValue;

        public FinRepListFilterViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // Every ReportFormatType value is offered, and leaving StateFilterValue null adds no
            // format condition.
            StateFilterValueList = Enum.GetValues(typeof(ReportFormatType)).Cast<ReportFormatType>().ToArray();

            // ExpandFilter only toggles the panel flag and publishes nothing.
            _commands["ExpandFilter"] = new DelegateCommand(() => IsFilterExpanded = !IsFilterExpanded);
            _commands["ApplyFilter"] = new DelegateCommand(ApplyFilter);
            _commands["ClearFilter"] = new DelegateCommand(ClearFilter);
        }

        public bool IsFilterExpanded
        {
            get { return _isFilterExpanded; }
            private set
            {
                _isFilterExpanded = value;
                RaisePropertyChanged(() => IsFilterExpanded);
            }
        }

        public string Inn
        {
            get { return _inn; }
            set
            {
                _inn = value;
                RaisePropertyChanged(() => Inn);
            }
        }

        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
            }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
            }
        }

        public IEnumerable<ReportFormatType> StateFilterValueList { get; private set; }

        public ReportFormatType? StateFilterValue
        {
            get { return _stateFilterValue; }
            set
            {
                _stateFilterValue = value;
                RaisePropertyChanged(() => StateFilterValue);
            }
        }

        private void ApplyFilter()
        {
            // A new query object is built on each apply. The INN is trimmed, and blank or
            // whitespace-only input becomes null: " 7701 " becomes "7701", and "   " sets no INN
            // condition. The dates and the format pass through as they are, null included.
            _eventAggregator.GetEvent<FinancialReportingFilterChanged>().Publish(new FinancialStatementQueryParam
            {
                Inn = string.IsNullOrWhiteSpace(Inn) ? null : Inn.Trim(),
                FromDate = StartDate,
                ToDate = EndDate,
                FormatType = StateFilterValue
            });
        }

        private void ClearFilter()
        {
            // The properties are cleared through their setters so the bound fields empty as well;
            // ApplyFilter then publishes a query in which every condition is null.
            Inn = null;
            StartDate = null;
            EndDate = null;
            StateFilterValue = null;
            ApplyFilter();
        }
    }
}
