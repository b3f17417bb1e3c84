/*
 * Keeps the conditions of the ordered-statements filter and whether its panel is open, and
 * publishes the conditions as a document query through EgrulOrderStatementFilterChanged. Edits
 * only update bound properties. The query goes out when the apply or clear command runs. Text is
 * sent trimmed, or as null when blank, and dates are passed unchanged.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Services.DAL;
using LANBEREL.Services.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Фильтр заказанных выписок; применение публикует EgrulOrderStatementFilterChanged с
    /// условиями фильтра.
    /// </summary>
    internal class StatementsFilterViewModel : WithCommandsViewModel, IStatementsFilterViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _isFilterExpanded;
        private string _companyName;
        private string _inn;
        private DateTime? _startDate;
        private DateTime? _endDate;

        public StatementsFilterViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            // The expand command flips the flag on each run, so one command both opens and closes
            // the panel; only this command changes it, because the setter is private.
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

        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                _companyName = value;
                RaisePropertyChanged(() => CompanyName);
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

        private void ApplyFilter()
        {
            // The company name goes to the query's Name, so " abc " is sent as "abc" and an empty
            // box as null, which adds no condition. StartDate and EndDate map to FromDate and
            // ToDate, and either may be null.
            _eventAggregator.GetEvent<EgrulOrderStatementFilterChanged>().Publish(new DocumentQueryParam
            {
                Name = string.IsNullOrWhiteSpace(CompanyName) ? null : CompanyName.Trim(),
                Inn = string.IsNullOrWhiteSpace(Inn) ? null : Inn.Trim(),
                FromDate = StartDate,
                ToDate = EndDate
            });
        }

        private void ClearFilter()
        {
            // Clearing leaves IsFilterExpanded as it is and resets only the conditions; the apply
            // that follows publishes a query with every field null.
            CompanyName = null;
            Inn = null;
            StartDate = null;
            EndDate = null;
            ApplyFilter();
        }
    }
}
